/*
 * Hosts an XML viewer control that fills this user control and displays one stored XML node in it.
 * Update only records the node and rejects null with rc_gen_failure. The viewer changes only when
 * RefreshNow later passes the stored node to SetXMLNode, so a new node stays unseen until refresh.
 * SetObserver registers this control with an observer, which receives m_nCookie by reference.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace GalmeTia
{
	public class AsObsHelpViewer : System.Windows.Forms.UserControl, ISubject, IRefreshSupport
    {
        public int rc_bad_xml = -1;
        public const int rc_success = 1;
        public const int rc_gen_failure = 0;

        
		private System.ComponentModel.Container components = null;
        private XmlNode m_xnCurShown;
        protected XMLViewerControl m_asXMLViewer;
        private IObserver m_oObserver;
        /// <summary>
        /// Set to -1 by the constructor; Attach takes it by ref, so the observer can write its own
        /// value back.
        /// </summary>
        private int m_nCookie;

        virtual public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (xn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Node passed is NULL");
                return rc_gen_failure;
            }
            // Only stored here; nothing reaches the viewer until RefreshNow runs.
            m_xnCurShown = xn;
           
            return rc_success;
        }
        virtual public void RefreshNow()
        {
            // Passes the node last accepted by Update; if Update has not succeeded yet, this is
            // still the null set by the constructor.
            int nRc = m_asXMLViewer.SetXMLNode(m_xnCurShown);
            if(nRc!=rc_success)
                LogUtils.Log.Write(LogUtils.Log.ll_low, "SetXMLNode returned error = "+nRc);
        }
        /// <summary>
        /// Returns rc_success whether or not an observer has been set.
        /// </summary>
        public int SyncWithObserver()
        {
            if (m_oObserver == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The subject is null, no one to update");
                //should not be a failure
                return rc_success;
            }
            return rc_success;
        }

        public void SetObserver(IObserver oObserver)
        {
            m_oObserver = oObserver;
            // Attach is called right after storing, so oObserver must not be null.
            m_oObserver.Attach(this, ref m_nCookie);
        }

		public AsObsHelpViewer()
		{
			// This call is required by the Windows.Forms Designer.
            m_nCookie = -1;
            InitializeComponent();

            m_xnCurShown = null;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


      #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_asXMLViewer = new GalmeTia.XMLViewerControl();
            this.SuspendLayout();
            // 
            // m_asXMLViewer
            // 
            this.m_asXMLViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_asXMLViewer.Location = new System.Drawing.Point(0, 0);
            this.m_asXMLViewer.Name = "m_asXMLViewer";
            this.m_asXMLViewer.Size = new System.Drawing.Size(328, 352);
            this.m_asXMLViewer.TabIndex = 0;
            // 
            // AsObsHelpViewer
            // 
            this.Controls.Add(this.m_asXMLViewer);
            this.Name = "XMLViewContainer";
            this.Size = new System.Drawing.Size(328, 352);
            this.ResumeLayout(false);

		}
      #endregion
	}
}
