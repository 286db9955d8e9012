/*
 * Holds calibrator connection settings, either TCP/IP (address, port, client or server role) or a
 * COM port (name and baud rate), and saves or loads them as XML. DefaultSettings fills both groups
 * and selects TCP/IP. SettingsSerializer writes or reads the whole object with XmlSerializer and
 * reports failures only through Trace.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

namespace ClassJSONModule.Utilities
{
    /// <summary>
    /// XmlSerializer writes public properties, so TransportType, not the private m_TransportType
    /// field, is what gets stored; it also needs the public parameterless constructors these
    /// classes have.
    /// </summary>
    [Serializable]
    public class ZalmerioCommunicationSettings
    {
        #region Enums
        public enum TransportLayerType
        {
            TCPIP,
            COM
        }
        #endregion

        #region Properties
        /// <summary>
        /// A new object starts as COM, with IPSettings and COMSettings both null until set.
        /// </summary>
        private TransportLayerType m_TransportType = TransportLayerType.COM;
        public const Int32 DefaultPort = 17001;
        public const Int32 DefaultBaudRate = 115200;
        
        public TransportLayerType TransportType
        {
            get { return m_TransportType; }
            set { m_TransportType = value; }
        }
        public TCPIPSettingsType IPSettings { get; set; }
        public COMSettingsType COMSettings { get; set; }        
        #endregion

        /// <summary>
        /// Both transport groups are filled, so changing TransportType later still finds values for
        /// either transport.
        /// </summary>
        public static ZalmerioCommunicationSettings DefaultSettings()
        {
            ZalmerioCommunicationSettings settingsObj = new ZalmerioCommunicationSettings();
            
            settingsObj.TransportType = TransportLayerType.TCPIP;

            settingsObj.IPSettings = new TCPIPSettingsType();
            settingsObj.IPSettings.IP = "LocalHost";
            settingsObj.IPSettings.TCPIPType = TCPIPSettingsType.TCPIPEndType.Client;
            settingsObj.IPSettings.Port = DefaultPort;

            settingsObj.COMSettings = new COMSettingsType();
            settingsObj.COMSettings.BaudSetting = DefaultBaudRate;
            settingsObj.COMSettings.PortNameSetting = "COM9";

            return settingsObj;
        }
    }

    public class TCPIPSettingsType
    {
        #region Enums
        public enum TCPIPEndType
        {
            Undefined,
            Client,
            Server,
        }
        #endregion

        #region Properties
        public TCPIPEndType TCPIPType { get; set; }
        public Int32 Port { get; set; }
        public String IP { get; set; }        
        #endregion
    }

    public class COMSettingsType
    {
        #region Properties

        public Int32 BaudSetting { get; set; }
        public string PortNameSetting { get; set; }
        #endregion
    }
    public class SettingsSerializer
    {
        /// <summary>
        /// Saves the settings provided in the xml settings file
        /// </summary>
        /// <param name="path">Location of the settings file</param>
        public static void SerializeSettings(string path, ZalmerioCommunicationSettings zalmerioCommunicationSettings)
        {
            try
            {
                // StreamWriter(path) creates the file or overwrites an existing one.
                using (StreamWriter streamWriter = new StreamWriter(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ZalmerioCommunicationSettings));
                    serializer.Serialize(streamWriter, zalmerioCommunicationSettings);
                }
            }
            catch
            {
                // The exception is swallowed, so the caller cannot tell that the settings were not
                // saved.
                Trace.WriteLine("Error writing settings files");
            }
        }

        /// <summary>
        /// Read a settings file and processes it
        /// </summary>
        /// <param name="path">Path of the settings file</param>
        public static ZalmerioCommunicationSettings DeserializeSettings(string path)
        {
            ZalmerioCommunicationSettings zalmerioCommunicationSettings = null;
            try
            {
                // A missing file is not an error; the method then returns null.
                if (File.Exists(path) == true)
                {
                    using (StreamReader streamReader = new StreamReader(path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ZalmerioCommunicationSettings));
                        zalmerioCommunicationSettings = serializer.Deserialize(streamReader) as ZalmerioCommunicationSettings;
                    }
                }
            }
            catch
            {
                Trace.WriteLine("Error reading settings file");
            }

            // Null means the file was missing or could not be read as settings, so callers must
            // handle null.
            return zalmerioCommunicationSettings;
        }
    }
}
