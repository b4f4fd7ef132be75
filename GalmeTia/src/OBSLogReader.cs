using System;
using System.Text.RegularExpressions;
using System.IO;

namespace GalmeTia
{
	public enum OBSLogReaderErrorCode
	{
		Success,
		InputPathNotfound,
		NoASRTLogFound
	};
	
	/// <summary>
	/// Replays observer log files into the RealTimeLogViewer. It reports through
	/// OBSLogReaderErrorCode whether any tagged event was found.
	/// </summary>
	public class OBSLogReader
	{
		/// <summary>
		/// Returns true when at least one "[ASRT]" line carries both a process_id and an
		/// event_for_as tag. A null or empty name returns false without reading anything.
		/// </summary>
		private static bool InterpretOBSLog(String logFileName)
		{
			bool bFoundEventForAS = false;
			if ((logFileName == null) || (logFileName.Length == 0))
			{
				return bFoundEventForAS;
			}

			String[] logLines;
			try
			{
				logLines = File.ReadAllLines(logFileName);
				RealTimeLogViewer.GetInstance().SuspendLayout();

				foreach (String line in logLines)
				{
					if (line.Contains("[ASRT]"))
					{
						// Digits only, so a negative id never matches. A match like
						// "<process_id>1234</process_id>" dispatches pid 1234. A value above
						// UInt32.MaxValue throws OverflowException.
						Match regexPid = Regex.Match(line, "<process_id>[0-9]+</process_id>");
						// The whole match, tags included, is dispatched as the message text. ".+"
						// is greedy and runs to the last closing tag on the line.
						Match regexEventForAs = Regex.Match(line, "<event_for_as>.+</event_for_as>");
						if (regexPid.Success && regexEventForAs.Success)
						{
							bFoundEventForAS = true;
							RealTimeLogViewer.GetInstance().DispatchDbgMsg(new CDbgMsgEventArg(regexEventForAs.Value, Convert.ToUInt32(regexPid.Value.Replace("<process_id>", "").Replace("</process_id>", ""))));
						}
					}
				}
				RealTimeLogViewer.GetInstance().ResumeLayout();

				return bFoundEventForAS;
			}
			catch (OverflowException e)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Pid is invalid. Exception =" + e.ToString());
				return bFoundEventForAS;
			}
			catch (Exception e)
			{
				// The exception is logged only when its Source is set.
				if (e.Source != null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Unable to load the debug log file. Exception =" + e.ToString());
				}
			}
			return bFoundEventForAS;
		}
		
		/// <summary>
		/// Obs writes logs in two modes
		/// UseBuffer=0 (no buffering): Log lines are strored in aa_observer.log
		/// UseBuffer=1 (buffering): Log lines are strored in a file different from aa_observer.log
		/// As soon as the file is filled, it is renamed to aa_observer.log and a new file is created for log writing.
		/// Hence whenever the current file only is to be read, we should always read the diferent than aa_observer.log
		/// logfile
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private static bool IsCurrentObsLog(string str)
		{
			// Exact, case-sensitive comparison of the file name part of the path.
			bool bIsCurFile = true;
			if (String.Compare(Path.GetFileName(str), "aa_observer.log") != 0)
			{
				bIsCurFile = false;
			}

			return bIsCurFile;
		}
		
		/// <summary>
		/// Intrepret the given OBS log file or all obs files in the given directory
		/// </summary>
		/// <param name="logFilePath">path of OBS log file(s)</param>
		public static OBSLogReaderErrorCode InterpretOBSLogs(String logFilePath)
		{
			// A null or empty path counts as Success, not NoASRTLogFound.
			if ((logFilePath == null) || (logFilePath.Length == 0))
			{
				return OBSLogReaderErrorCode.Success;
			}
			bool bFoundEventForAS = false;
			try
			{
				if (File.Exists(logFilePath))//file path
				{
					bFoundEventForAS = InterpretOBSLog(logFilePath);
					return (bFoundEventForAS == true) ? OBSLogReaderErrorCode.Success : OBSLogReaderErrorCode.NoASRTLogFound;
				}
				else if (Directory.Exists(logFilePath))//directory path
				{

					String[] fileEntries = Directory.GetFiles(logFilePath, "*.log");
					// Sorted by name so the older files are replayed in a stable order.
					Array.Sort(fileEntries);
					//first read all the inforamtion from the log files except the one being
					//currently filled with logs
					foreach (string fileName in fileEntries)
					{
						// Every file except "aa_observer.log" is read first, so events from the
						// current file are dispatched after the older ones.
						if (!IsCurrentObsLog(fileName) && InterpretOBSLog(fileName))
						{
							bFoundEventForAS = true;
						}
					}

					//now read the current log file
					if (Array.Exists(fileEntries, IsCurrentObsLog) && InterpretOBSLog(Path.Combine(logFilePath, "aa_observer.log")))
					{
						bFoundEventForAS = true;
					}
				}
				else //path invalid
				{
					return OBSLogReaderErrorCode.InputPathNotfound;
				}
			}
			catch (Exception e)
			{
				if (e.Source != null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Unable to load the debug log file. Exception =" + e.ToString());
				}
			}
			// A directory with no matching events, or one that throws while being read, yields
			// NoASRTLogFound.
			return (bFoundEventForAS == true) ? OBSLogReaderErrorCode.Success : OBSLogReaderErrorCode.NoASRTLogFound;
		}
	}
}
