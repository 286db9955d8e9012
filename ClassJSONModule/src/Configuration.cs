using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Configuration;

namespace ClassJSONModule
{
    public sealed class Configuration
    {
        #region Private Data

        private bool m_bNeedLog;
        private string m_LogPath;
        private int m_iNumLogfiles;
        private byte[] m_baIPAddr;
        #endregion Private Data

        #region Accessors

        public bool NeedLog{ get { return m_bNeedLog; } }
        public string LogPath { get { return m_LogPath; } }
        public int NumLogfiles { get { return m_iNumLogfiles; } }
        public byte[] IPAddr { get { return m_baIPAddr; } }

        #endregion Accessors

        # region Constructors
        static Configuration instance;
        string strCONFIG_FILENMAME = "JSonCommCalConfig_cfg.xml";
        private Configuration()
        {
            try
            {
                string assemblyLocation = Path.GetDirectoryName(typeof(ZalmerioJSONClient).Assembly.Location);

                // The file is looked up beside the assembly containing ZalmerioJSONClient, not in
                // the working directory.
                string configFile = assemblyLocation + @"\" + strCONFIG_FILENMAME;
                XmlDocument doc = new XmlDocument();
                // External resources referenced by the file are not resolved.
                doc.XmlResolver = null;

                doc.Load(configFile);
                XmlNode node = doc.SelectSingleNode("/JSonCommCalConfig/NeedLogfiles");

                // Specify whether log files are required or not
                m_bNeedLog = Convert.ToBoolean(node.InnerText);

                // Get the log file path from the XML and remove any double quotes
                XmlNode nodeLogPath = doc.SelectSingleNode("/JSonCommCalConfig/Logfolder");
                m_LogPath = nodeLogPath.InnerText;
                m_LogPath = m_LogPath.Replace("\"", "");

                // Get the maximum number of log files to be maintained.
                XmlNode nodeNumLogfiles = doc.SelectSingleNode("/JSonCommCalConfig/NumLogfiles");
                m_iNumLogfiles = Convert.ToInt32(nodeNumLogfiles.InnerText);

                // Get the IP address of the host
                XmlNode nodeHostIPAddr = doc.SelectSingleNode("/JSonCommCalConfig/IP");
                // Stored as raw bytes: four for an IPv4 address, sixteen for IPv6.
                m_baIPAddr = IPAddress.Parse(nodeHostIPAddr.InnerText).GetAddressBytes();
                
            }
            catch (Exception)
            {
               
                    // Any failure above ends here, including a missing element whose node comes
                    // back null or text that does not convert. It is rethrown without the original
                    // exception.
                    throw new Exception("Failed to read the configuration file. XML Invalid or file not found." + strCONFIG_FILENMAME);

            }
        }

        public static Configuration Instance
        {
            get
            {
                if (instance == null)
                {
                    // A failed load throws before this assignment, so instance stays null and the
                    // next access tries again.
                    instance = new Configuration();
                }
                return instance;
            }
        }
        # endregion Constractors

    }
}
