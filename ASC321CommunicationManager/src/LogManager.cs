/*
 * Keeps a rotating set of numbered text logs in the folder of the assembly containing
 * ASC321Calibrator, through one lazily created shared instance. Starting a new log closes the open
 * handler, renames older files up by one number, dropping 0005 once five exist, then opens a fresh
 * Asc321Log_0001.txt through LogFileHandler. Writes pass straight to that handler and are dropped
 * while none is open.
 */
using System;
using System.IO;

namespace ASC321CommunicationManager
{
	public sealed class LogManager
	{
		//*** 定数宣言 ***
		private const string strLOGFILENAME = "Asc321Log_0001";
		private const string strLOGFILENAME_BASE = "Asc321Log_";
		private const string strLOFILE_EXTENSIION = ".txt";

		//*** 変数宣言 ***
		private LogFileHandler m_pLogfileHanlder;
		private static LogManager instance;

		private LogManager()
		{
			// The first access to Instance therefore already rotates the files and opens a new
			// log.
			CreateNewLogfile();
		}

		//*** アクセサメソッド ***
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

		//*** メソッド ***
		//新しいログファイルを作成する
		public void CreateNewLogfile()
		{
			// Closing first releases the current 0001 file so it can be renamed to 0002.
			CloseCurrentLogfile();
			ShiftOldLogFiles();
			string strDirectory = Path.GetDirectoryName(typeof(ASC321Calibrator).Assembly.Location);
			EnsureBackslashAtEnd(ref strDirectory);
			if (m_pLogfileHanlder == null)
			{
				m_pLogfileHanlder = new LogFileHandler(strDirectory + strLOGFILENAME + strLOFILE_EXTENSIION);
			}
			m_pLogfileHanlder.OpenLogFile();
		}

		//現在のログファイルを閉じる
		public void CloseCurrentLogfile()
		{
			if (m_pLogfileHanlder != null)
			{
				m_pLogfileHanlder.CloseLogFile();
				m_pLogfileHanlder = null;
			}
		}

		//既存のログファイル数を取得する
		private int GetPresentLogfileNumber()
		{
			string strDirectory = Path.GetDirectoryName(typeof(ASC321Calibrator).Assembly.Location);
			EnsureBackslashAtEnd(ref strDirectory);
			try
			{
				// Any error reading the folder yields 0, so no files are shifted.
				return Directory.GetFiles(strDirectory, strLOGFILENAME_BASE + "*" + strLOFILE_EXTENSIION).Length;
			}
			catch
			{
			}
			return 0;
		}

		private void EnsureBackslashAtEnd(ref string strPath)
		{
			if (strPath.EndsWith("\\"))
			{
				return;
			}
			strPath = strPath + "\\";
		}

		//古いログファイルの番号をずらす
		private void ShiftOldLogFiles()
		{
			int iCount = GetPresentLogfileNumber();
			// With five logs, 0005 is deleted, the count drops to four, and the loop moves 0004 to
			// 0005 and so on down to 0001 to 0002; going from the highest index down keeps each
			// target name free.
			if (iCount >= 5)
			{
				try
				{
					File.Delete(GetIndexedLogfileName(5));
				}
				catch
				{
				}
				iCount--;
			}
			for (int iIndex = iCount; iIndex > 0; iIndex--)
			{
				try
				{
					File.Move(GetIndexedLogfileName(iIndex), GetIndexedLogfileName(iIndex + 1));
				}
				catch
				{
				}
			}
		}

		private string GetIndexedLogfileName(int iIndex)
		{
			string strNumber;
			string strDirectory = Path.GetDirectoryName(typeof(ASC321Calibrator).Assembly.Location);
			EnsureBackslashAtEnd(ref strDirectory);
			// Index 5 becomes "0005"; index 1 gives the same name as strLOGFILENAME.
			strNumber = string.Format("{0:0000}", iIndex);
			return strDirectory + strLOGFILENAME_BASE + strNumber + strLOFILE_EXTENSIION;
		}

		//ログを書き込む
		public void WriteLog(string strText)
		{
			WriteLog(strText, true);
		}

		public void WriteLog(string strText, bool bPrintTime)
		{
			// Calls made after CloseCurrentLogfile and before CreateNewLogfile are ignored.
			if (m_pLogfileHanlder != null)
			{
				m_pLogfileHanlder.WriteLog(strText, bPrintTime);
			}
		}
	}
}
