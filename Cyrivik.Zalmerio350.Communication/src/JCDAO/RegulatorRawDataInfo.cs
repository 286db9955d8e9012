/*
 * Collects six raw regulator records, one RegulatorRawInfo per named channel. None are created by
 * default, so each may be null.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class RegulatorRawDataInfo
    {
        #region Properties
        public RegulatorRawInfo READ { get; set; }
        public RegulatorRawInfo TC1 { get; set; }
        public RegulatorRawInfo TC2 { get; set; }
        public RegulatorRawInfo FPCS { get; set; }
        public RegulatorRawInfo SFT { get; set; }
        public RegulatorRawInfo SFD { get; set; } 
        #endregion

    }
}
