/*
 * Holds one regulator's raw values as JCDouble: set and read temperatures, an error term, U1, U2,
 * I1, I2 and the output.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class RegulatorRawInfo
    {
        #region Properties
        public JCDouble SetTemperature { get; set; }
        public JCDouble ReadTemperature { get; set; }
        public JCDouble Error { get; set; }
        public JCDouble U1 { get; set; }
        public JCDouble U2 { get; set; }
        public JCDouble I1 { get; set; }
        public JCDouble I2 { get; set; }
        public JCDouble Output { get; set; }
        #endregion

    }
}
