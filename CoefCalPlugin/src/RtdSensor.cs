/*
 * Wraps one ConvertionData and forwards conversion, input limits and sensor group to it. While no
 * conversion is set, it falls back to NaN or SensorGroup.None.
 */
namespace CoefCalPlugin
{
    /// <summary>
    /// RTD sensors
    /// </summary>
    public class RtdSensor
    {
        private ConvertionData m_convData;

        /// <summary>
        /// Gets or sets the convertion data
        /// </summary>
        public ConvertionData ConvertionData
        {
            get { return this.m_convData; }
            set { this.m_convData = value; }
        }

        /// <summary>
        /// Accepts null, and the conversion can be replaced later through the ConvertionData
        /// property.
        /// </summary>
        public RtdSensor(ConvertionData convdata)
        {
            m_convData = convdata;
        }

        public Temperature InputToTemperature(double ohm)
        {
            return (this.m_convData != null) ? this.m_convData.InputToTemperature(ohm) : Temperature.NaN;
        }

        public string getConvertionDataName()
        {
            // Unlike the other members, this one has no null fallback. With the default ToString,
            // CoefCalPlugin.SutConvRtd becomes SutConvRtd.
            string ss = m_convData.ToString();

            return ss.Substring(ss.LastIndexOf('.') + 1);
        }

        public double MinInput { get { return (this.m_convData != null) ? this.m_convData.MinInput : double.NaN; } }
        public double MaxInput { get { return (this.m_convData != null) ? this.m_convData.MaxInput : double.NaN; } }
        public SensorGroup SensorGroup { get { return this.m_convData != null ? this.m_convData.SensorGroup : SensorGroup.None; } }
    }
}
