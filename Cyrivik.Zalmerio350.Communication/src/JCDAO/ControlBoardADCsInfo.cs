namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Holds the calibration values for the Sensor Input Board channel as read on the
    /// 15 bit A/D Convertor numbers.
    /// </summary>
    public class SIBADConverterInfo
    {
        /// <summary>
        /// RTD value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo RTD { get; set; }

        /// <summary>
        /// Reference Input 1 value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo REF1 { get; set; }

        /// <summary>
        /// Reference Input 2 value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo REF2 { get; set; }

        /// <summary>
        /// The TC value measured for the sensor input measured by the SIB (used in CJ calculation)
        /// </summary>
        public ADConverterInfo TC { get; set; }

        /// <summary>
        /// The TC_REF value measured for the sensor input measured by the SIB (used in CJ calculation)
        /// </summary>
        public ADConverterInfo TC_REF { get; set; }

        /// <summary>
        /// The Volt value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo Volt { get; set; }

        /// <summary>
        /// The Volt_REF value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo Volt_REF { get; set; }

        /// <summary>
        /// The Current value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo Current { get; set; }

        /// <summary>
        /// The Current_REF value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo Current_REF { get; set; }

        /// <summary>
        /// The CJAmbient value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo CJAmbient { get; set; }

        /// <summary>
        /// The CJAmbient_REF value measured for the sensor input measured by the SIB (used in sensor calcualtion)
        /// </summary>
        public ADConverterInfo CJAmbient_REF { get; set; }

        /// <summary>
        /// The temperature value of the measured ambient for the current thermocouple measurement
        /// </summary>
        public Measurement CJAmbientCompensation { get; set; }
    }

    /// <summary>
    /// Holds the calibration values for the Reference Input Board channel as read on the
    /// 15 bit A/D Convertor numbers.
    /// </summary>
    public class RIBADConverterInfo
    {
        /// <summary>
        /// XREF value currently read on the reference input board's A/D channel
        /// </summary>
        public ADConverterInfo XREF { get; set; }

        /// <summary>
        /// The reverence for value measured for the reference input measured by the RIB (used in calculation)
        /// </summary>
        public ADConverterInfo XREF_REF1 { get; set; }

        /// <summary>
        /// The reverence for value measured for the reference input measured by the RIB (used in calculation)
        /// </summary>
        public ADConverterInfo XREF_REF2 { get; set; }

        /// <summary>
        /// XDIFF value currently read on the reference input board's A/D channel
        /// </summary>
        public ADConverterInfo XDIFF { get; set; }

        /// <summary>
        /// The reverence for value measured for the reference input measured by the RIB (used in calculation)
        /// </summary>
        public ADConverterInfo XDIFF_REF1 { get; set; }
    }

    /// <summary>
    /// Holds the calibration values as currently measured on the calibration card's 15 bit A/D Convertor
    /// </summary>
    public class ADConverterInfo
    {
        /// <summary>
        /// Value currently read on the A/D Convertor in bits.
        /// </summary>
        public Measurement Value { get; set; }

        /// <summary>
        /// Value in bit the A/D channel was adjusted to, when measuring the "low" temperature, voltage, adn current.
        /// </summary>
        public long ConverterOn { get; set; }

        /// <summary>
        /// Value in bit the A/D channel was adjusted to, when measuring the "high" temperature, voltage, and current.
        /// </summary>
        public long ConverterOff { get; set; }
    }

    /// <summary>
    /// Class used to encapsulate a  TC1 input value
    /// </summary>
    public class SensorTC1StatusInfo
    {
        /// <summary>
        /// Holds the Bit value measured on the ADC to which TC1 is routed in Bits(15-bit) 
        /// and the calculated TC temperature in °C or °F - which temperature unit to use is 
        /// determined by the currently installed temperature unit.
        /// </summary>
        public Measurement Input { get; set; }
    }

    /// <summary>
    /// Class used to encapsulate a  TC2 input value
    /// </summary>
    public class SensorTC2StatusInfo
    {
        /// <summary>
        /// Holds the Bit value measured on the ADC to which TC2 is routed in Bits(15-bit) 
        /// and the calculated TC temperature in °C or °F - which temperature unit to use is 
        /// determined by the currently installed temperature unit.
        /// </summary>
        public Measurement Input { get; set; }
    }
    /// <summary>
    /// Class used to encapsulate a the measured "cold block" temperature
    /// </summary>
    public class SensorCBStatusInfo
    {
        /// <summary>
        /// Holds the Bit value measured on the ADC to which the internal 4W RTD is routed 
        /// and the calculated "cold block" temperature in °C or °F - which temperature unit to use is 
        /// determined by the currently installed temperature unit.
        /// </summary>
        public Measurement Input { get; set; }
    }

    /// <summary>
    /// Class used to encapsulate the cold junction ambient value
    /// </summary>
    public class SensorCJAmbientStatusInfo
    {
        /// <summary>
        /// Holds the Bit value measured on the ADC to which the cold junction is routed in Bits(15-bit) 
        /// and the calculated cold junction temperature in °C or °F - which temperature unit to use is 
        /// determined by the currently installed temperature unit.
        /// </summary>
        public Measurement Input { get; set; }
    }
}
