/*
 * Pairs an input type, written as an XML attribute rather than an element, with its raw input
 * value and a temperature.
 */
using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
	[Serializable]
	public class Measurement
	{
		[XmlAttribute]
		public InputType InputType { get; set; }
		public JCDouble InputValue { get; set; }
		public Temperature TemperatureValue { get; set; }
	}
}
