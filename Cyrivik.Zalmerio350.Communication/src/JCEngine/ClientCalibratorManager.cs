/*
 * Exposes the calibrator's settings, clock, protection codes and hardware details through
 * telegrams on the JalmeTro client. Each property getter sends a get request and returns its reply
 * Value, and each setter sends a set request holding the new value. Methods send call requests,
 * and some of them return a typed reply. No state is held here apart from the client, so each
 * access is a separate round trip, and two reads in a row may disagree if the calibrator changes
 * in between.
 */
using System;

using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager;
using Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    internal class ClientCalibratorManager : JalmeTroContainer, ICalibratorManager
    {
        /// <summary>
        /// No event handlers are registered, so changes made on the calibrator are only seen by
        /// reading the properties again.
        /// </summary>
        public ClientCalibratorManager(JalmeTro client) : base(client)
        {
        }

        public int CalibrationCheckInterval
        {
            get { return Client.SubmitGetRequestTelegram<CalibrationCheckInterval>().Value; }

            set { Client.SubmitSetRequestTelegram(new CalibrationCheckInterval { Value = value }); }
        }

        public Cyrivik.Zalmerio350.App.Engine.Managers.SettingsInfo[] SettingsList
        {
            get { return Client.SubmitGetRequestTelegram<SettingsList>().Value; }
        }

        /// <summary>
        /// The slot number is passed through as is; which slots are valid is decided by the remote
        /// side, not checked here.
        /// </summary>
        public void SaveSettings(int slot)
        {
            Client.SubmitCallRequestTelegram(new SaveSettings { Value = slot });
        }

        public void LoadSettings(int slot)
        {
            Client.SubmitCallRequestTelegram(new LoadSettings { Value = slot });
        }

        /// <summary>
        /// Sent with no value; property values read before it may be stale afterwards and should be
        /// read again.
        /// </summary>
        public void SetFactoryDefaults()
        {
            Client.SubmitCallRequestTelegram(new SetFactoryDefaults());
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.CalibratorDeviceInfo CalibratorDevice
        {
            get { return Client.SubmitGetRequestTelegram<CalibratorDevice>().Value; }

            set { Client.SubmitSetRequestTelegram(new CalibratorDevice { Value = value }); }
        }

        /// <summary>
        /// Calibration dates are sent exactly as the DateTime given, with no conversion, so the
        /// caller decides whether they are local or UTC; CalibratorTimeToUtc and
        /// CalibratorTimeFromUtc are there for converting.
        /// </summary>
        public DateTime CalibrationDate
        {
            get { return Client.SubmitGetRequestTelegram<CalibrationDate>().Value; }

            set { Client.SubmitSetRequestTelegram(new CalibrationDate { Value = value }); }
        }

        public DateTime RIBCalibrationDate
        {
            get { return Client.SubmitGetRequestTelegram<RIBCalibrationDate>().Value; }

            set { Client.SubmitSetRequestTelegram(new RIBCalibrationDate { Value = value }); }
        }

        public DateTime SIBCalibrationDate
        {
            get { return Client.SubmitGetRequestTelegram<SIBCalibrationDate>().Value; }

            set { Client.SubmitSetRequestTelegram(new SIBCalibrationDate { Value = value }); }
        }

        public string SerialNumber
        {
            get { return Client.SubmitGetRequestTelegram<SerialNumber>().Value; }

            set { Client.SubmitSetRequestTelegram(new SerialNumber { Value = value }); }
        }

        /// <summary>
        /// The reply is a tick count of 100 nanoseconds each, which is turned into a TimeSpan here:
        /// 600,000,000 ticks gives 60 seconds.
        /// </summary>
        public TimeSpan CalibratorUptime
        {
            get { return TimeSpan.FromTicks(Client.SubmitGetRequestTelegram<CalibratorUptime>().Value); }
        }

        /// <summary>
        /// The setter sends the DateTime unchanged, with no Kind or zone conversion done here.
        /// </summary>
        public DateTime CalibratorClock
        {
            get { return Client.SubmitGetRequestTelegram<CalibratorClock>().Value; }

            set { Client.SubmitSetRequestTelegram(new CalibratorClock { Value = value }); }
        }

        /// <summary>
        /// The conversion is a call request, so the result comes from the remote side's reply, not
        /// from this machine's time zone rules.
        /// </summary>
        public DateTime CalibratorTimeToUtc(DateTime localTime)
        {
            return Client.SubmitCallRequestTelegram<DateTime>(new CalibratorTimeToUtc { Value = localTime });
        }

        public DateTime CalibratorTimeFromUtc(DateTime utcTime)
        {
            return Client.SubmitCallRequestTelegram<DateTime>(new CalibratorTimeFromUtc { Value = utcTime });
        }

        /// <summary>
        /// Each read returns a fresh array of aTimeZoneInfo, the same type that CalibratorTimeZone
        /// reads and accepts.
        /// </summary>
        public aTimeZoneInfo[] CalibratorAllTimeZones
        {
            get { return Client.SubmitGetRequestTelegram<CalibratorAllTimeZones>().Value; }
        }

        public aTimeZoneInfo CalibratorTimeZone
        {
            get { return Client.SubmitGetRequestTelegram<CalibratorTimeZone>().Value; }

            set { Client.SubmitSetRequestTelegram(new CalibratorTimeZone { Value = value }); }
        }

        public CalibratorStateInfo CalibratorMode
        {
            get { return Client.SubmitGetRequestTelegram<CalibratorMode>().Value; }
            set { Client.SubmitSetRequestTelegram(new CalibratorMode { Value = value }); }
        }

        public MainsFrequencyType MainsFrequency
        {
            get { return Client.SubmitGetRequestTelegram<MainsFrequency>().Value; }
        }

        public JCDouble GlobalPIDCoefficient
        {
            get { return Client.SubmitGetRequestTelegram<GlobalPIDCoefficient>().Value; }
        }

        public JCDouble CJAdjustmentCoefficient
        {
            get { return Client.SubmitGetRequestTelegram<CJAdjustmentCoefficient>().Value; }

            set { Client.SubmitSetRequestTelegram(new CJAdjustmentCoefficient { Value = value }); }
        }

        /// <summary>
        /// The whole PID collection is read or written as one value, so changing a single loop
        /// means reading the collection, editing it and setting it all back.
        /// </summary>
        public PIDCollectionInfo PIDLoopParameters
        {
            get { return Client.SubmitGetRequestTelegram<PIDLoopParameters>().Value; }

            set { Client.SubmitSetRequestTelegram(new PIDLoopParameters { Value = value }); }
        }

        public FPSCRegulationFactorsInfo FPSCRegulationFactors
        {
            get { return Client.SubmitGetRequestTelegram<FPSCRegulationFactors>().Value; }

            set { Client.SubmitSetRequestTelegram(new FPSCRegulationFactors { Value = value }); }
        }

        public bool SilentMode
        {
            get { return Client.SubmitGetRequestTelegram<SilentMode>().Value; }

            set { Client.SubmitSetRequestTelegram(new SilentMode { Value = value }); }
        }

        public int StirrerSpeed
        {
            get { return Client.SubmitGetRequestTelegram<StirrerSpeed>().Value; }

            set { Client.SubmitSetRequestTelegram(new StirrerSpeed { Value = value }); }
        }

        public TemperatureUnitType TemperatureUnit
        {
            get { return Client.SubmitGetRequestTelegram<TemperatureUnit>().Value; }

            set { Client.SubmitSetRequestTelegram(new TemperatureUnit { Value = value }); }
        }

        public TemperatureSpan SlopeRate
        {
            get { return Client.SubmitGetRequestTelegram<SlopeRate>().Value; }

            set { Client.SubmitSetRequestTelegram(new SlopeRate { Value = value }); }
        }

        public HWRevisionInfo HardwareRevision
        {
            get { return Client.SubmitGetRequestTelegram<HardwareRevision>().Value; }
        }

        public OutputSoundSyncRelayInfo OutputSoundSyncRelay
        {
            get { return Client.SubmitGetRequestTelegram<OutputSoundSyncRelay>().Value; }

            set { Client.SubmitSetRequestTelegram(new OutputSoundSyncRelay { Value = value }); }
        }

        public void PlaySound(SoundType sound)
        {
            Client.SubmitCallRequestTelegram(new PlaySound { Value = sound });
        }

        /// <summary>
        /// The value and code travel together in a SetProtectionInfo, and the bool is the call's
        /// reply, so false comes from the remote side rather than from any check here.
        /// </summary>
        public bool SetCountryProtection(uint value, short code)
        {
            return Client.SubmitCallRequestTelegram<bool>(new SetCountryProtection { Value = new SetProtectionInfo { Value = value, Code = code } });
        }

        /// <summary>
        /// Read separately from SetCountryProtection; after a true reply, reading this confirms the
        /// stored value.
        /// </summary>
        public uint CountryProtection
        {
            get { return Client.SubmitGetRequestTelegram<CountryProtection>().Value; }
        }

        /// <summary>
        /// Packed the same way as SetCountryProtection; SensorProtection reads the result back.
        /// </summary>
        public bool SetSensorProtection(uint value, short code)
        {
            return Client.SubmitCallRequestTelegram<bool>(new SetSensorProtection { Value = new SetProtectionInfo { Value = value, Code = code } });
        }

        /// <summary>
        /// Packed the same way again; OptionCode reads the stored value.
        /// </summary>
        public bool SetOptionCode(uint value, short code)
        {
            return Client.SubmitCallRequestTelegram<bool>(new SetOptionCode { Value = new SetProtectionInfo { Value = value, Code = code } });
        }

        public uint OptionCode
        {
            get { return Client.SubmitGetRequestTelegram<OptionCode>().Value; }
        }

        public uint SensorProtection
        {
            get { return Client.SubmitGetRequestTelegram<SensorProtection>().Value; }
        }

        /// <summary>
        /// Uses SetFrequencyProtectionInfo, whose Value is a MainsFrequencyType rather than a uint;
        /// FrequencyProtection reads it back.
        /// </summary>
        public bool SetFrequencyProtection(MainsFrequencyType value, short code)
        {
            return Client.SubmitCallRequestTelegram<bool>(new SetFrequencyProtection { Value = new SetFrequencyProtectionInfo { Value = value, Code = code } });
        }

        public MainsFrequencyType FrequencyProtection
        {
            get { return Client.SubmitGetRequestTelegram<FrequencyProtection>().Value; }
        }

        /// <summary>
        /// The int is sent and returned unchanged; no range is checked here.
        /// </summary>
        public int AccessCode
        {
            get
            {
                return Client.SubmitGetRequestTelegram<AccessCode>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(new AccessCode { Value = value });
            }
        }


        /// <summary>
        /// Read only; each access fetches the firmware details again.
        /// </summary>
        public FirmwareInfo CurrentFirmware
        {                  
            get
            {
                return Client.SubmitGetRequestTelegram<CurrentFirmware>().Value;
            }
        }
    }
}
