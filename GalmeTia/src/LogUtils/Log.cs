using System;
using System.IO;
using System.Windows.Forms;

namespace LogUtils
{
	/// <summary>
	/// Writes level-filtered lines to logs\astudio.log under the startup folder, archiving and
	/// pruning old files as it goes.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// Lower numbers are more important. A line is written when its level is at most the
		/// configured level, so ll_low lines are always written.
		/// </summary>
		public static int ll_low = 1;
		public static int ll_medium = 2;
		public static int ll_debug = 3;
		public static int ll_high = 4;
		
		/// <summary>
		/// Measured in KB with integer division, so the file is archived once it reaches 1025 KB,
		/// i.e. 1,049,600 bytes.
		/// </summary>
		private static int nMaxLogFileSize = 1024;	// kb
		private static int nMaxLogFileCount = 10;	// count
		private static string ssLogFileBaseName = "astudio";
		private static string ssLogFolder = "logs";
		private static string ssLogFileExtension = ".log";
		/// <summary>
		/// Holds lines that could not be written, for example while the file is locked. They are
		/// flushed before the next line that succeeds, joined by "\n".
		/// </summary>
		private static string m_ssOlderUnwrittenLogLines = "";
		private static int m_nLogLevel = Log.ll_low;

		/// <summary>
		/// Runs before first use. It falls back to ll_low when the configured level cannot be read.
		/// </summary>
		static Log()
		{
			if (!GalmeTia.ASConfig.GetLogLevel(out m_nLogLevel))
			{
				m_nLogLevel = Log.ll_low;
			}
		}

		/// <summary>
		/// Opens / closes file, writes to it
		/// </summary>
		public static void Write(int nLogLevel, string sLogLine)
		{
			// Get names of calling function and it's class, method
			// Example:
			// context = "Tree.PopulateTree"
			System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(1);
			// Frame 1 is the direct caller of this public Write. Routing calls through another
			// wrapper would record the wrapper's name as the context instead.
			System.Reflection.MethodBase mb = sf.GetMethod();
			string sContext = mb.DeclaringType.Name + "." + mb.Name;

			Log.Write(nLogLevel, sContext, sLogLine);
		}


		private static void Write(int nLogLevel, string sLogContext, string sLogLine)
		{
			// only log if the log level is higher than the set value
			if (nLogLevel > m_nLogLevel)
				return;

			// Do size and count checks and archive log file if needed
			DoLogFileSizeChecks();

			string sOutLine = FormatLogOutput(nLogLevel, sLogContext, sLogLine);

			// get filename code is running as
			string sFileName = GetLogFileName();

			// try catch in case file is locked
			try
			{
				// get stream object 
				StreamWriter sw = File.AppendText(sFileName);

				// Buffered lines are written first so that the file keeps chronological order.
				if (m_ssOlderUnwrittenLogLines.Length > 0)
				{
					sw.WriteLine(m_ssOlderUnwrittenLogLines);
					m_ssOlderUnwrittenLogLines = "";
				}
				sw.WriteLine(sOutLine);

				sw.Close();
			}
			catch (Exception)
			{
				if (m_ssOlderUnwrittenLogLines.Length > 0)
					m_ssOlderUnwrittenLogLines += "\n";
				m_ssOlderUnwrittenLogLines += sOutLine;
			}
		}

		/// <summary>
		/// Formats the log line for output
		/// For example:
		/// L:x Wed Dec 21 09:50:50 2005 [Log.Write] blah
		/// </summary>
		/// <param name="nLogLevel"></param>
		/// <param name="sLogContext"></param>
		/// <param name="sLogLine"></param>
		/// <returns></returns>
		private static string FormatLogOutput(int nLogLevel, string sLogContext, string sLogLine)
		{
			string sOut;
			DateTime dCurTime = DateTime.Now;

			// level
			sOut = "L:";
			sOut += nLogLevel.ToString();
			sOut += " ";

			// time
			sOut += dCurTime.ToString() + "." + dCurTime.Millisecond.ToString();
			sOut += " ";

			// context
			sOut += "[" + sLogContext + "]";
			sOut += "\t";

			// line
			sOut += sLogLine;

			return sOut;
		}

		/// <summary>
		/// Make sure one log file does not get too big
		/// </summary>
		private static void DoLogFileSizeChecks()
		{	
			// get name of log file currenly being used (not a file pointer)
			string sFileName = GetLogFileName();

			// make sure we have not exceeded the max log file limit; delete all leftover files
			try
			{
				// With more than 10 files in the folder, every file whose name does not contain
				// "astudio.log" is deleted. That removes all archives at once, not just the
				// oldest.
				DirectoryInfo di = new DirectoryInfo(Application.StartupPath + "\\" + Log.ssLogFolder);
				FileInfo[] fiaListing = di.GetFiles();
				if (fiaListing.Length > Log.nMaxLogFileCount)
				{
					foreach (FileInfo f in fiaListing)
					{
						if (!f.Name.Contains(Log.ssLogFileBaseName + Log.ssLogFileExtension))
							f.Delete();
					}
				}

				// get file info
				FileInfo fi = new FileInfo(sFileName);
				if (fi != null)
				{
					if ((fi.Length / 1024) > Log.nMaxLogFileSize)
					{
						// The check runs before each write, so the new line goes into a fresh file
						// once the old one has been moved away.
						fi.MoveTo(GetArchivedLogFileName());
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Based on application path, get the log file name
		/// </summary>
		/// <returns></returns>
		private static string GetLogFileName()
		{
			// construct filename to log file
			string sFileName = Application.StartupPath + "\\" + Log.ssLogFolder + "\\" + 
				Log.ssLogFileBaseName + Log.ssLogFileExtension;

			return sFileName;
		}

		/// <summary>
		/// Based on application path, and current time, get the archived log file name
		/// </summary>
		/// <returns></returns>
		private static string GetArchivedLogFileName()
		{
			// construct filename to log file
			string sFileName = Application.StartupPath + "\\" + Log.ssLogFolder + "\\" + Log.ssLogFileBaseName;
			// File-time ticks make each archive name distinct per call, e.g. "astudio133...log".
			sFileName += DateTime.Now.ToFileTime();
			sFileName += Log.ssLogFileExtension;

			return sFileName;
		}
	}
}
