/*
 * Writes exception reports to a log file named from application settings and the current date. The
 * static constructor reads the path, prefix and rotation type once for all instances; each
 * instance fixes its file name when created, and Write appends one report formatted by the shared
 * message manager.
 */
using System;
using System.IO;

namespace ZenriLor
{
	public class FileLogManager : ILogManager
	{
		private static string _strFilePath;
		private static LogFileType _pLogFileType;
		private static string _strFileNamePrefix;
		private static ILogMessageManager _pLogMessageManager;
		private string _strFileName;

		public static string FilePath
		{
			get { return _strFilePath; }
		}

		public static LogFileType LogFileType
		{
			get { return _pLogFileType; }
		}

		public static string FileNamePrefix
		{
			get { return _strFileNamePrefix; }
		}

		public static ILogMessageManager LogMessageManager
		{
			get { return _pLogMessageManager; }
			set { _pLogMessageManager = value; }
		}

		public string FileName
		{
			get { return _strFileName; }
		}

		static FileLogManager()
		{
			_strFilePath = ConfigurationManager.GetApplicationSetting("LogFilePath");

			// The setting is trimmed and upper-cased, so case and surrounding spaces don't matter;
			// any value other than DAY or MONTH selects Year.
			switch(ConfigurationManager.GetApplicationSetting("LogFileType").Trim().ToUpper())
			{
				case "DAY":
					_pLogFileType = LogFileType.Day;
					break;
				case "MONTH":
					_pLogFileType = LogFileType.Month;
					break;
				default:
					_pLogFileType = LogFileType.Year;
					break;
			}

			_strFileNamePrefix = ConfigurationManager.GetApplicationSetting("LogFileNamePrefix");

			_pLogMessageManager = new LogMessageManager();
		}

		public FileLogManager()
		{
			string strDate = DateTime.Now.ToString("yyyyMMdd");

			switch(_pLogFileType)
			{
				case LogFileType.Day:
					// Path and prefix are joined with no separator added, so a folder in
					// LogFilePath has to end with one.
					_strFileName = _strFilePath + _strFileNamePrefix + strDate + ".log";
					break;
				case LogFileType.Month:
					_strFileName = _strFilePath + _strFileNamePrefix + strDate.YSGetLeftString(6) + ".log";
					break;
				default:
					_strFileName = _strFilePath + _strFileNamePrefix + strDate.YSGetLeftString(4) + ".log";
					break;
			}
		}
 
		public void Write(ExceptionManager pExceptionManager)
		{
			// The lock covers this instance only, so separate FileLogManager objects writing the
			// same file are not serialised against each other.
			lock(this)
			{
				TextFileManager pTextFileManager = null;

				// Any failure to open or write is swallowed so logging never throws to the caller;
				// finally still closes the file.
				try
				{
					pTextFileManager = new TextFileManager(TextFileManagerType.StreamWriter, _strFileName, FileMode.Append);
					pTextFileManager.WriteLine("====================================================================================================");
					pTextFileManager.WriteLine();
					pTextFileManager.WriteLine(_pLogMessageManager.GetLogMessage(pExceptionManager));
					pTextFileManager.WriteLine();
				}
				catch
				{
				}
				finally
				{
					if(pTextFileManager != null) 
					{
						pTextFileManager.Close();
					}
				}
			}
		}
	}
}
