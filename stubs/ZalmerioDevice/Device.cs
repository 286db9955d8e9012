// Stand-in for the telegram calibrator: keeps the value of each telegram class as its state,
// answers a get-request with the stored value, stores a set-request's value and carries out the
// calls. Not the real device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.App.Engine.Managers;
using Cyrivik.Zalmerio350.Communication;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.AccessManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibrationTest;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.SensorManager;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace ZalmerioDevice
{
    public class Device
    {
        private readonly ZalmerioCom m_Com = new ZalmerioCom();
        private readonly Dictionary<Type, Telegram> m_State = Factory.State().Select(Factory.Complete).ToDictionary(t => t.GetType());
        private readonly Dictionary<Type, XmlSerializer> m_Serializers = new Dictionary<Type, XmlSerializer>();
        private readonly DateTime m_Started = DateTime.UtcNow;
        private readonly bool m_IsPTC;

        /// <summary>A calibrator of that model; a PTC (model 5000 and up) has no XDIFF input.</summary>
        public Device(int modelId)
        {
            ((CalibratorDevice)m_State[typeof(CalibratorDevice)]).Value.ModelId = modelId;
            m_IsPTC = modelId >= 5000;
        }

        /// <summary>Listens on that TCP port of this machine, or, for a path, on that serial line.</summary>
        public bool Start(string portOrPath)
        {
            int port;
            m_Com.SetupTransportLayer(int.TryParse(portOrPath, out port)
                ? new ZalmerioCommunicationSettings
                {
                    TransportType = ZalmerioCommunicationSettings.TransportLayerType.TCPIP,
                    IPSettings = new TCPIPSettingsType { IP = "127.0.0.1", Port = port, TCPIPType = TCPIPSettingsType.TCPIPEndType.Server }
                }
                : new ZalmerioCommunicationSettings
                {
                    TransportType = ZalmerioCommunicationSettings.TransportLayerType.COM,
                    COMSettings = new COMSettingsType { PortNameSetting = portOrPath, BaudSetting = ZalmerioCommunicationSettings.DefaultBaudRate }
                });
            m_Com.OnTelegramReceived += OnTelegramReceived;
            return m_Com.Open();
        }

        private void OnTelegramReceived(object sender, TelegramEventArg e)
        {
            Telegram reply;
            var events = new List<Telegram>();
            lock (m_State)
                reply = Answer(e.Data, events);
            if (reply == null)
                return;
            reply.ReplySequenceNumber = e.SequenceNumber;
            m_Com.SendTelegram(reply);
            foreach (Telegram telegram in events)
            {
                telegram.TelegramType = TelegramCommandType.Event;
                m_Com.SendTelegram(telegram);
            }
        }

        private Telegram Answer(Telegram request, List<Telegram> events)
        {
            switch (request.TelegramType)
            {
                case TelegramCommandType.GetRequest:
                    if (m_IsPTC && Restricted(request.GetType()))
                        return Failed(request, "A PTC has no XDIFF input");
                    Telegram stored = Get(request.GetType());
                    if (stored == null)
                        return Failed(request, "The calibrator holds no " + request.GetType().Name);
                    stored.TelegramType = TelegramCommandType.GetResponse;
                    return stored;
                case TelegramCommandType.SetRequest:
                    if (request is CalibratorTimeZone && Zone(((CalibratorTimeZone)request).Value.ZoneName) == null)
                        return Failed(request, "No time zone " + ((CalibratorTimeZone)request).Value.ZoneName);
                    Set(request);
                    if (request is SerialNumber)
                    {
                        var device = (CalibratorDevice)Get(typeof(CalibratorDevice));
                        device.Value.Serial = ((SerialNumber)request).Value;
                        Set(device);
                    }
                    if (request is SETTemperature)
                        events.Add(new SETTemperatureChanged());
                    if (request is RibXREFPort)
                        events.Add(new RibXREFPortChanged());
                    if (request is RibXDIFFPort)
                        events.Add(new RibXDIFFPortChanged());
                    request.TelegramType = TelegramCommandType.SetResponse;
                    return request;
                case TelegramCommandType.CallRequest:
                    Telegram answer = Call(request, events);
                    answer.TelegramType = TelegramCommandType.CallResponse;
                    return answer;
                default:
                    return null;
            }
        }

        private Telegram Call(Telegram request, List<Telegram> events)
        {
            if (request is LogOn || request is LogOff)
            {
                bool on = request is LogOn;
                Set(new IsLoggedOn { Value = on });
                Set(new Mode { Value = on ? RemoteModeType.Remote : RemoteModeType.Local });
                var mode = (CalibratorMode)Get(typeof(CalibratorMode));
                mode.Value.CalibratorRemoteState = on ? CalibratorRemoteStateType.RemoteConnected : CalibratorRemoteStateType.LocalConnected;
                Set(mode);
                events.Add(new RemoteStatusChanged());
            }
            if (request is SetCountryProtection)
                return Protect(new CountryProtection { Value = ((SetCountryProtection)request).Value.Value }, ((SetCountryProtection)request).Value.Code);
            if (request is SetSensorProtection)
                return Protect(new SensorProtection { Value = ((SetSensorProtection)request).Value.Value }, ((SetSensorProtection)request).Value.Code);
            if (request is SetOptionCode)
                return Protect(new OptionCode { Value = ((SetOptionCode)request).Value.Value }, ((SetOptionCode)request).Value.Code);
            if (request is SetFrequencyProtection)
                return Protect(new FrequencyProtection { Value = ((SetFrequencyProtection)request).Value.Value }, ((SetFrequencyProtection)request).Value.Code);
            if (request is WorkorderAdd || request is WorkorderDelete || request is DeleteAllWorkorderResults || request is WorkorderDeleteResult)
                return EditWorkorders(request);
            if (request is CalibratorTimeToUtc)
                return new TelegramValue<DateTime> { Value = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(((CalibratorTimeToUtc)request).Value, DateTimeKind.Unspecified), Zone()) };
            if (request is CalibratorTimeFromUtc)
                return new TelegramValue<DateTime> { Value = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(((CalibratorTimeFromUtc)request).Value, DateTimeKind.Utc), Zone()) };
            if (request is SaveSettings || request is LoadSettings || request is SetFactoryDefaults)
                return Settings(request);
            if (request is CalibrationTestCommand)
            {
                Test(((CalibrationTestCommand)request).Value);
                events.Add(new CalibrationTestStatusChanged());
            }
            if (request is SetupPartialWorkOrder)
            {
                WorkOrderInfo order = ((SetupPartialWorkOrder)request).Value;
                if (order.UniqueID == Guid.Empty)
                    order.UniqueID = Guid.NewGuid();
                Set(new CurrentWorkOrder { Value = order.UniqueID });
                return new TelegramValue<WorkOrderInfo> { Value = order };
            }
            return request;
        }

        private static bool Restricted(Type type)
        {
            var restriction = (TelegramRestrictedAttribute)Attribute.GetCustomAttribute(type, typeof(TelegramRestrictedAttribute));
            return restriction != null && restriction.PTCRestricted;
        }

        /// <summary>The time zone the calibrator is set to, by its name.</summary>
        private TimeZoneInfo Zone()
        {
            return Zone(((CalibratorTimeZone)Get(typeof(CalibratorTimeZone))).Value.ZoneName);
        }

        /// <summary>The system's time zone of that name, or null where the system knows none.</summary>
        private static TimeZoneInfo Zone(string name)
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(name);
            }
            catch (TimeZoneNotFoundException)
            {
                return null;
            }
        }

        /// <summary>The settings a slot keeps, each with the telegram that carries it.</summary>
        private Telegram[] SettingsOf(CalibratorConfigData config)
        {
            return new Telegram[]
            {
                new TemperatureUnit { Value = config.TemperatureUnit },
                new NumberOfSetDecimals { Value = config.SETNumDecimals },
                new NumberOfTrueDecimals { Value = config.TRUENumDecimals },
                new NumberOfReadDecimals { Value = config.READNumDecimals },
                new NumberOfSensorDecimals { Value = config.SENSORNumDecimals },
                new SibPort { Value = config.SibPort },
                new StabilitySetup { Value = config.Stability },
                new UseExternalReferenceSensor { Value = config.UseExternalReferenceSensor },
                new EnableSetFollowsXREF { Value = config.EnableSetFollowsXREF },
                new EnableSetFollowsXDIFF { Value = config.EnableSetFollowsXDIFF },
            };
        }

        private T Value<T>(Type type)
        {
            return ((TelegramValue<T>)Get(type)).Value;
        }

        /// <summary>Saves the settings into a slot, loads them from one, or goes back to the factory settings.</summary>
        private Telegram Settings(Telegram request)
        {
            var slots = Value<SettingsInfo[]>(typeof(SettingsList)).ToList();
            if (request is SaveSettings)
            {
                int slot = ((SaveSettings)request).Value;
                if (slot < 0)
                    return Failed(request, "No settings in slot " + slot);
                while (slots.Count <= slot)
                    slots.Add(new SettingsInfo { Settings = new CalibratorConfigData() });
                slots[slot] = new SettingsInfo
                {
                    SaveTime = DateTime.UtcNow,
                    Settings = new CalibratorConfigData
                    {
                        TemperatureUnit = Value<TemperatureUnitType>(typeof(TemperatureUnit)),
                        SETNumDecimals = Value<int>(typeof(NumberOfSetDecimals)),
                        TRUENumDecimals = Value<int>(typeof(NumberOfTrueDecimals)),
                        READNumDecimals = Value<int>(typeof(NumberOfReadDecimals)),
                        SENSORNumDecimals = Value<int>(typeof(NumberOfSensorDecimals)),
                        SibPort = Value<SensorType>(typeof(SibPort)),
                        Stability = Value<StabilitySetupInfo>(typeof(StabilitySetup)),
                        UseExternalReferenceSensor = Value<bool>(typeof(UseExternalReferenceSensor)),
                        EnableSetFollowsXREF = Value<bool>(typeof(EnableSetFollowsXREF)),
                        EnableSetFollowsXDIFF = Value<bool>(typeof(EnableSetFollowsXDIFF)),
                    }
                };
                Set(new SettingsList { Value = slots.ToArray() });
                return request;
            }
            if (request is LoadSettings)
            {
                int slot = ((LoadSettings)request).Value;
                if (slot < 0 || slot >= slots.Count)
                    return Failed(request, "No settings in slot " + slot);
                foreach (Telegram setting in SettingsOf(slots[slot].Settings))
                    Set(setting);
                return request;
            }
            var kept = new HashSet<Type>(SettingsOf(new CalibratorConfigData()).Select(setting => setting.GetType()));
            foreach (Telegram setting in Factory.State().Where(t => kept.Contains(t.GetType())))
                Set(Factory.Complete(setting));
            return request;
        }

        /// <summary>A calibration test: start runs it from step 1, next and previous move, stop ends it.</summary>
        private void Test(CalibrationTestCmd command)
        {
            var status = Value<CalibrationTestStatus>(typeof(Status));
            switch (command)
            {
                case CalibrationTestCmd.Start:
                    status.State = CalibrationTestState.Running;
                    status.Step = 1;
                    break;
                case CalibrationTestCmd.Next:
                    status.Step++;
                    break;
                case CalibrationTestCmd.Prev:
                    status.Step = Math.Max(1, status.Step - 1);
                    break;
                case CalibrationTestCmd.Stop:
                    status.State = CalibrationTestState.Stopped;
                    break;
            }
            Set(new Status { Value = status });
        }

        /// <summary>A protected setting is taken only with the device's access code; the answer says whether it was.</summary>
        private Telegram Protect(Telegram setting, short code)
        {
            bool taken = code == ((AccessCode)Get(typeof(AccessCode))).Value;
            if (taken)
                Set(setting);
            return new TelegramValue<bool> { Value = taken };
        }

        private Telegram EditWorkorders(Telegram request)
        {
            var list = ((Workorders)Get(typeof(Workorders))).Value.ToList();
            Guid id = request is WorkorderDeleteResult ? ((WorkorderDeleteResult)request).Value.ID : request is WorkorderAdd ? Guid.Empty : ((TelegramValue<Guid>)request).Value;
            WorkOrderInfo order = list.FirstOrDefault(o => o.UniqueID == id);
            if (request is WorkorderAdd)
                list.Add(((WorkorderAdd)request).Value);
            else if (order == null)
                return Failed(request, "No work order " + id);
            else if (request is WorkorderDelete)
                list.Remove(order);
            else if (order.CalibrationResults != null && order.CalibrationResults.CalibrationTestResults != null)
            {
                var results = order.CalibrationResults.CalibrationTestResults.ToList();
                if (request is DeleteAllWorkorderResults)
                    results.Clear();
                else if (((WorkorderDeleteResult)request).Value.Index < results.Count)
                    results.RemoveAt(((WorkorderDeleteResult)request).Value.Index);
                order.CalibrationResults.CalibrationTestResults = results.ToArray();
                order.CalibrationResults.ResultCounter = results.Count;
            }
            Set(new Workorders { Value = list.ToArray() });
            return request;
        }

        private static Telegram Failed(Telegram request, string message)
        {
            var reply = (Telegram)Activator.CreateInstance(request.GetType());
            reply.TelegramType = request.TelegramType + 1;
            reply.Error = new CalibratorErrorInfo { CaughtException = new CalibratorException { ExceptionType = "NotSupportedException", Message = message } };
            return reply;
        }

        /// <summary>A copy of the stored telegram of that class, or null; the uptime counts and live readings follow the set temperature.</summary>
        private Telegram Get(Type type)
        {
            Telegram stored;
            if (!m_State.TryGetValue(type, out stored))
            {
                // a telegram the factory state does not name starts from its zero state
                stored = Factory.Zero(type);
                if (stored == null)
                    return null;
                m_State[type] = stored;
            }
            Telegram copy = Copy(stored);
            var uptime = copy as CalibratorUptime;
            if (uptime != null)
                uptime.Value = (DateTime.UtcNow - m_Started).Ticks;
            var live = copy as LiveSensors;
            if (live != null)
            {
                Factory.FollowSetTemperature(live.Value, ((SETTemperature)m_State[typeof(SETTemperature)]).Value);
                // the sensor input shows the input-board port as it is configured
                live.Value.SENSORData.Input.InputType = Factory.Input(((SibPort)m_State[typeof(SibPort)]).Value);
                live.Value.SENSORData.ConvertToTemperature = ((SensorConvertToTemperature)m_State[typeof(SensorConvertToTemperature)]).Value;
            }
            return copy;
        }

        private void Set(Telegram telegram)
        {
            m_State[telegram.GetType()] = Copy(telegram);
        }

        private Telegram Copy(Telegram telegram)
        {
            Type type = telegram.GetType();
            XmlSerializer serializer;
            if (!m_Serializers.TryGetValue(type, out serializer))
                m_Serializers[type] = serializer = new XmlSerializer(type);
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, telegram);
                stream.Position = 0;
                return (Telegram)serializer.Deserialize(stream);
            }
        }
    }
}
