using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LogUtils;
using System.Resources;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for StateEngineViewerControl.
	/// </summary>
	public class StateEngineViewerControl : DotFileHandlingControl
	{
    protected System.Windows.Forms.WebBrowser m_axWebBrowser;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public StateEngineViewerControl()
		{
			InitializeComponent();			
		}

    /// <summary>
    /// The state diagram is always produced as a JPEG at the configured image path; sOutFileName is
    /// cleared first, so it stays empty if the path lookup yields nothing.
    /// </summary>
    public override void GetOutputFileDetails(ref string sOutFileName, ref DotFileHandlingControl.EDotFileType edft)
    {
      sOutFileName = "";
      edft = EDotFileType.dft_jpg;
      ASConfig.GetImageCreatedFilePath(out sOutFileName);
    }

		public override void ShowOutputFile(string sOutputFilePath, GalmeTia.ShownProfileType sptIn)
		{
			// get the image viewer html file path
			int nRet;
      string sHtmlViewerFile;
      nRet = ASConfig.GetImageHtmlFilePath(out sHtmlViewerFile);
			if (nRet != RetCode.OK)
			{
				Log.Write(Log.ll_low, "GetImageHtmlFilePath failed with nRet=" + nRet);
				return;
			}

			// now try to show this image
			// Navigate to an empty page first and then to the viewer page;
			// this makes sure that the viewer page is reloaded, else its
			// script functions don't get called.
			Log.Write(Log.ll_low, "About to navigate to " + sHtmlViewerFile);
			try
			{
				// Going to a blank page first forces the viewer page to reload, so its script runs
				// again even when the path has not changed.
				m_axWebBrowser.Navigate("about:blank");
				m_axWebBrowser.Navigate(sHtmlViewerFile);
			}
			catch (Exception e)
			{
				Log.Write(Log.ll_low, "Caught an exception while navigating, exp =" + e.ToString());
				return ;
			}			
		}

    /// <summary>
    /// Shows the "no support" page when there is nothing to draw.
    /// </summary>
    public override void ContentsAreEmpty()
    {
      int iRet;
      string sImageHtmlFilePath;
      iRet = ASConfig.GetNoSupportHtmlPath(out sImageHtmlFilePath);

      Log.Write(Log.ll_low, "About to navigate to " + sImageHtmlFilePath);
      try
      {
        m_axWebBrowser.Navigate("about:blank");
        m_axWebBrowser.Navigate(sImageHtmlFilePath);
        // If the path lookup failed, the page is put back to blank instead of showing whatever the
        // bad path loaded.
        if (iRet != RetCode.OK)
        {
          m_axWebBrowser.Navigate("about:blank");
          return ;
        }
      }
      catch (Exception e)
      {
        Log.Write(Log.ll_low, "Caught an exception while navigating, exp = " + e.ToString());	
        return ;
      }
    }

    #region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(XMLViewerControl));
      this.m_axWebBrowser = new WebBrowser();
      ((System.ComponentModel.ISupportInitialize)(this.m_axWebBrowser)).BeginInit();
      this.SuspendLayout();
      // 
      // m_axWebBrowser
      // 
      this.m_axWebBrowser.Dock = DockStyle.Fill;
      this.m_axWebBrowser.Enabled = true;
      this.m_axWebBrowser.Location = new System.Drawing.Point(0, 0);
      this.m_axWebBrowser.Size = new System.Drawing.Size(384, 312);
      this.m_axWebBrowser.TabIndex = 1;
      // 
      // StateEngineViewerControl
      // 
      this.Controls.Add(this.m_axWebBrowser);
      this.Name = "StateEngineViewerControl";
      this.Size = new System.Drawing.Size(384, 312);
      ((System.ComponentModel.ISupportInitialize)(this.m_axWebBrowser)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion
	}
}
