// Stand-in for the telegram calibrator: its factory state, one telegram of each class it answers.
using System;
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

        private static LogicalSensorStatus Sensor(string name, InputType input)
        {
            return new LogicalSensorStatus { Name = name, ConvertToTemperature = true, Input = new Measurement { InputType = input } };
        }

        // Pt100 resistance by Callendar-Van Dusen, above 0 degC
        private static double Pt100(double celsius)
        {
            return 100.0 * (1 + 3.9083e-3 * celsius - 5.775e-7 * celsius * celsius);
        }

        /// <summary>The block has settled: the readings lie a few hundredths around the set temperature.</summary>
        public static void FollowSetTemperature(LogicalSensorsInfo live, Temperature set)
        {
            Read(live.READData, set.Celsius + 0.01);
            Read(live.TRUEData, set.Celsius - 0.02);
            Read(live.SENSORData, set.Celsius + 0.03);
            Read(live.XDIFFData, set.Celsius - 0.04);
        }

        private static void Read(LogicalSensorStatus sensor, double celsius)
        {
            sensor.Input.TemperatureValue = C(celsius);
            sensor.Input.InputValue = Pt100(celsius);
        }
    }
}
