// Stand-in for the telegram calibrator: its factory state, one telegram of each class it answers.
using System;
using System.Reflection;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.AccessManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.SensorManager;

namespace ZalmerioDevice
{
    public static class Factory
    {
        private static Temperature C(double celsius)
        {
            return Temperature.FromCelsius(celsius);
        }

        public static Telegram[] State()
        {
            return new Telegram[]
            {
                new IsLoggedOn { Value = false },
                new Mode { Value = RemoteModeType.Local },
                new CalibratorMode { Value = new CalibratorStateInfo { CalibratorState = CalibratorStateType.Idle } },
                new CalibratorDevice
                {
                    Value = new CalibratorDeviceInfo
                    {
                        Serial = "643210-01", ProtocolVersion = 1, ModelId = 4125, CBSWVersion = 12, CBHWVersion = 3, InstrumentType = 1,
                        HasSilentMode = true, HasFPSC = true, HasStirrer = true, MainFreq = MainsFrequencyType.Only50Hz, MainFreqAccepted = true,
                        FactoryMinMaxSetTemperature = new MinMaxTemperatureInfo { MinTemperature = C(-45), MaxTemperature = C(250) },
                        MinMaxSetTemperature = new MinMaxTemperatureInfo { MinTemperature = C(-40), MaxTemperature = C(240) },
                        IsReferenceInputBoardCalibrated = true, IsSensorInputBoardCalibrated = true
                    }
                },
                new HardwareRevision { Value = new HWRevisionInfo { MainBoardRevision = 2, SensorInputBoardRevision = 1, ReferenceInputBoardRevision = 1, CBRevision = 3 } },
                new CurrentFirmware { Value = new FirmwareInfo { Version = "1.0.600", Description = "stand-in", Time = new DateTime(2024, 5, 2) } },
                new CalibrationDate { Value = new DateTime(2024, 3, 14, 9, 30, 0) },
                new RIBCalibrationDate { Value = new DateTime(2024, 3, 12, 10, 0, 0) },
                new SIBCalibrationDate { Value = new DateTime(2024, 3, 13, 11, 0, 0) },
                new SETTemperature { Value = C(23) },
                new SibPort { Value = SensorType.RTD },
                new SensorConvertToTemperature { Value = true },
                new UserMinMaxSetTemperature { Value = new MinMaxTemperatureInfo { MinTemperature = C(-40), MaxTemperature = C(240) } },
                new FactoryMinMaxSetTemperature { Value = new MinMaxTemperatureInfo { MinTemperature = C(-45), MaxTemperature = C(250) } },
                new TemperatureUnit { Value = TemperatureUnitType.Celsius },
                new SlopeRate { Value = TemperatureSpan.FromCelsius(5) },
                new NumberOfSetDecimals { Value = 2 },
                new NumberOfReadDecimals { Value = 3 },
                new NumberOfTrueDecimals { Value = 3 },
                new NumberOfSensorDecimals { Value = 3 },
                new StabilitySetup
                {
                    Value = new StabilitySetupInfo
                    {
                        IREFStabilityTime = 300, IREFStabilityTolerance = TemperatureSpan.FromCelsius(0.05), IREFExtendedStabilityTime = 60,
                        XREFStabilityTime = 300, XREFStabilityTolerance = TemperatureSpan.FromCelsius(0.02),
                        SENSORStabilityTime = 180, SENSORStabilityTolerance = TemperatureSpan.FromCelsius(0.05), SENSORStabilityEnabled = true
                    }
                },
                new CalibratorClock { Value = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc) },
                new SerialNumber { Value = "643210-01" },
                new StirrerSpeed { Value = 50 },
                new UseExternalReferenceSensor { Value = false },
                new EnableSetFollowsXREF { Value = false },
                new EnableSetFollowsXDIFF { Value = false },
                new MainsFrequency { Value = MainsFrequencyType.Only50Hz },
                new CountryProtection { Value = 1 },
                new AccessCode { Value = 1234 },
                new CalibrationCheckInterval { Value = 12 },
                new CalibratorTimeZone { Value = new aTimeZoneInfo { ZoneName = "Europe/Copenhagen", ZoneID = 1, UseDaylightTimeSaving = true } },
                new CalibratorAllTimeZones
                {
                    Value = new[]
                    {
                        new aTimeZoneInfo { ZoneName = "UTC", ZoneID = 0 },
                        new aTimeZoneInfo { ZoneName = "Europe/Copenhagen", ZoneID = 1, UseDaylightTimeSaving = true },
                        new aTimeZoneInfo { ZoneName = "America/New_York", ZoneID = 2, UseDaylightTimeSaving = true },
                    }
                },
                new SUTSensorList
                {
                    Value = new[]
                    {
                        new Sensor { ID = "PT100-01", Name = "Pt100 probe", Type = SensorType.RTD },
                        new Sensor { ID = "TCK-02", Name = "Type K thermocouple", Type = SensorType.TC },
                    }
                },
                new SensorUnderTest { Value = "PT100-01" },
                new SensorVisible { Value = true },
                new FPSCRegulationFactors { Value = new FPSCRegulationFactorsInfo { F1 = 1.0, F2 = 0.5, F3 = 0.25, F4 = 0.125 } },
                new SibTCPort { Value = new PortSibTCInfo { SensorType = "K", ColdJunction = new ColdJunctionCompensationInfo { Mode = ColdJunctionCompensationInfo.CompensationMode.Automatic, ManualTemp = C(0) } } },
                new RibXREFPort
                {
                    Value = new PortRibXREFInfo
                    {
                        Teds = new Teds
                        {
                            ManufacturerId = 17, ModelNumber = 935, VersionLetter = 'A', VersionNumber = 1, SerialNumber = 46501, SerialNumberExtended = "46501-05",
                            Sensor = new SensorTemplateRtd
                            {
                                CalDate = new DateTime(2024, 2, 11), CalInitials = "XYZ", CalPeriod = 12, MinPhysVal = -45, MaxPhysVal = 180,
                                ExciteAmplNom = 1, ExciteAmplMax = 2, SelfHeating = 0.01,
                                Coef = new SensorTemplateRtd.RtdCoefIts90 { RTPW = 100.0123f, ALR = -1.2e-4f, BLR = 2.1e-5f, AHR = -1.1e-4f, BHR = 1.9e-5f }
                            }
                        }
                    }
                },
                new RibXDIFFPort
                {
                    Value = new PortRibXDIFFInfo
                    {
                        Teds = new Teds
                        {
                            ManufacturerId = 17, ModelNumber = 936, VersionLetter = 'A', VersionNumber = 1, SerialNumber = 46602, SerialNumberExtended = "46602-01",
                            Sensor = new SensorTemplateTc { CalDate = new DateTime(2024, 2, 12), CalInitials = "XYZ", CalPeriod = 12, MinPhysVal = -45, MaxPhysVal = 180, Type = SensorTemplateTc.TypeEnum.K }
                        }
                    }
                },
                new LiveSensors
                {
                    Value = new LogicalSensorsInfo
                    {
                        READData = Sensor("READ", InputType.INT_RTD),
                        TRUEData = Sensor("TRUE", InputType.REF_RTD),
                        SENSORData = Sensor("SENSOR", InputType.DUT_RTD_400),
                        XDIFFData = Sensor("XDIFF", InputType.REF_TC),
                        SwitchData = new SensorSwitchStatusInfo { IsClosed = false },
                        NumberOfSetDecimals = 2,
                        TemperatureUnit = TemperatureUnitType.Celsius
                    }
                },
            };
        }

