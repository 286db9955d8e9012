/*
 * Writes text lines to a single log file whose name is fixed at construction. WriteLog does
 * nothing until OpenLogFile succeeds. OpenLogFile creates or truncates the file and swallows any
 * failure, which leaves the handler closed. Every write flushes both the writer and the stream.
 * CloseLogFile releases both, so the file can be opened again.
 */
using System;
using System.IO;

namespace ASC321CommunicationManager
{
	/// <summary>
	/// Summary description for Filehandler.
	/// </summary>
	public class LogFileHandler
	{
        #region Member Variables

        private FileStream m_LogFile;
		private StreamWriter m_StreamWriter;
		private string m_strLogfileName;
        #endregion

        #region Constructor / Destructor
		public LogFileHandler(string strLogfileName)
		{
			m_strLogfileName = strLogfileName;
		}

        #endregion

        #region Methods

		public void OpenLogFile()
		{
			try
			{
				// While a file is open, a repeated call neither reopens nor truncates it.
				if (m_LogFile == null)
				{
					m_LogFile = new FileStream(m_strLogfileName, FileMode.Create, FileAccess.Write);
					m_StreamWriter = new StreamWriter(m_LogFile);
				}
			}

			catch(Exception)
			{
			}
			
		}

		public void CloseLogFile()
		{
			if(m_LogFile != null)
			{
				m_StreamWriter.Close();
				m_StreamWriter = null;
				
				m_LogFile.Close();
				m_LogFile = null;
			}
		}

		public void WriteLog(string strText, bool bPrintTime)
		{
			// Datei zum Schreiben Geöffnet??
			if (m_LogFile == null)
			{
				return;
			}

			string strOut;
			
			if(bPrintTime == true)
			{
				// Anfang, Zeitstempel, Minuten, Sekunden, Tausendstel-Sekunden
				strOut = CreateTimeStamp() + " - " + strText + System.Environment.NewLine;
			}

			else
			{
				strOut = strText + System.Environment.NewLine;
			}
			
			// Daten müssen in eine Datei geschrieben werden
			m_StreamWriter.Write(strOut);
			// Flushing after every line keeps the file current even if CloseLogFile is never
			// reached.
			m_StreamWriter.Flush();
			m_LogFile.Flush();
		}

		private string CreateTimeStamp()
		{
			DateTime t = DateTime.Now;

			// Produces hours:minutes:seconds:milliseconds with no date, e.g. 9:05:03.007 gives
			// 09:05:03:007.
			return (string.Format("{0:00}:", t.Hour) + string.Format("{0:00}:", t.Minute)) + string.Format("{0:00}:", t.Second) + string.Format("{0:000}", t.Millisecond);
		}
        #endregion
	}
}
