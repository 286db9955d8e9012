/*
 * Holds eight JCDouble parameters for a single PID loop and is marked serializable so the set can
 * be stored or moved as a unit.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
	[Serializable]
	public class PIDLoopParametersInfo
	{
        #region Properties
		public JCDouble TI { get; set; }

		public JCDouble TD { get; set; }

		public JCDouble K { get; set; }

		public JCDouble RS { get; set; }

		public JCDouble PA { get; set; }

		public JCDouble PB { get; set; }

		public JCDouble PC { get; set; }

		public JCDouble AL { get; set; }
        #endregion
    }
}
