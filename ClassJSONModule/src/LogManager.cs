/*
 * Keeps one process-wide logger that writes to a numbered, rotating set of text files in the
 * configured log folder. CreateNewLogfile closes any open handler and shifts the existing numbered
 * files up by one index, deleting the highest once the configured count is reached. It then opens
 * a fresh file with index 0001. The WriteLog overloads all funnel into the two-argument string
 * form, which forwards to the open handler. Each public action is skipped while
 * Configuration.Instance.NeedLog is false.
 */
using System;
using System.IO;
using System.Text;



namespace ClassJSONModule
{
    public sealed class LogManager
    {
        private const string strLOGFILENAME = "JSonCommCalConfig_0001";
        private const string strLOGFILENAME_BASE = "JSonCommCalConfig_";
        private const string strLOFILE_EXTENSIION = ".txt";
       
        /// <summary>
        /// Created on first access to Instance and reused afterwards.
        /// </summary>
        private static LogManager instance;
        /// <summary>
        /// Stays null until CreateNewLogfile runs and is null again after CloseCurrentLogfile;
        /// WriteLog calls do nothing while it is null.
        /// </summary>
        private LogFileHandler m_pLogfileHanlder = null;        

        private LogManager() 
        {
        }

        public static LogManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LogManager();
                }
                return instance;
            }
        }

        public void CreateNewLogfile() 
        {
            if (Configuration.Instance.NeedLog)
            {
                // Closing first releases the current 0001 file so the shift below can rename it.
                CloseCurrentLogfile();
                ShiftOldLogFiles();

                string strPath = Configuration.Instance.LogPath;
                EnsureBackslashAtEnd(ref strPath);

                // CloseCurrentLogfile has just cleared the handler, so a new one bound to index
                // 0001 is created here.
                if (m_pLogfileHanlder == null)
                    m_pLogfileHanlder = new LogFileHandler((strPath + strLOGFILENAME + strLOFILE_EXTENSIION));

                m_pLogfileHanlder.OpenLogFile();
            }
        }

        public void CloseCurrentLogfile() 
        {
            if (Configuration.Instance.NeedLog)
            {
                if (m_pLogfileHanlder != null)
                {
                    m_pLogfileHanlder.CloseLogFile();
                    m_pLogfileHanlder = null;
                }
            }
        }

        /// <summary>
        /// Counts files in the log folder whose names start with the base name and end in .txt; any
        /// directory error yields 0, and then the shift moves nothing.
        /// </summary>
        private int GetPresentLogfileNumber() 
        {
            string strPath;
            string[] arFileNames;
            int nFileCul;

            strPath = Configuration.Instance.LogPath;
            EnsureBackslashAtEnd(ref strPath);

            try 
            {
                arFileNames = System.IO.Directory.GetFiles(Configuration.Instance.LogPath, (strLOGFILENAME_BASE + "*.txt"));
                nFileCul = arFileNames.Length;
            }
            catch 
            {
                nFileCul = 0;
            }

            return nFileCul;
        }

        private void EnsureBackslashAtEnd(ref string strPath) 
        {
            if (strPath.EndsWith("\\"))
                return;
            else
                strPath = strPath + ("\\");
        }
        
        /// <summary>
        /// Makes room for a new 0001 file. With NumLogfiles 3 and files 0001 to 0003, the count of
        /// 3 reaches the limit, so 0003 is deleted and the count drops to 2. Then 0002 becomes 0003
        /// and 0001 becomes 0002.
        /// </summary>
        private void ShiftOldLogFiles() 
        {
            string strPath;
            int nFileCul;

            strPath = Configuration.Instance.LogPath;
            EnsureBackslashAtEnd(ref strPath);

            nFileCul = GetPresentLogfileNumber();
            if (nFileCul >= Configuration.Instance.NumLogfiles)
            {
                try 
                {
                    File.Delete(GetIndexedLogfileName(Configuration.Instance.NumLogfiles));
                }
                catch 
                { 
                }
                nFileCul--;
            }

            // Renaming from the highest index downward frees each target name before it is used;
            // failed moves are ignored, so one locked file does not stop the rest.
            for (int i = nFileCul; i > 0; i--) 
            {
                try
                {
                    File.Move(GetIndexedLogfileName(i), GetIndexedLogfileName(i + 1));
                }
                catch 
                { 
                }
            }
        }

        private string GetIndexedLogfileName(int iIndex) 
        {
            string strPath;
            string strEnd;

            strPath = Configuration.Instance.LogPath;
            EnsureBackslashAtEnd(ref strPath);

            // Pads the index to four digits, so 7 gives 0007, matching the 0001 name used for the
            // current file.
            strEnd = String.Format("{0:0000}", iIndex);

            return (strPath + strLOGFILENAME_BASE + strEnd + strLOFILE_EXTENSIION);
        }

        /// <summary>
        /// Timestamps are always requested through this overload.
        /// </summary>
        public void WriteLog(string strText) 
        {
            if (Configuration.Instance.NeedLog)
            {
                if (m_pLogfileHanlder != null)
                    WriteLog(strText, true);
            }
        }

        /// <summary>
        /// Decodes the bytes as ASCII, so bytes above 127 come out as '?', and any exception is
        /// swallowed.
        /// </summary>
        public void WriteLog(string head, byte[] strText)
        {
             try
             { 
                if (Configuration.Instance.NeedLog)
                {
                    if (m_pLogfileHanlder != null)
                    {
                        WriteLog(head + Encoding.ASCII.GetString(strText));
                    }
                }
            }
             catch { }
        }

        public void WriteLog(string strText, bool bPrintTime) 
        {
            if (Configuration.Instance.NeedLog)
            {
                if (m_pLogfileHanlder != null)
                    m_pLogfileHanlder.WriteLog(strText, bPrintTime);
            }
        }
    }
}
