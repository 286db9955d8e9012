/*
 * Snapshot of temperature control: one ControlValues record for each of Primary, Slave1 and
 * Slave2, plus FPSC power, fan power and an integer fan level. None of the records is created by
 * default.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class TemperatureControlInfo
    {
        #region Properties
        public ControlValues Primary { get; set; }
        public ControlValues Slave1 { get; set; }
        public ControlValues Slave2 { get; set; }
        public JCDouble PowerFpsc { get; set; }
        public JCDouble FanPower { get; set; }
        public int FanLevel { get; set; } 
        #endregion
    }

    /// <summary>
    /// Values for one loop: set and read temperatures as JCDouble, a power value, and two heat/cool
    /// flags.
    /// </summary>
    public class ControlValues
    {
        #region Properties
        public JCDouble SETTemperature { get; set; }
        public JCDouble READTemperature { get; set; }
        public JCDouble Power { get; set; }
        public bool HeatCool1 { get; set; }
        public bool HeatCool2 { get; set; } 
        #endregion
    }
}
