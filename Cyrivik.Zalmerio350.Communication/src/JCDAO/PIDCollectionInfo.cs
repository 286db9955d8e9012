/*
 * Groups six PID loop parameter sets, one per named loop. No constructor assigns them, so each
 * starts null.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class PIDCollectionInfo
    {
        #region Properties
        public PIDLoopParametersInfo Primary { get; set; }
        public PIDLoopParametersInfo Slave1 { get; set; }
        public PIDLoopParametersInfo Slave2 { get; set; }
        public PIDLoopParametersInfo FPSC { get; set; }
        public PIDLoopParametersInfo SFT { get; set; }
        public PIDLoopParametersInfo SFD { get; set; }
        #endregion
    }
}
