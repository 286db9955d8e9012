namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class FirmwareUpgradeInfo
    {
        #region constructors

        public FirmwareUpgradeInfo()
        {
            this.FirmVersionDetected = new SerializebleVersion();
            this.FilePath = string.Empty;
        }
        #endregion

        #region properties
        public string FilePath { get; set; }
        public SerializebleVersion FirmVersionDetected { get; set; }
        #endregion
    }
}
