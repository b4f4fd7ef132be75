using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
	//------------------------------------------------------------------------------
	// class TempFilesManager
	//------------------------------------------------------------------------------
	public sealed class TempFilesManager
	{
		private static int ms_nIndex = 0;
		private static readonly string ms_csXmlViewOutputFileExt = ".xml";
		private static readonly string ms_csXmlViewOutputFilePrefix = "TempFile";
		private static readonly bool ms_cbGetNext = true;

		private TempFilesManager(){}

		// Persist the xml node to a new temporary file
		public static int PersistXmlToTempFile(ref XmlNode xnIn,out String sFilePath)
		{
			// Callers get an empty path whenever the return value is 0.
			sFilePath = "";
			String sTempFile = "";
			GetTempFileName(ref sTempFile);
			XmlDocument oXDoc = new XmlDocument();
			try
			{
				// Reloading the outer XML into a fresh document lets a fragment node be saved as a
				// standalone file.
				oXDoc.LoadXml(xnIn.OuterXml);
				oXDoc.Save(sTempFile);
			}
			catch(IOException e)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,
					"Caught IO exception while opening file = " + sTempFile + ". Exception=" + e.ToString());
				return 0;
			}
			catch(Exception e)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,
					"Caught exception while opening file = " + sTempFile + ". Exception=" + e.ToString());
				return 0;
			}
			sFilePath = sTempFile;
			return 1;
		}

		// Returns the folder's name used for temp files
		public static String GetTempFileFolder()
		{
			// The temporary folder will have the folowing name: StartupFolder\\Temp\\PID
			// where PID is the process ID of the current running process
			String sFolder = Application.StartupPath;
			// For example, process 4120 started from C:\App gets C:\App\temp\4120.
			sFolder += "\\temp\\";
			int nPid = System.Diagnostics.Process.GetCurrentProcess().Id;
			sFolder += nPid;
			try
			{
				if(!Directory.Exists(sFolder))
				{
					Directory.CreateDirectory(sFolder);
				}
			}
			catch(Exception e)
			{
				OKMessageBox.Show("Could not create the temp directory with path = "+sFolder + " Exception = " + e.ToString(),"[TEMP] Error!");
				// On failure the shared base folder is used instead, which UnInit recognises by
				// its trailing "temp" and never deletes.
				sFolder = Application.StartupPath + "\\temp";
			}
			return sFolder;
		}

		// Get a new file name for temporary persistance
		public static void GetTempFileName(ref String sFilePath)
		{
			// The counter is incremented before use, so the first file is TempFile1.xml; it is
			// static and not synchronised, so concurrent callers could share a number.
			if(ms_cbGetNext)
			{
				// Change the id of the file for each output
				ms_nIndex ++;
			}
			// Build the file name
			sFilePath = GetTempFileFolder() + "\\" + 
				ms_csXmlViewOutputFilePrefix +
				ms_nIndex.ToString() +
				ms_csXmlViewOutputFileExt;
		}

		/// <summary>
		/// Copies the viewer into the per-process folder, overwriting any earlier copy; a failure
		/// is only logged.
		/// </summary>
		public static void Init()
		{
			String sFolder = GetTempFileFolder();
			try
			{
				// Copy over the ImageView html file
				File.Copy(Application.StartupPath + "\\DataFiles\\ImageView.html",sFolder + "\\ImageView.html",true);
			}
			catch(Exception e)
			{
				String sErr = 
					"Failed to copy over the ImageView.html file to the temp directory =" + sFolder + "\\ImageView.html" + 
					", exception =" + e.ToString();
				LogUtils.Log.Write(LogUtils.Log.ll_low,sErr);
			}
		}

		public static void UnInit()
		{
			String sFolder = GetTempFileFolder();
			// Never remove the base directory...
			if(sFolder.EndsWith("temp"))
			{
				return;
			}
			// Removes the folder and every temporary file in it; this throws if a file is still
			// locked.
			Directory.Delete(sFolder,true);
		}
	}
}
