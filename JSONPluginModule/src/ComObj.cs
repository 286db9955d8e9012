/*
 * Plain data holder pairing a port number with two name strings.
 */
namespace JSONPluginModule
{
    public class ComObj
    {
        public int PortNo;

        public string PortNameID;

        public string DeviceListName;
    }
}
