/*
 * Exposes the sensor manager interface on the client side by turning each property access and
 * method call into a telegram sent through Client, which the base container holds. A getter
 * submits a get request for the telegram class of the same name and returns its Value. A setter
 * wraps the new value in a fresh instance of that class and submits it as a set request, and the
 * two methods submit call requests. Nothing is stored in this class, so each read asks again, and
 * a value just written is not echoed back locally. The constructor registers handlers for three
 * change telegrams, and those handlers are the only place the class raises its events.
 */
using System.Diagnostics;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.SensorManager;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    /// <summary>
    /// Has no fields of its own apart from the three events; the client given to the constructor
    /// goes to the container base, and every property and method works through it.
    /// </summary>
    class ClientSensorManager : JalmeTroContainer, ISensorManager
    {
        #region ISensorManager
        #region Properties
        /// <summary>
        /// Read-only: the interface value is fetched with a LiveSensors telegram, and no set
        /// telegram is ever sent for it from here.
        /// </summary>
        public LogicalSensorsInfo LiveSensors
        {
            get
            {
                // The type argument resolves through the using for the SensorManager telegram
                // namespace, and the result's Value is returned as is, with no null check or
                // conversion in this class.
                return Client.SubmitGetRequestTelegram<LiveSensors>().Value;
            }
        }

        /// <summary>
        /// The four decimal-count properties share one pattern: an int travels in a telegram class
        /// that has the property's name, and nothing here bounds or checks the number.
        /// </summary>
        public int NumberOfSetDecimals
        {
            get
            {
                // The telegram class is written with its full namespace because it shares its name
                // with this property.
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.NumberOfSetDecimals>().Value;
            }
            set
            {
                // For example, NumberOfSetDecimals = 3 builds a new telegram with Value 3 and
                // submits it. A later get sends another request rather than returning 3 from
                // memory, so it shows whatever the other side reports.
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.NumberOfSetDecimals { Value = value });
            }
        }

        public int NumberOfReadDecimals
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.NumberOfReadDecimals>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.NumberOfReadDecimals { Value = value });
            }
        }

        public int NumberOfTrueDecimals
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.NumberOfTrueDecimals>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.NumberOfTrueDecimals { Value = value });
            }
        }

        public int NumberOfSensorDecimals
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.NumberOfSensorDecimals>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.NumberOfSensorDecimals { Value = value });
            }
        }

        /// <summary>
        /// An on/off setting carried as a bool Value, with the same get and set pair as the decimal
        /// counts.
        /// </summary>
        public bool SensorConvertToTemperature
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorConvertToTemperature>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorConvertToTemperature { Value = value });
            }
        }

        public bool XRefConvertToTemperature
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.XRefConvertToTemperature>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.XRefConvertToTemperature { Value = value });
            }
        }

        /// <summary>
        /// Writing this sends a set request, but the setter does not raise SETTemperatureChanged.
        /// That event fires only when a matching change telegram reaches the handler registered in
        /// the constructor.
        /// </summary>
        public Temperature SETTemperature
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SETTemperature>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SETTemperature { Value = value });
            }
        }

        /// <summary>
        /// All seven adjustment properties carry an InputAdjustmentInfo, each through its own
        /// telegram class. The payload type alone therefore does not tell which port is addressed;
        /// the telegram class does.
        /// </summary>
        public InputAdjustmentInfo SibVoltagePortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibVoltagePortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibVoltagePortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo SibCurrentPortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibCurrentPortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibCurrentPortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo SibTCPortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibTCPortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibTCPortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo SibCJCPortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibCJCPortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibCJCPortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo SibRTD400PortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibRTD400PortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibRTD400PortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo SibRTD4000PortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibRTD4000PortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibRTD4000PortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo RibXRefPortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RibXRefPortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.RibXRefPortAdjustment { Value = value });
            }
        }

        public InputAdjustmentInfo RibXDiffPortAdjustment
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RibXDiffPortAdjustment>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.RibXDiffPortAdjustment { Value = value });
            }
        }

        /// <summary>
        /// Port settings use a separate info type for each port, unlike the adjustment properties
        /// above, which share one type.
        /// </summary>
        public PortSibVoltageInfo SibVoltagePort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibVoltagePort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibVoltagePort { Value = value });
            }
        }

        public PortSibCurrentInfo SibCurrentPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibCurrentPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibCurrentPort { Value = value });
            }
        }

        public PortSibTCInfo SibTCPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibTCPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibTCPort { Value = value });
            }
        }

        public PortSibRTDInfo SibRTDPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibRTDPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibRTDPort { Value = value });
            }
        }

        /// <summary>
        /// Paired with RibXREFPortChanged below, though neither this getter nor this setter raises
        /// that event.
        /// </summary>
        public PortRibXREFInfo RibXREFPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RibXREFPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.RibXREFPort { Value = value });
            }
        }
        /// <summary>
        /// Raised with no arguments when the client dispatches a RibXREFPortChanged telegram to
        /// this instance. Subscribers must read RibXREFPort again to learn the new value.
        /// </summary>
        public event MethodInvoker RibXREFPortChanged;

        public PortRibXDIFFInfo RibXDIFFPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RibXDIFFPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.RibXDIFFPort { Value = value });
            }
        }
        /// <summary>
        /// Raised with no arguments from the RibXDIFFPortChanged handler in the constructor;
        /// RibXDIFFPort must be read again to see the change.
        /// </summary>
        public event MethodInvoker RibXDIFFPortChanged;

        public PortCbIREFInfo CbIREFPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.CbIREFPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.CbIREFPort { Value = value });
            }
        }

        public PortCbTC1Info CbTC1Port
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.CbTC1Port>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.CbTC1Port { Value = value });
            }
        }

        public PortCbTC2Info CbTC2Port
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.CbTC2Port>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.CbTC2Port { Value = value });
            }
        }

        /// <summary>
        /// The user limits are writable, while FactoryMinMaxSetTemperature below has only a getter.
        /// </summary>
        public MinMaxTemperatureInfo UserMinMaxSetTemperature
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.UserMinMaxSetTemperature>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.UserMinMaxSetTemperature { Value = value });
            }
        }

        /// <summary>
        /// Read-only: no set telegram exists on this path for the factory limits.
        /// </summary>
        public MinMaxTemperatureInfo FactoryMinMaxSetTemperature
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.FactoryMinMaxSetTemperature>().Value;
            }
        }

        /// <summary>
        /// Returns the array straight from the telegram's Value. This class makes no copy, and it
        /// passes an empty or null list through unchanged.
        /// </summary>
        public Sensor[] SUTSensorList
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SUTSensorList>().Value;
            }
        }

        /// <summary>
        /// The string is sent as given, including null or empty, without being checked here.
        /// </summary>
        public string SensorUnderTest
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorUnderTest>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorUnderTest { Value = value });
            }
        }

        /// <summary>
        /// Carries a SensorType value rather than an info object, unlike the other Sib port
        /// properties.
        /// </summary>
        public SensorType SibPort
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SibPort>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SibPort { Value = value });
            }
        }

        public bool UseExternalReferenceSensor
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.UseExternalReferenceSensor>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.UseExternalReferenceSensor { Value = value });
            }
        }

        public bool EnableSetFollowsXREF
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.EnableSetFollowsXREF>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.EnableSetFollowsXREF { Value = value });
            }
        }

        public bool EnableSetFollowsXDIFF
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.EnableSetFollowsXDIFF>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.EnableSetFollowsXDIFF { Value = value });
            }
        }

        public StabilitySetupInfo StabilitySetup
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.StabilitySetup>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.StabilitySetup { Value = value });
            }
        }

        /// <summary>
        /// The status properties have setters as well as getters, so each one can be written back
        /// with a set request.
        /// </summary>
        public SensorTC1StatusInfo SensorTC1Status
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorTC1Status>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorTC1Status { Value = value });
            }
        }

        public SensorTC2StatusInfo SensorTC2Status
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorTC2Status>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorTC2Status { Value = value });
            }
        }

        public SensorCBStatusInfo SensorCBStatus
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorCBStatus>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorCBStatus { Value = value });
            }
        }

        public SensorCJAmbientStatusInfo SensorCJAmbientStatus
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorCJAmbientStatus>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorCJAmbientStatus { Value = value });
            }
        }

        /// <summary>
        /// The raw-data, converter, triac and temperature-control properties that follow are
        /// read-only, and each get sends a fresh request.
        /// </summary>
        public RegulatorRawDataInfo RegulatorRawData
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RegulatorRawData>().Value;
            }
        }

        public RIBADConverterInfo RIBADConverter
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.RIBADConverter>().Value;
            }
        }

        public SIBADConverterInfo SIBADConverter
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SIBADConverter>().Value;
            }
        }

        public CBADConverterInfo CBADConverter
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.CBADConverter>().Value;
            }
        }

        public TriacInfo Triac
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.Triac>().Value;
            }
        }

        public TemperatureControlInfo TemperatureControl
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.TemperatureControl>().Value;
            }
        }

        /// <summary>
        /// A bool setting carried the same way as the other on/off properties.
        /// </summary>
        public bool SensorVisible
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Telegrams.JCAPI.SensorManager.SensorVisible>().Value;
            }
            set
            {
                Client.SubmitSetRequestTelegram(
                    new Telegrams.JCAPI.SensorManager.SensorVisible { Value = value });
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sends the requested types as the telegram's Value in a call request. The array is
        /// neither copied nor checked here, so null, empty or duplicate entries reach the telegram
        /// as given.
        /// </summary>
        public void StartServiceDataCollection(ServiceCollectionTypes[] types)
        {
            Client.SubmitCallRequestTelegram(
                new Telegrams.JCAPI.SensorManager.StartServiceDataCollection { Value = types });
        }

        /// <summary>
        /// Mirrors StartServiceDataCollection with a stop telegram. Each call stands alone, so
        /// stopping types that were never started is not caught in this class.
        /// </summary>
        public void StopServiceDataCollection(ServiceCollectionTypes[] types)
        {
            Client.SubmitCallRequestTelegram(
                new Telegrams.JCAPI.SensorManager.StopServiceDataCollection { Value = types });
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised only from the handler registered in the constructor, never by the SETTemperature
        /// setter.
        /// </summary>
        public event MethodInvoker SETTemperatureChanged;
        #endregion
        #endregion

        #region constructor
        /// <summary>
        /// Hands the client to the base first, then registers one handler for each change telegram.
        /// Nothing here unregisters them, and each lambda captures this instance to reach its
        /// events.
        /// </summary>
        public ClientSensorManager(JalmeTro client) : base(client)
        {
            // The handler is registered under the telegram's type, so it is meant to receive only
            // RibXREFPortChanged telegrams.
            client.RegisterEventHandler(typeof(Telegrams.JCAPI.SensorManager.RibXREFPortChanged), (telegram) =>
            {
                // Debug.Assert runs only in debug builds; in a release build a mismatched telegram
                // would go straight on to raising the event.
                Debug.Assert(telegram is Telegrams.JCAPI.SensorManager.RibXREFPortChanged);
                // The null check skips raising the event when nobody has subscribed, which would
                // otherwise throw a NullReferenceException. None of the telegram's content is
                // passed to subscribers.
                if (RibXREFPortChanged != null) RibXREFPortChanged();
            });

            // Same pattern as the handler above, for the RibXDIFFPortChanged telegram and event.
            client.RegisterEventHandler(typeof(Telegrams.JCAPI.SensorManager.RibXDIFFPortChanged), (telegram) =>
            {
                Debug.Assert(telegram is Telegrams.JCAPI.SensorManager.RibXDIFFPortChanged);
                if (RibXDIFFPortChanged != null) RibXDIFFPortChanged();
            });

            // Same pattern again. This is the only route by which SETTemperatureChanged fires.
            client.RegisterEventHandler(typeof(Telegrams.JCAPI.SensorManager.SETTemperatureChanged), (telegram) =>
            {
                Debug.Assert(telegram is Telegrams.JCAPI.SensorManager.SETTemperatureChanged);
                if (SETTemperatureChanged != null) SETTemperatureChanged();
            });
        }
        #endregion
    }
}
