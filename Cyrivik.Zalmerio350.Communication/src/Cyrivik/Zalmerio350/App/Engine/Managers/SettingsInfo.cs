/*
 * Holds calibrator configuration defaults, and pairs a configuration with the time it was saved.
 * The CalibratorConfigData constructor fills in the decimal counts, the four SIB port setups, the
 * stability setup, the temperature unit and the display flags. RefenceSensorSetup, SibPort,
 * UseExternalReferenceSensor, EnableSetFollowsXDIFF and IsPTC keep their type defaults.
 * SettingsVersion comes from the base class.
 */
using System;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication.JCDAO;


namespace Cyrivik.Zalmerio350.App.Engine.Managers
{
    public class SettingsInfo
    {
        public CalibratorConfigData Settings { get; set; }
        public DateTime SaveTime { get; set; }
    }

    public class CalibratorConfigData : SettingsDataBase, ICalibratorConfig
    {
        public CalibratorConfigData() 
        {
            TRUENumDecimals = 2;
            READNumDecimals = 2;
            SENSORNumDecimals = 2;
            SETNumDecimals = 2;
            // The voltage port pairs input 0 with 0 °C and input 10 with 100 °C.
            VolSibPortType = new PortSibVoltageInfo
            {
                Conversion = new LinearSensorConversion
                {
                    LowTemp = Temperature.FromCelsius(0),
                    HighTemp = Temperature.FromCelsius(100),
                    LowInput = 0,
                    HighInput = 10
                }
            };
            // The current port pairs input 0.004 with 0 °C and 0.020 with 100 °C. It uses the same
            // temperature span as the voltage port, but a different input span.
            CurrentSibPortType = new PortSibCurrentInfo
            {
                Conversion = new LinearSensorConversion
                {
                    LowInput = 0.004,
                    HighInput = 0.020,
                    LowTemp = Temperature.FromCelsius(0),
                    HighTemp = Temperature.FromCelsius(100)
                }
            };
            RTDSibPortType = new PortSibRTDInfo
            {
                Config = new RTDConfigInfo
                {
                    MeasuringCurrent = 0.00025,
                    Wires = 4,
                    UseTrueOhm = true
                }
            };
            // The mode starts as Automatic. ManualTemp still holds 23 °C, so the field has a value
            // if the mode is changed.
            TCSibPortType = new PortSibTCInfo
            {
                ColdJunction = new ColdJunctionCompensationInfo
                {
                    ManualTemp = Temperature.FromCelsius(23),
                    Mode = ColdJunctionCompensationInfo.CompensationMode.Automatic
                }
            };
            // Sensor stability checking starts disabled. The XREF tolerance (0.05) is half the
            // sensor tolerance (0.1), and both use a stability time of 600.
            Stability = new StabilitySetupInfo
            {
                IREFExtendedStabilityTime = 0.0,
                SENSORStabilityEnabled = false,
                SENSORStabilityTolerance = TemperatureSpan.FromCelsius(0.1),
                SENSORStabilityTime = 600,
                XREFStabilityTolerance = TemperatureSpan.FromCelsius(0.05),
                XREFStabilityTime = 600
            };
            TemperatureUnit = TemperatureUnitType.Celsius;
            TRUEConvertToTemp = true;
            EnableSetFollowsXREF = true;
            READConvertToTemp = true;
            SENSORConvertToTemp = true;
        }

        /// <summary>
        /// The constructor never sets this property, so it stays null until something assigns it.
        /// </summary>
        public PortRibXREFInfo RefenceSensorSetup { get; set; }
        /// <summary>
        /// This property keeps the enum's default value. All four port setups above exist whichever
        /// port is selected here.
        /// </summary>
        public SensorType SibPort { get; set; }
        public PortSibVoltageInfo VolSibPortType { get; set; }
        public PortSibCurrentInfo CurrentSibPortType { get; set; }
        public PortSibRTDInfo RTDSibPortType { get; set; }
        public PortSibTCInfo TCSibPortType { get; set; }
        public StabilitySetupInfo Stability { get; set; }
        public int TRUENumDecimals { get; set; }
        public bool TRUEConvertToTemp { get; set; }
        public int READNumDecimals { get; set; }
        public bool READConvertToTemp { get; set; }
        public int SENSORNumDecimals { get; set; }
        public bool SENSORConvertToTemp { get; set; }
        public int SETNumDecimals { get; set; }
        public bool UseExternalReferenceSensor { get; set; }
        public bool EnableSetFollowsXREF { get; set; }
        public bool EnableSetFollowsXDIFF { get; set; }
        public bool IsPTC { get; set; }
        public TemperatureUnitType TemperatureUnit { get; set; }
    }
}
