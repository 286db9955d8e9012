/*
 * Holds R0, A, B and C coefficients as JCDouble values, serializable as one group.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    [Serializable]
    public class TemperatureCalcCoefficientsInfo
    {
        #region Properties
        public JCDouble R0 { get; set; }

        public JCDouble A { get; set; }

        public JCDouble B { get; set; }

        public JCDouble C { get; set; } 
        #endregion
    }
}
