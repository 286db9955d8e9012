/*
 * Wraps a double so it serializes to XML as a "val" attribute, with double.MinValue and
 * double.MaxValue written as the tokens "MinValue" and "MaxValue". Implicit conversions let it
 * stand in for double either way. ReadXml maps those tokens and "NaN" back and parses anything
 * else with invariant culture. The static GetSchema loads the type's XSD through SchemaUtility.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Implements a custom class for the Double type so that we can transfer Double.Min and Double.Max properly
    /// </summary>
	public struct JCDouble:IXmlSerializable
    {
        double m_value;
        public double Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public JCDouble(double val)
        {
            m_value = val;
        }
        public static implicit operator JCDouble(double dbl)
        {
            return new JCDouble(dbl);
        }
        public static implicit operator double(JCDouble dbl)
        {
            return dbl.Value;
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Deserialize JCDouble value here
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // After reading the attribute, MoveToElement and Skip move the reader past the whole
            // element, so the caller's reader is left on the next node.
            reader.MoveToAttribute("val");
            string input = reader.ReadContentAsString();
            reader.MoveToElement();
            reader.Skip();
            // Tokens are checked before parsing. "NaN" is what WriteXml produces for NaN under
            // invariant formatting.
            if (input == "NaN")
            {
                Value = double.NaN;
            }
            else if(input == "MinValue")
            {
                Value = double.MinValue;
            }
            else if (input == "MaxValue")
            {
                Value = double.MaxValue;
            }
            else
            {
                // Invariant format keeps '.' as the decimal separator whatever the current culture
                // is, e.g. "2.5" becomes 2.5.
                Value = double.Parse(input, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
        }
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // For example, double.MaxValue is written as val="MaxValue" and 2.5 as val="2.5".
            writer.WriteAttributeString("val", Value == double.MinValue ? "MinValue" : Value == double.MaxValue ? "MaxValue" : Value.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }
        /// <summary>
        /// Returns a Schema type instance representing the XML Schema for the JCDouble type
        /// </summary>
        public static XmlSchemaComplexType GetSchema(XmlSchemaSet schemaSet)
        {
            if (schemaSet == null)
                throw new ArgumentNullException("schemaSet");
            XmlSchema schema_ = SchemaUtility.GetSchema("Cyrivik.Zalmerio350.Communication.JCDAO.JCDouble.xsd");
            XmlSchemaComplexType type = SchemaUtility.GetComplexType(schema_, "JCDouble");
            // The schema is added to the caller's set so the returned complex type can be resolved
            // there.
            schemaSet.Add(schema_);
            return type;

        }
        #endregion

        public override string ToString()
        {
            // Uses the current culture, unlike WriteXml, so this text can differ from the XML
            // form.
            return m_value.ToString();
        }
    }
}
