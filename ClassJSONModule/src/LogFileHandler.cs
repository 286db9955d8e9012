using System;
using System.IO;

namespace ClassJSONModule
{
    /// <summary>
    /// Handles Logging file for telegrams going to and from the calibrator
    /// </summary>
    public class LogFileHandler
    {
        string m_strLogfileName;
        FileStream m_LogFile = null;
        StreamWriter m_StreamWriter = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public LogFileHandler(string strLogfileName)
        {
            m_strLogfileName = strLogfileName;
        }

        /// <summary>
        /// Opens log file for writing
        /// </summary>
        public void OpenLogFile()
        {
            try
            {
                // A second open call while a file is already open keeps the existing file.
                if (m_LogFile == null)
                {
                    // FileMode.Create truncates any existing log. Open failures are swallowed, so
                    // the handler stays closed and WriteLog does nothing.
                    m_LogFile = new FileStream(m_strLogfileName, FileMode.Create, FileAccess.Write);
                    m_StreamWriter = new StreamWriter(m_LogFile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes Log File
        /// </summary>
        public void CloseLogFile()
        {
            if (m_LogFile != null)
            {
                // The writer is closed before the stream it wraps.
                m_StreamWriter.Close();
                m_StreamWriter = null;
                m_LogFile.Close();
                m_LogFile = null;
            }
        }

        /// <summary>
        /// Writes telegram info in the logfile with timestamp
        /// </summary>
        /// <param name="strText"></param>
        public void WriteLog(string strText, bool bPrintTime)
        {
            if (m_LogFile == null)
                return;

            string stText;
            if (bPrintTime)
            {
                string strTimeStamp = CreateTimeStamp();
                // Timestamped lines always end in "\r\n", while untimestamped lines use
                // Environment.NewLine.
                stText = strTimeStamp + " - " + strText + "\r\n";
            }
            else
                stText = strText + System.Environment.NewLine;

            m_StreamWriter.Write(stText);
            // Flushing after every write keeps the log complete up to the last telegram if the
            // process stops.
            m_StreamWriter.Flush();
            m_LogFile.Flush();
        }

        /// <summary>
        /// Creates time stamp at that instance
        /// </summary>
        private string CreateTimeStamp()
        {
            DateTime dt = DateTime.Now;
            string strTime = String.Format("{0:00}:", dt.Hour);
            strTime += String.Format("{0:00}:", dt.Minute);
            strTime += String.Format("{0:00}:", dt.Second);
            // Produces HH:mm:ss:fff, for example 09:05:07:042.
            strTime += String.Format("{0:000}", dt.Millisecond);

            return strTime;
        }
    }
}
