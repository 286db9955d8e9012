using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Holds the status of the logical sensors defined in this calibrator
    /// (Wrapper class storing a collection of individual sensor status(es))
    /// </summary>
    [Serializable]
    public class LogicalSensorsInfo
    {
        /// <summary>
        /// InputValue telling the calibrator to start readingm voltage values
        /// </summary>
        public LogicalSensorStatus READData { get; set; }

        /// <summary>
        /// Input value telling the calibrator to start reading  temperature values
        /// </summary>
        public LogicalSensorStatus TRUEData { get; set; }

        /// <summary>
        /// Input value telling the calibrator to start read sensor mesurements
        /// </summary>
        public LogicalSensorStatus SENSORData { get; set; }
        
        /// <summary>
        /// Input value telling the calibrator to start reading sensor mesurements at xdiff
        /// </summary>
        public LogicalSensorStatus XDIFFData { get; set; }

        /// <summary>
        /// Switch status of Sensor. Represents wether the switch is closed or open
        /// </summary>
        public SensorSwitchStatusInfo SwitchData { get; set; }

        /// <summary>
        /// Holds the number of decimals, which the setpoint should be fromatted to
        /// </summary>
        public int NumberOfSetDecimals { get; set; }

        /// <summary>
        /// Holds the current temperature unit type
        /// </summary>
        public TemperatureUnitType TemperatureUnit { get; set; }
    }

    /// <summary>
    /// Encapsulates information about the stability of a measurement
    /// </summary>
    public class LogicalSensorStatus
    {
        /// <summary>
        /// A public field rather than a property. XmlSerializer still serializes it because it is
        /// public.
        /// </summary>
        public string Name;

        /// <summary>
        /// true to convert temperatures to temperature readings
        /// </summary>
        public bool ConvertToTemperature { get; set; }

        /// <summary>
        /// Represents Input Value
        /// </summary>
        public Measurement Input { get; set; }

        /// <summary>
        /// Represents informations about stability status of the current measurement
        /// </summary>
        public StabilityMeasurementInfo Stability { get; set; }

        /// <summary>
        /// The number of decimals, which the value of the logical sensor should be formatted to
        /// </summary>
        public int NumberOfDecimals { get; set; }

        /// <summary>
        /// true if this logical sensor must adapt its settings to the setpoint
        /// </summary>
        public bool SetFollows { get; set; }
    }
}
