/*
 * Represents a temperature as one Kelvin double, with conversions to Celsius and Fahrenheit,
 * NaN-aware comparisons and equality, arithmetic with TemperatureSpan, and XML serialization
 * through JCDouble. The backing field stores zero and NaN swapped, so default(Temperature), whose
 * field is 0, reads as NaN, while a real 0 K is held internally as NaN. Every unit setter passes
 * through Kelvin, which is the only place the swap happens. The factory methods reject infinities
 * and double.MaxValue/MinValue but let NaN through.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public struct Temperature : IXmlSerializable, IEquatable<Temperature>
    {
        /// <summary>
        /// Offset between the scales: 0 °C equals 273.15 K.
        /// </summary>
        private const double KelvinOffset = 273.15;

        /// <summary>
        /// Holds Kelvin with zero and NaN swapped. Read it only through Kelvin, never directly.
        /// </summary>
        private double m_Value;

        private static bool IsValid(double value)
        {
            // NaN passes this check, since it equals neither extreme and is not infinite. As a
            // result, FromKelvin(double.NaN) returns a NaN temperature instead of throwing.
            return value != double.MaxValue && value != double.MinValue && !double.IsInfinity(value);
        }

        [XmlIgnore]
        public static Temperature NaN
        {
            get
            {
                // Setting Kelvin to NaN stores 0 in m_Value, the same bits as
                // default(Temperature).
                return new Temperature { Kelvin = double.NaN };
            }
        }

        [XmlIgnore]
        public bool IsNaN
        {
            get
            {
                return double.IsNaN(this.Kelvin);
            }
        }

        public static Temperature Min(Temperature a, Temperature b)
        {
            // NaN always loses: Min(NaN, 300 K) and Min(300 K, NaN) both return 300 K. When both
            // are NaN, b is returned.
            return !a.IsNaN && (b.IsNaN || a <= b) ? a : b;
        }

        public static Temperature Max(Temperature a, Temperature b)
        {
            // Uses the same NaN rule as Min, so a real value is always preferred over NaN.
            return !a.IsNaN && (b.IsNaN || a >= b) ? a : b;
        }

        public static Temperature FromKelvin(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return new Temperature { Kelvin = value };
        }

        public static Temperature FromCelsius(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return new Temperature { Celsius = value };
        }

        public static Temperature FromFahrenheit(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return new Temperature { Fahrenheit = value };
        }

        /// <summary>
        /// Same range check as the unit-specific factories. The switch then picks the setter, and
        /// every setter ends in Kelvin.
        /// </summary>
        public static Temperature FromValue(double value, TemperatureUnitType unit)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            var result = new Temperature();

            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    result.Kelvin = value;
                    break;

                // For example, 25 passed as Celsius is stored as 298.15 K.
                case TemperatureUnitType.Celsius:
                    result.Celsius = value;
                    break;

                // For example, 32 °F becomes (32 + 459.67) × 5 / 9 = 273.15 K.
                case TemperatureUnitType.Fahrenheit:
                    result.Fahrenheit = value;
                    break;

                default:
                    throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Uses Kelvin when no unit is given. Any unit outside the three handled ones throws
        /// ArgumentException.
        /// </summary>
        public double ToValue(TemperatureUnitType unit = TemperatureUnitType.Kelvin)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return this.Kelvin;

                case TemperatureUnitType.Celsius:
                    return this.Celsius;

                case TemperatureUnitType.Fahrenheit:
                    return this.Fahrenheit;

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Rounds half up in the chosen unit. For example, 25.4567 °C with dec 2 gives
        /// Floor(2545.67 + 0.5) / 100 = 25.46. For negative values a half goes upward: -1.25 with
        /// dec 1 gives Floor(-12.5 + 0.5) / 10 = -1.2.
        /// </summary>
        public double Round(TemperatureUnitType unit, int dec)
        {
            var value = this.ToValue(unit);
            if (double.IsNaN(value))
                return double.NaN;
            var power = (int)Math.Pow(10, dec);
            return Math.Floor((value * power) + 0.5)/power;
        }

        /// <summary>
        /// Supplies the unit suffix that ToString(unit, precision) appends. Any other unit value
        /// throws.
        /// </summary>
        public static string UnitName(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return "K";

                case TemperatureUnitType.Celsius:
                    return "°C";

                case TemperatureUnitType.Fahrenheit:
                    return "°F";

                default:
                    throw new ArgumentException();
            }
        }

        [XmlIgnore]
        public double Kelvin
        {
            get
            {
                // The getter undoes the swap, so a stored 0 reads as NaN and a stored NaN reads as
                // 0 K.
                return SwapZeroAndNan(m_Value);
            }
            // The setter is private, so code outside the struct changes the value only through the
            // factories or ReadXml.
            private set
            {
                m_Value = SwapZeroAndNan(value);
            }
        }

        static double SwapZeroAndNan(double v)
        {
            // Applying the swap twice gives back the original value, so one function serves both
            // getter and setter. For example, NaN maps to 0 and back to NaN, while 5 stays 5.
            return double.IsNaN(v) ? 0 : ((v == 0) ? double.NaN : v);
        }

        [XmlIgnore]
        public double Celsius
        {
            get
            {
                // NaN carries through: a NaN temperature reads as NaN in Celsius.
                return this.Kelvin - KelvinOffset;
            }
            private set
            {
                this.Kelvin = value + KelvinOffset;
            }
        }

        [XmlIgnore]
        public double Fahrenheit
        {
            get
            {
				// For example, 273.15 K gives 491.67 − 459.67 = 32 °F.
				return (this.Kelvin * 9.0) / 5.0 - 459.67;
            }
            private set
            {
				this.Kelvin = (value + 459.67) * 5.0 / 9.0;
			}
        }

        #region IXmlSerializable
        /// <summary>
        /// Returns null. The static GetSchema overload below supplies the real schema type.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Loads the Temperature schema through SchemaUtility, adds it to the given set and returns
        /// its complex type. A null set throws ArgumentNullException.
        /// </summary>
        public static XmlSchemaComplexType GetSchema(XmlSchemaSet schemaSet)
        {
            if (schemaSet == null)
                throw new ArgumentNullException("schemaSet");

            var schema = SchemaUtility.GetSchema("Cyrivik.Zalmerio350.Communication.JCDAO.Temperature.xsd");
            var type = SchemaUtility.GetComplexType(schema, "Temperature");

            schemaSet.Add(schema);

            return type;
        }

        public void ReadXml(XmlReader reader)
        {
            // Parses a JCDouble and stores it as Kelvin, so the XML form always carries Kelvin
            // whatever unit is used for display.
            var value = (JCDouble)0d;
            value.ReadXml(reader);
            Kelvin = (double)value;
        }

        /// <summary>
        /// Writes Kelvin through JCDouble, matching ReadXml, so the stored form does not depend on
        /// any display unit.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            ((JCDouble)Kelvin).WriteXml(writer);
        }
        #endregion

        #region IEquatable<Temperature>
        public static bool operator ==(Temperature t1, Temperature t2)
        {
            // Unlike double, two NaN temperatures count as equal here, so two default structs
            // compare equal. Other values are compared as exact Kelvin values with no tolerance.
            return (t1.IsNaN && t2.IsNaN) || t1.Kelvin == t2.Kelvin;
        }

        public static bool operator !=(Temperature t1, Temperature t2)
        {
            // Returns true when the Kelvin values differ and they are not both NaN, which keeps it
            // the exact negation of ==. For example, NaN != 300 K is true.
            return (!t1.IsNaN || !t2.IsNaN) && t1.Kelvin != t2.Kelvin;
        }

        public bool Equals(Temperature obj)
        {
            return (obj.IsNaN && this.IsNaN) || (obj.Kelvin == this.Kelvin);
        }

        public override bool Equals(object obj)
        {
            // Requires the exact Temperature type, so a boxed Temperature compares by value and
            // every other type, TemperatureSpan included, is unequal.
            return (obj != null) && (obj.GetType() == typeof(Temperature)) && Equals((Temperature)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the Kelvin value, so equal non-NaN temperatures hash alike.
            return Kelvin.GetHashCode();
        }
        #endregion

        #region comparison operators

        /// <summary>
        /// The ordering operators follow double rules, so any comparison with a NaN side is false.
        /// For that reason Min and Max test IsNaN before comparing.
        /// </summary>
        public static bool operator <(Temperature t1, Temperature t2)
        {
            return t1.Kelvin < t2.Kelvin;
        }

        public static bool operator >(Temperature t1, Temperature t2)
        {
            return t1.Kelvin > t2.Kelvin;
        }

        public static bool operator >=(Temperature t1, Temperature t2)
        {
            return t1.Kelvin >= t2.Kelvin;
        }

        public static bool operator <=(Temperature t1, Temperature t2)
        {
            return t1.Kelvin <= t2.Kelvin;
        }
        #endregion

        #region arithmetic operators

        /// <summary>
        /// The difference is a span in Kelvin, which also equals the Celsius difference: 30 °C − 20
        /// °C gives 10.
        /// </summary>
        public static TemperatureSpan operator -(Temperature t1, Temperature t2)
        {
            return TemperatureSpan.FromKelvin(t1.Kelvin - t2.Kelvin);
        }

        /// <summary>
        /// Goes through FromKelvin, so a sum that overflows to infinity throws ArgumentException.
        /// </summary>
        public static Temperature operator +(Temperature t1, TemperatureSpan t2)
        {
            return Temperature.FromKelvin(t1.Kelvin + t2.Kelvin);
        }
        #endregion

        public override string ToString()
        {
            // Shows both scales in the form {kelvinK ~ celsius°C}, using default double
            // formatting.
            return "{" + Kelvin + "K ~ " + Celsius + "°C}";
        }

        public string ToString(TemperatureUnitType unit)
        {
            return this.ToString(unit, 3);
        }

        public string ToString(TemperatureUnitType unit, int Precision)
        {
            // The format string is "F0" followed by Precision, for example "F03", which .NET reads
            // as fixed-point with 3 decimals. So 25.5 °C prints as 25.500°C, with the current
            // culture's decimal separator.
            return ToValue(unit).ToString("F0" + Precision) + UnitName(unit);
        }

        /// <summary>
        /// Uses the same mapping as ToValue but has no default unit. An unlisted unit falls out of
        /// the switch and throws ArgumentException.
        /// </summary>
        public double ToUnit(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return Kelvin;
                case TemperatureUnitType.Celsius:
                    return Celsius;
                case TemperatureUnitType.Fahrenheit:
                    return Fahrenheit;
            }

            throw new ArgumentException();
        }
    }
}
