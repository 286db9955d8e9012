/*
 * Holds stability time and tolerance settings for IREF, XREF and SENSOR, plus an extended IREF
 * time and a SENSOR enable flag.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
	[Serializable]
	public class StabilitySetupInfo
	{
        #region Properties
        public JCDouble IREFStabilityTime { get; set; }
		public TemperatureSpan IREFStabilityTolerance { get; set; }
		public JCDouble IREFExtendedStabilityTime { get; set; }
		public JCDouble XREFStabilityTime { get; set; }
		public TemperatureSpan XREFStabilityTolerance { get; set; }
		public JCDouble SENSORStabilityTime { get; set; }
		public TemperatureSpan SENSORStabilityTolerance { get; set; }
		public bool SENSORStabilityEnabled { get; set; }

        #endregion
    }
	
}
