/*
 * Pairs a temperature tolerance and a required duration in seconds with a measured seconds value.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
	[Serializable]
	public class StabilityMeasurementInfo
	{
		public TemperatureSpan Tolerance { get; set; }
		public double RequiredSeconds { get; set; }

		public JCDouble Seconds { get; set; }
	}
}