        /// <summary>
        /// A new telegram of that class whose value holds zeros, empty texts and empty lists all the
        /// way down; null where the class cannot be made that way.
        /// </summary>
        public static Telegram Zero(Type type)
        {
            if (!typeof(Telegram).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            return Complete((Telegram)Activator.CreateInstance(type));
        }

        /// <summary>The telegram with whatever its value leaves null made up from the zero state.</summary>
        public static Telegram Complete(Telegram telegram)
        {
            Type type = telegram.GetType();
            PropertyInfo value = type.GetProperty("Value");
            if (value != null)
                value.SetValue(telegram, Zero(value.PropertyType, value.GetValue(telegram), 0));
            return telegram;
        }

        private static object Zero(Type type, object current, int depth)
        {
            if (type == typeof(string))
                return current ?? "";
            if (type.IsArray)
                return current ?? Array.CreateInstance(type.GetElementType(), 0);
            if (!type.IsClass || type.IsAbstract || depth > 8)
                return current;
            if (current == null)
            {
                if (type.GetConstructor(Type.EmptyTypes) == null)
                    return null;
                current = Activator.CreateInstance(type);
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(current, Zero(property.PropertyType, property.GetValue(current), depth + 1));
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                field.SetValue(current, Zero(field.FieldType, field.GetValue(current), depth + 1));
            return current;
        }

        private static LogicalSensorStatus Sensor(string name, InputType input)
        {
            return new LogicalSensorStatus { Name = name, ConvertToTemperature = true, Input = new Measurement { InputType = input } };
        }

        // Pt100 resistance by Callendar-Van Dusen, above 0 degC
        private static double Pt100(double celsius)
        {
            return 100.0 * (1 + 3.9083e-3 * celsius - 5.775e-7 * celsius * celsius);
        }

        /// <summary>The input type that a port type of the sensor input board reads.</summary>
        public static InputType Input(SensorType port)
        {
            switch (port)
            {
                case SensorType.Voltage: return InputType.DUT_U;
                case SensorType.Ampere: return InputType.DUT_I;
                case SensorType.RTD: return InputType.DUT_RTD_400;
                case SensorType.TC: return InputType.DUT_TC;
                default: return InputType.DUMMY;
            }
        }

        /// <summary>The block has settled: the readings lie a few hundredths around the set temperature.</summary>
        public static void FollowSetTemperature(LogicalSensorsInfo live, Temperature set)
        {
            // The readings are fixed offsets, not a settling model: at a set point of 23 degC,
            // READ gives 23.01, TRUE 22.98, SENSOR 23.03 and XDIFF 22.96. Each is marked stable
            // for 240 of the 180 required seconds, and every sensor's InputValue is the Pt100
            // resistance at its temperature.
            Read(live.READData, set.Celsius + 0.01);
            Read(live.TRUEData, set.Celsius - 0.02);
            Read(live.SENSORData, set.Celsius + 0.03);
            Read(live.XDIFFData, set.Celsius - 0.04);
        }

        private static void Read(LogicalSensorStatus sensor, double celsius)
        {
            sensor.Stability = new StabilityMeasurementInfo { Tolerance = TemperatureSpan.FromCelsius(0.05), RequiredSeconds = 180, Seconds = 240 };
            sensor.Input.TemperatureValue = C(celsius);
            sensor.Input.InputValue = Pt100(celsius);
        }
    }
}
