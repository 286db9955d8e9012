namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Holds the calibration values for the Reference Input Board channel as read on the
    /// 15 bit A/D Convertor numbers.
    /// </summary>
    public class CBADConverterInfo
    {
        /// <summary>
        /// RTD value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo RTD { get; set; }

        /// <summary>
        /// Reference Input 1 value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo REF1 { get; set; }

        /// <summary>
        /// TC1 value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo TC1 { get; set; }

        /// <summary>
        /// TC2 value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo TC2 { get; set; }

        /// <summary>
        /// CB value currently read on the control board's Ref Input A/D channel
        /// </summary>
        public ADConverterInfo CB { get; set; }
    }
}
