/*
 * Read-only XML viewer pane in the observer scheme. Update only records the node, or clears the
 * view at once when it is null. RefreshNow then draws the recorded node, so the two are called in
 * that order. SyncWithObserver never sends data back and always returns rc_success.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices; // For CompilerGenerated
using System.ComponentModel;

using LogUtils;
using static GalmeTia.DataUtils;
using System.Windows.Forms;



namespace GalmeTia
{
	/// <summary>
	/// Summary description for XMLViewContainer.
	/// </summary>
	public class XMLViewContainer : BidiControl, ISubject, IRefreshSupport
	{
		public int rc_bad_xml = -1;

		public const int rc_success = 1;
		public const int rc_gen_failure = 0;

		/// <summary>
		/// Node from the last Update, held by reference without copying; RefreshNow displays it.
		/// </summary>
		private System.Xml.XmlNode m_xnCurShown;
		private System.ComponentModel.Container components;
		
		protected XMLViewerControl m_asXMLViewer;
		private IObserver m_oObserver;
		private int m_nCookie;

		public XMLViewContainer()
		{
			m_nCookie = -1;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_xnCurShown = null;
		}

		#region IObserver Members

		/// <summary>
		/// A non-null node is not shown here; it stays recorded until RefreshNow is called.
		/// </summary>
		public virtual int Update(System.Xml.XmlNode xn, List<ModifiedDataHints> lstModifiedDataHint)
		{
			m_xnCurShown = xn;			
			if (xn == null)
			{
				this.m_asXMLViewer.SetXMLNode(null);
			}

			return rc_success;
		}

		public virtual void RefreshNow()
		{
			// A null recorded node is passed straight to SetXMLNode, and failures are only logged.
			int nRc = this.m_asXMLViewer.SetXMLNode(this.m_xnCurShown);
			if (nRc != rc_success)
			{
				LogUtils.Log.Write(Log.ll_low, "SetXMLNode returned error = " + nRc);
			}
		}
		#endregion

		#region ISubject Members

		public int SyncWithObserver()
		{
			if (this.m_oObserver == null)
			{
				LogUtils.Log.Write(Log.ll_low, "The subject is null, no one to update");
			}

			return rc_success;
		}

		public void SetObserver(IObserver oObserver)
		{
			this.m_oObserver = oObserver;
			// Attach fills m_nCookie by reference.
			this.m_oObserver.Attach(this, ref m_nCookie);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XMLViewContainer));
			this.m_asXMLViewer = new XMLViewerControl();
			this.SuspendLayout();
			// 
			// m_asXMLViewer
			// 
			resources.ApplyResources(this.m_asXMLViewer, "m_asXMLViewer");
			this.m_asXMLViewer.Name = "m_asXMLViewer";
			this.m_asXMLViewer.Tag = "pn_xml_viewer";
			// 
			// XMLViewContainer
			// 
			this.Controls.Add(this.m_asXMLViewer);
			this.Name = "XMLViewContainer";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
