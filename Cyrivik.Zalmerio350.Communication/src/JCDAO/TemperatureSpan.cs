/*
 * A temperature difference held as a JCDouble in kelvin. Temperature's subtraction operator
 * produces it and Temperature plus a span consumes it. The factories check the input and then
 * assign it through private setters. Celsius is stored unchanged and Fahrenheit is scaled by 5/9,
 * with no offset in either case. XML goes through an embedded schema and JCDouble's own read and
 * write, with no zero/NaN swap. Equality treats two NaN spans as equal, while ordering follows
 * plain double rules.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// A temperature difference, stored in kelvin as a JCDouble. It has no offset, so a kelvin step
    /// and a Celsius step have the same size.
    /// </summary>
    public struct TemperatureSpan : IXmlSerializable, IEquatable<TemperatureSpan>
    {
        /// <summary>
        /// Unlike Temperature, no zero/NaN swap is applied, so the stored JCDouble is the value
        /// callers see through Kelvin.
        /// </summary>
        private JCDouble m_Kelvin;

        /// <summary>
        /// Rejects infinities and the exact double.MaxValue and double.MinValue values. NaN passes
        /// this check.
        /// </summary>
        private static bool IsValid(double value)
        {
            return value != double.MaxValue && value != double.MinValue && !double.IsInfinity(value);
        }

        [XmlIgnore]
        public static TemperatureSpan NaN
        {
            get
            {
                // Sets the field directly instead of going through a setter or factory, so the
                // validity check does not apply.
                return new TemperatureSpan { m_Kelvin = (JCDouble)double.NaN };
            }
        }

        [XmlIgnore]
        public bool IsNaN
        {
            get
            {
                return double.IsNaN((double)this.m_Kelvin);
            }
        }

        /// <summary>
        /// Throws ArgumentException for infinite or extreme values.
        /// </summary>
        public static TemperatureSpan FromKelvin(double value)
        {
            // NaN passes IsValid, so FromKelvin(double.NaN) returns a NaN span rather than
            // throwing.
            if (!IsValid(value))
                throw new ArgumentException();

            return new TemperatureSpan { Kelvin = value };
        }

        public static TemperatureSpan FromCelsius(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return new TemperatureSpan { Celsius = value };
        }

        public static TemperatureSpan FromFahrenheit(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            // Goes through the Fahrenheit setter, which scales by 5/9. For example,
            // FromFahrenheit(18) holds 10 K.
            return new TemperatureSpan { Fahrenheit = value };
        }

        public static TemperatureSpan FromValue(double value, TemperatureUnitType unit)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            // Starts from the default value. Each known unit overwrites m_Kelvin, and an unknown
            // unit throws before anything is returned.
            var result = new TemperatureSpan();

            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    result.Kelvin = value;
                    break;

                case TemperatureUnitType.Celsius:
                    result.Celsius = value;
                    break;

                case TemperatureUnitType.Fahrenheit:
                    result.Fahrenheit = value;
                    break;

                default:
                    throw new ArgumentException();
            }

            return result;
        }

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
        /// Rounds half up. For example, 0.0125 at 3 decimals gives 0.013. NaN is passed through.
        /// </summary>
        public double Round(TemperatureUnitType unit, int dec)
        {
            double value = this.ToValue(unit);
            if (double.IsNaN(value))
                return double.NaN;
            // The power is an int, so dec 3 gives 1000 and dec 0 gives 1, which rounds to a whole
            // number. For example, 2.4 rounds to floor(2.9) = 2.
            int power = (int)Math.Pow(10, dec);
            return Math.Floor((value * power) + 0.5f) / power;
        }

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
                // Kelvin and Celsius read the same stored value, because a span in either unit has
                // the same size.
                return (double)m_Kelvin;
            }
            private set
            {
                this.m_Kelvin = (JCDouble)value;
            }
        }

        [XmlIgnore]
        public double Celsius
        {
            // For a difference, 1 K equals 1 °C, so no offset is applied.
            get
            {
                return (double)this.m_Kelvin;
            }
            private set
            {
                this.m_Kelvin = (JCDouble)value;
            }
        }

        [XmlIgnore]
        public double Fahrenheit
        {
            get
            {
                // A difference scales by 9/5 with no offset. For example, 10 K gives 18 °F.
                return (double)this.m_Kelvin * 9.0 / 5.0;
            }
            private set
            {
                // For example, setting 18 °F stores 18 × 5 / 9 = 10 K.
                this.m_Kelvin = (JCDouble)(value * 5.0 / 9.0);
            }
        }

        #region IXmlSerializable
        public XmlSchema GetSchema()
        {
            return null;
        }

        public static XmlSchemaComplexType GetSchema(XmlSchemaSet schemaSet)
        {
            // A null set throws here, before the embedded resource is loaded.
            if (schemaSet == null)
                throw new ArgumentNullException("schemaSet");

            // Loads the embedded TemperatureSpan.xsd, looks up its TemperatureSpan complex type,
            // and adds the schema to the caller's set so the returned type can be resolved there.
            var schema = SchemaUtility.GetSchema("Cyrivik.Zalmerio350.Communication.JCDAO.TemperatureSpan.xsd");
            var type = SchemaUtility.GetComplexType(schema, "TemperatureSpan");

            schemaSet.Add(schema);

            return type;
        }

        /// <summary>
        /// Reads and writes the JCDouble directly, with no conversion.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // The XML number is taken as kelvin with no conversion, matching WriteXml, so a span
            // that is written and then read back keeps its kelvin value.
            this.m_Kelvin.ReadXml(reader);
        }

        public void WriteXml(XmlWriter writer)
        {
            this.m_Kelvin.WriteXml(writer);
        }
        #endregion

        #region IEquatable<TemperatureSpan>
        /// <summary>
        /// Two NaN spans count as equal.
        /// </summary>
        public static bool operator ==(TemperatureSpan t1, TemperatureSpan t2)
        {
            return (t1.IsNaN && t2.IsNaN) || t1.Kelvin == t2.Kelvin;
        }

        public static bool operator !=(TemperatureSpan t1, TemperatureSpan t2)
        {
            // Written as the exact negation of ==. Two NaN spans give false, while one NaN and one
            // number give true, because NaN != x holds for doubles.
            return (!t1.IsNaN || !t2.IsNaN) && t1.Kelvin != t2.Kelvin;
        }

        public bool Equals(TemperatureSpan obj)
        {
            return (obj.IsNaN && this.IsNaN) || (obj.Kelvin == this.Kelvin);
        }

        public override bool Equals(object obj)
        {
            return (obj != null) && (obj.GetType() == typeof(TemperatureSpan)) && Equals((TemperatureSpan)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the stored JCDouble itself, whereas Temperature hashes its Kelvin double.
            return this.m_Kelvin.GetHashCode();
        }
        #endregion

        #region comparison operators

        /// <summary>
        /// Ordering uses plain double rules, so any comparison with NaN is false.
        /// </summary>
        public static bool operator <(TemperatureSpan t1, TemperatureSpan t2)
        {
            // Only < and > are declared for spans, so callers that need <= or >= compare the
            // Kelvin values directly.
            return (double)t1.m_Kelvin < (double)t2.m_Kelvin;
        }

        public static bool operator >(TemperatureSpan t1, TemperatureSpan t2)
        {
            return (double)t1.m_Kelvin > (double)t2.m_Kelvin;
        }
        #endregion

        #region arithmetic operators

        /// <summary>
        /// Goes through FromKelvin, so an infinite result, for example from dividing by 0, throws
        /// ArgumentException.
        /// </summary>
        public static TemperatureSpan operator /(TemperatureSpan t1, double t2)
        {
            // For example, 10 K / 4 = 2.5 K. A nonzero span divided by 0 is infinite and throws,
            // whereas 0 / 0 gives NaN, which passes the check and returns a NaN span.
            return TemperatureSpan.FromKelvin((double)t1.m_Kelvin / t2);
        }

        public static TemperatureSpan operator *(TemperatureSpan t1, double t2)
        {
            // For example, 2.5 K × 4 = 10 K. A product that overflows to infinity throws
            // ArgumentException.
            return TemperatureSpan.FromKelvin((double)t1.m_Kelvin * t2);
        }

        /// <summary>
        /// Builds the value directly and bypasses the validity check.
        /// </summary>
        public TemperatureSpan Abs()
        {
            // Math.Abs leaves NaN as NaN, so a NaN span stays NaN.
            return new TemperatureSpan { m_Kelvin = (JCDouble)Math.Abs((double)m_Kelvin) };
        }

        #endregion

        public override string ToString()
        {
            // Both parts always show the same number, for example {10∆K ~ 10∆°C}, because Kelvin
            // and Celsius are equal for a span.
            return "{" + Kelvin + "∆K ~ " + Celsius + "∆°C}";
        }

        public string ToString(TemperatureUnitType unit)
        {
            // Uses a default precision of 3 decimals.
            return this.ToString(unit, 3);
        }

        /// <summary>
        /// The format string becomes, for example, "F03", which gives 3 decimals.
        /// </summary>
        public string ToString(TemperatureUnitType unit, int Precision)
        {
            // Precision 12 gives "F012", which .NET also reads as 12 decimals. For example, a 10 K
            // span in Fahrenheit at precision 1 gives "18.0°F", formatted with the current
            // culture.
            return ToValue(unit).ToString("F0" + Precision) + UnitName(unit);
        }
   }
}
