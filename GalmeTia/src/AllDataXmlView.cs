/*
 * Shows the full data XML in an embedded viewer control and keeps it current as a subject driven
 * by an observer. A caller registers an observer through SetObserver, which attaches this form and
 * gets back a cookie. The observer then pushes XML through Update, which forwards it to the
 * viewer. The viewer is redrawn at once only while the form is visible. VisibilityChanged redraws
 * it when the form is shown, so data pushed while the form is hidden appears on the next show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using static GalmeTia.DataUtils;

namespace GalmeTia
{
    public class AllDataXmlView : FormWithCloseHandling, ISubject
    {
        #region Private Members
        private XMLViewContainer m_asObsXMLViewer;
        private System.ComponentModel.Container components = null;
        private IObserver m_oObsImpl = null;
        /// <summary>
        /// Registration cookie filled in by the observer's Attach call; it holds -1 until
        /// SetObserver attaches an observer.
        /// </summary>
        private int m_nCookie;
        #endregion

        #region Public Methods
        public AllDataXmlView()
        {
            InitializeComponent();

            this.m_nCookie = -1;
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ISubject Methods
        public int Update(XmlNode xn, List<ModifiedDataHints> lstModifiedDataHint)
        {
            // The passed hints are not forwarded, because the viewer always receives null hints; a
            // return code of 1 is treated as success and anything else is logged.
            int ret = m_asObsXMLViewer.Update(xn, null);
            if (ret != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XmlView's update failed with ret code = " + ret);
            }

            if (this.Visible)
            {
                IRefreshSupport oRefreshSupport = m_asObsXMLViewer as IRefreshSupport;
                if (oRefreshSupport != null)
                {
                    oRefreshSupport.RefreshNow();
                }
            }

            return ret;
        }

        public int SyncWithObserver()
        {
            return 1;
        }

        public void SetObserver(IObserver oObserver)
        {
            if (oObserver == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "parent subject passed is null");
                return;
            }

            m_oObsImpl = oObserver;
            // A null observer returns before this point, so m_oObsImpl and m_nCookie keep whatever
            // an earlier call stored.
            oObserver.Attach(this, ref m_nCookie);
        }
        #endregion

        #region Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllDataXmlView));
            this.m_asObsXMLViewer = new GalmeTia.XMLViewContainer();
            this.SuspendLayout();
            // 
            // m_asObsXMLViewer
            // 
            resources.ApplyResources(this.m_asObsXMLViewer, "m_asObsXMLViewer");
            this.m_asObsXMLViewer.Name = "m_asObsXMLViewer";
            // 
            // AllDataXmlView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_asObsXMLViewer);
            this.Name = "AllDataXmlView";
            this.Tag = "frm_all_data_xml_view";
            this.VisibleChanged += new EventHandler(this.VisibilityChanged);
            this.ResumeLayout(false);

        }
        #endregion

        private void VisibilityChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                IRefreshSupport oRefreshSupport = m_asObsXMLViewer as IRefreshSupport;
                if (oRefreshSupport != null)
                {
                    oRefreshSupport.RefreshNow();
                }
            }
        }
    }
}
