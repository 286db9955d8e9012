/*
 * A COM-visible client that owns one ClassRTCJsonComs object and drives it through connect, logon
 * and close. Each open method builds a ZalmerioCommunicationSettings for one transport: a TCP/IP
 * client, a serial port, or settings read from JSONSettings.xml beside the assembly. It hands them
 * to SetupTransportLayer, copies SendTimeOut into ReadTimeOut and then opens the transport. Set
 * SendTimeOut before opening, since the value is copied only at open time.
 */
#define TRACE

using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net;
using ClassJSONModule;
using ClassJSONModule.Utilities;
using Newtonsoft.Json;
using System.Xml.Serialization;
namespace ClassJSONModule
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true), Guid("6CBF8EEC-EAA4-4363-8BD2-AE96F9C7FA26")]
    public sealed class ZalmerioJSONClient : IDisposable
    {
        public ClassRTCJsonComs m_JSONCom;
        private bool m_Disposed;
        public JSONDeviceInfo m_deviceinfo;
        /// <summary>
        /// Starts at 90000 in the constructor and reaches the link only when one of the open
        /// methods copies it into ReadTimeOut.
        /// </summary>
        public int SendTimeOut { get; set; }
        public ZalmerioJSONClient()
        {
            // Debug and Trace share one listener collection, so the Trace.WriteLine calls here
            // also write to this log file; AutoFlush writes each line out at once.
            Debug.Listeners.Add(new TextWriterTraceListener("JalmeTroError.log"));
            Trace.AutoFlush = true;
            m_deviceinfo = null;

            if (m_JSONCom == null)
                m_JSONCom = new ClassRTCJsonComs();
            SendTimeOut =  90000;
        }


        [ComVisible(true)]
        public bool OpenTCPIPConnection(IPAddress ip)
        {
            if (m_JSONCom != null)
            {
                try
                {
                    ZalmerioCommunicationSettings settings = new ZalmerioCommunicationSettings();
                    settings.TransportType = ZalmerioCommunicationSettings.TransportLayerType.TCPIP;
                    settings.IPSettings = new TCPIPSettingsType();
                    // A null ip throws here, and the catch below turns that into a logged false.
                    settings.IPSettings.IP = ip.ToString();

                    // The port is fixed at 17001, and the Client role means this side connects out
                    // to the device.
                    settings.IPSettings.Port = 17001;
                    settings.IPSettings.TCPIPType = TCPIPSettingsType.TCPIPEndType.Client;

                    m_JSONCom.SetupTransportLayer(settings);
                    m_JSONCom.ReadTimeOut = SendTimeOut;
                    // The open result is returned unchanged, and any exception from setup or open
                    // is logged and reported as false.
                    return m_JSONCom.Open_TransportLayer();


                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);

                }
            }
            return false;
        }

        [ComVisible(true)]
        public bool OpenCOMConnection(int comPort)
        {
            if (m_JSONCom != null)
            {
                // Unlike the TCP/IP path there is no try here, so exceptions from setup or open
                // reach the caller.
                ZalmerioCommunicationSettings settings = new ZalmerioCommunicationSettings();
                settings.TransportType = ZalmerioCommunicationSettings.TransportLayerType.COM;
                settings.COMSettings = new COMSettingsType();
                settings.COMSettings.BaudSetting = 115200;
                // For example, comPort 3 gives the port name "COM3".
                settings.COMSettings.PortNameSetting = string.Format("COM{0}", comPort);

                m_JSONCom.SetupTransportLayer(settings);
                m_JSONCom.ReadTimeOut = SendTimeOut;
                return m_JSONCom.Open_TransportLayer();
            }

            return false;



        }


        private string GetPath()
        {
            // The folder of this assembly, where its settings file sits.
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        }

        public returnCodes Open()
        {
            if (m_JSONCom != null)
            {
                ZalmerioCommunicationSettings settings = null;
                string path = GetPath();
                settings = SettingsSerializer.DeserializeSettings(System.IO.Path.Combine(path, "JSONSettings.xml"));
                // If no settings come back, nothing is set up and the caller gets eOpenFailed.
                if (settings == null)
                    return returnCodes.eOpenFailed;

                // We have the settings here to proceed with instrument initialisation
                try
                {
                    m_JSONCom.SetupTransportLayer(settings);
                    m_JSONCom.ReadTimeOut = SendTimeOut;

                    // An open that fails without throwing falls through to eOpenFailed, which
                    // keeps it apart from eExceptionOnOpen.
                    if (m_JSONCom.Open_TransportLayer())
                        return returnCodes.eSuccess;
                }
                catch (Exception e)
                {

                    Tracer.WriteLine(" ClassRTCJsonComs.Open() exception" + e.Message);
                    return returnCodes.eExceptionOnOpen;
                }
            }
            else
            {
                Tracer.WriteLine(" ClassRTCJsonComs.Open(). Null object-> ClassRTCJsonComs ");
            }

            return returnCodes.eOpenFailed;



        }


        public returnCodes LogonStatus()
        {
            // Only checks the local transport state and sends nothing to the device.
            if (m_JSONCom != null && m_JSONCom.TransportLayerValid)
                return returnCodes.eSuccess;
            else
                return returnCodes.eDeviceNotInitialised;

        }

        [ComVisible(true)]
        public returnCodes Logon(out string[,] deviceInfostr, bool FullInfo)
        {
            // Clears device info from any earlier logon before a new one starts.
            m_deviceinfo = null;
            
            if (m_JSONCom == null)
            {
                // Close keeps the object, so one is made here only where none was made before.
                m_JSONCom = new ClassRTCJsonComs();

            }

            if (m_JSONCom != null)
                return m_JSONCom.Logon(out deviceInfostr, FullInfo);
            else
            {
                deviceInfostr = null;
                Trace.WriteLine("Failed to connect to instrument");
                return returnCodes.eNoCommWithDevice;
            }
        }

        [ComVisible(true)]
        public returnCodes Close()
        {
            returnCodes rc = returnCodes.eSuccess;

            // Close must not run twice or after Dispose. The object stays, so the client can open
            // again after a Close.
            if (m_JSONCom.Disconnect() != returnCodes.eSuccess)
            {
                rc = returnCodes.eNoResponseFromDevice;
            }
            m_JSONCom.Close();
            return rc;

        }

        public void Dispose()
        {

            // The flag makes a second Dispose call do nothing.
            if (!m_Disposed)
            {
                if (m_JSONCom != null)
                    m_JSONCom.Dispose();
                GC.SuppressFinalize(this);
                m_Disposed = true;
            }
        }





    }

}
