/*
 * Carries a device's IP address, subnet mask, gateway and MAC address as strings, plus a DHCP
 * flag. The constructor sets every string to empty rather than null, and DHCPEnabled starts false.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class NetworkConfigurationInfo
    {
        #region Constructors
        public NetworkConfigurationInfo()
        {
            this.IPAddress = string.Empty;
            this.SubnetMask = string.Empty;
            this.Gateway = string.Empty;
            this.MacAddress = string.Empty;
        }
        #endregion

        #region Properties
        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string Gateway { get; set; }
        public string MacAddress { get; set; }
        public bool DHCPEnabled { get; set; }
        #endregion
    }
}
