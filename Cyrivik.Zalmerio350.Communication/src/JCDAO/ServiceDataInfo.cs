using System;
using System.Linq;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Holds calibration information like ADC-Values for translating between Measurment and temperature,
    /// Voltage and Current.
    /// </summary>
    public class ServiceDataInfo
    {
        /// <summary>
        /// Pre-fills the nested control and triac objects so callers can set Primary, Slave1 and
        /// Slave2 values without null checks. CBADC is not created here and stays null until it is
        /// assigned.
        /// </summary>
        public ServiceDataInfo()
        {
            TemperatureControl = new TemperatureControlInfo { Primary = new ControlValues(), Slave1 = new ControlValues(), Slave2 = new ControlValues() };
            Triac = new TriacInfo { Primary = new TriacValues(), Slave1 = new TriacValues(), Slave2 = new TriacValues() };
        }

        /// <summary>
        /// Holds the calibration values for the Reference Input Board channel as read on the
        /// 15 bit A/D Convertor numbers.
        /// </summary>
        public CBADConverterInfo CBADC { get; set; }

        /// <summary>
        /// Holds the temperature control informations the 15 bit A/D Converter.
        /// </summary>
        public TemperatureControlInfo TemperatureControl { get; set; }

        /// <summary>
        /// Holds the triac control information as read from the 16 bit A/D Converter.
        /// </summary>
        public TriacInfo Triac { get; set; }
    }
}
