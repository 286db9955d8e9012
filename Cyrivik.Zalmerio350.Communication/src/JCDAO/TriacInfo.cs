/*
 * Holds one TriacValues record for each of Primary, Slave1 and Slave2. Each record carries TOff,
 * TOff_Ton, TDelta and CF as JCDouble plus two triac output flags, and none is created by default.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class TriacInfo
    {
        #region Properties
        public TriacValues Primary { get; set; }
        public TriacValues Slave1 { get; set; }
        public TriacValues Slave2 { get; set; }
        #endregion
    }

    public class TriacValues
    {
        #region Properties
        public JCDouble TOff { get; set; }
        public JCDouble TOff_Ton { get; set; }
        public JCDouble TDelta { get; set; }
        public JCDouble CF { get; set; }
        public bool TriacOut1 { get; set; }
        public bool TriacOut2 { get; set; } 
        #endregion
    }
}
