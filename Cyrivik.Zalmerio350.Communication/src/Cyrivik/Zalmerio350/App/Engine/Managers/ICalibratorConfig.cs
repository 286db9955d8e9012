/*
 * Declares get-and-set access to calibrator settings: the reference sensor setup, the sensor input
 * port kind with a separate settings object for each kind, stability setup, decimal counts and
 * temperature-conversion flags for the TRUE, READ, SENSOR and SET values, and the temperature
 * unit.
 */
using Cyrivik.Zalmerio350.Communication;
using Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.App.Engine.Managers
{
    public interface ICalibratorConfig
    {
        PortRibXREFInfo RefenceSensorSetup { get; set; }
        SensorType SibPort { get; set; }
        PortSibVoltageInfo VolSibPortType { get; set; }
        PortSibCurrentInfo CurrentSibPortType { get; set; }
        PortSibRTDInfo RTDSibPortType { get; set; }
        PortSibTCInfo TCSibPortType { get; set; }
        StabilitySetupInfo Stability { get; set; }
        int TRUENumDecimals { get; set; }
        bool TRUEConvertToTemp { get; set; }
        int READNumDecimals { get; set; }
        bool READConvertToTemp { get; set; }
        int SENSORNumDecimals { get; set; }
        bool SENSORConvertToTemp { get; set; }
        /// <summary>
        /// SET has a decimal count but no ConvertToTemp flag, unlike TRUE, READ and SENSOR.
        /// </summary>
        int SETNumDecimals { get; set; }
        bool UseExternalReferenceSensor { get; set; }
        bool EnableSetFollowsXREF { get; set; }
        bool EnableSetFollowsXDIFF { get; set; }
        TemperatureUnitType TemperatureUnit { get; set; }
    }
}
