namespace Cyrivik.Zalmerio350.Communication
{
    /// <summary>
    /// One serial port of the device list (UsbDevList.xml); fields are public and unvalidated.
    /// </summary>
    public class ComObj
    {
        public int PortNo;

        public string PortNameID;

        public string DeviceListName;
    }
}
