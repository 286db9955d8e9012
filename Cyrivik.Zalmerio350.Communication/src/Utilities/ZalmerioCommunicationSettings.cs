/*
 * Holds the transport settings for the connection, choosing TCP/IP or serial COM and carrying the
 * options for each; SettingsSerializer round-trips it as XML. DefaultSettings builds a filled-in
 * instance, while a plain new instance starts on COM with both option objects null.
 */
using System;
using System.IO.Ports;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    /// <summary>
    /// Used to specify what port to use for communication
    /// </summary>
    [Serializable]
    public class ZalmerioCommunicationSettings
    {
        /// <summary>
        /// The field default is COM, but DefaultSettings switches to TCPIP, so the two ways of
        /// creating settings start on different transports.
        /// </summary>
        private TransportLayerType m_TransportType = TransportLayerType.COM;
        public enum TransportLayerType
        {
            TCPIP,
            COM
        }

        public TransportLayerType TransportType
        {
            get { return m_TransportType; }
            set {
                m_TransportType = value;
            }
        }

        public TCPIPSettingsType IPSettings { get; set; }
        public COMSettingsType COMSettings { get; set; }

        public const int DefaultPort = 17001;
        public const int DefaultBaudRate = 115200;

        public static ZalmerioCommunicationSettings DefaultSettings()
        {
            ZalmerioCommunicationSettings settings = new ZalmerioCommunicationSettings();
            settings.TransportType = TransportLayerType.TCPIP;
            settings.IPSettings = new TCPIPSettingsType();
            settings.IPSettings.IP = "LocalHost";
            settings.IPSettings.TCPIPType = TCPIPSettingsType.TCPIPEndType.Client;
            settings.IPSettings.Port = DefaultPort;

            // COM options are filled in even though TCPIP is chosen, so switching TransportType
            // later still finds usable serial settings.
            settings.COMSettings = new COMSettingsType();

            settings.COMSettings.BaudSetting = DefaultBaudRate;
            settings.COMSettings.PortNameSetting = "COM9";

            return settings;
        }       

    }
   
    public class TCPIPSettingsType
    {
        public enum TCPIPEndType
        {
            /// <summary>
            /// Undefined is the first member, so a TCPIPSettingsType created without setting
            /// TCPIPType holds Undefined.
            /// </summary>
            Undefined,
            Client,
            Server
        }

        public TCPIPEndType TCPIPType { get; set; }
    
        public int Port { get; set; }
        public string IP { get; set; }        
    }

    public class COMSettingsType
    {
        public int BaudSetting { get; set; }

        public string PortNameSetting { get; set; }

    }

    
}
