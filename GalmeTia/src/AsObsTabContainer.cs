using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Tab container that edits one item: the form editor (tab 0, put in by the derived container),
    /// the XML editor (tab 1) and the XML viewer (tab 2). It is the subject of the item's list
    /// entry and the observer of its tabs: the item is handed to every tab, and a change made in a
    /// tab is passed on to the item.
    /// </summary>
    public class AsObsTabContainer : UserControlWithObserverTabChild, IObserver
    {
        protected TabControl m_tabControl;
        protected TabPage m_tpFormEditor;
        protected TabPage m_tpXMLEditor;
        protected TabPage m_tpXMLViewer;
        protected AsObsXMLEditor m_asObsXMLEditor;
        protected XMLViewContainer m_asObsXMLViewer;

        /// <summary>
        /// The content of each tab, keyed by the tab's index.
        /// </summary>
        protected Dictionary<int, ISubject> m_dTabContents = new Dictionary<int, ISubject>();

        /// <summary>
        /// The tabs attach to the container through it.
        /// </summary>
        private ObserverImpl m_oObsImpl = new ObserverImpl();

        public AsObsTabContainer()
        {
            InitializeComponent();

            m_dTabContents[1] = m_asObsXMLEditor;
            m_dTabContents[2] = m_asObsXMLViewer;
            m_asObsXMLEditor.SetObserver(this);
            m_asObsXMLViewer.SetObserver(this);
        }

        #region Virtual functions
        /// <summary>
        /// The signatures of the items that are shown read only in the XML editor.
        /// </summary>
        public virtual void GetReadOnlyViewSig(out ArrayList arlOut)
        {
            arlOut = new ArrayList();
        }

        /// <summary>
        /// The tabs whose content is drawn only while the tab is shown (the XML viewer).
        /// </summary>
        public virtual void GetTabNumsWithDelayedRefresh(out ArrayList arTabs)
        {
            arTabs = new ArrayList();
            arTabs.Add(2);
        }

        public virtual void SwitchToFormEditor()
        {
            m_tabControl.SelectedTab = m_tpFormEditor;
        }
        #endregion

        #region ISubject
        /// <summary>
        /// Hands the item to every tab; a tab with delayed refresh is drawn only if it is shown.
        /// </summary>
        public override int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            m_xnCurrent = xn;

            ArrayList arlReadOnly;
            GetReadOnlyViewSig(out arlReadOnly);
            m_asObsXMLEditor.SetReadOnly(xn != null && arlReadOnly.Contains(DataUtils.GetSignature(xn)));

            ArrayList arTabs;
            GetTabNumsWithDelayedRefresh(out arTabs);

            foreach (KeyValuePair<int, ISubject> kvTab in m_dTabContents)
            {
                if (kvTab.Value == null)
                    continue;

                int nRet = kvTab.Value.Update(xn, lstModifiedDataHint);
                if (nRet != 1)
                    Log.Write(Log.ll_medium, "Update of tab " + kvTab.Key + " returned " + nRet);

                if (arTabs.Contains(kvTab.Key) && m_tabControl.SelectedIndex == kvTab.Key)
                {
                    IRefreshSupport oRefresh = kvTab.Value as IRefreshSupport;
                    if (oRefresh != null)
                        oRefresh.RefreshNow();
                }
            }

            return 1;
        }

        /// <summary>
        /// Pulls the edits of the shown tab into the item.
        /// </summary>
        public override int SyncWithObserver()
        {
            ISubject oShown;
            if (!m_dTabContents.TryGetValue(m_tabControl.SelectedIndex, out oShown) || oShown == null)
                return 1;

            return oShown.SyncWithObserver();
        }
        #endregion

        #region IObserver
        public int Attach(ISubject oSub, ref int nCookie)
        {
            return m_oObsImpl.Attach(oSub, ref nCookie);
        }

        public int Detach(int nCookie)
        {
            return m_oObsImpl.Detach(nCookie);
        }

        /// <summary>
        /// A change made in a tab is passed on to the item as the container's own.
        /// </summary>
        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (m_oObserver == null)
            {
                Log.Write(Log.ll_low, "No item is shown, the change is dropped");
                return 0;
            }

            return m_oObserver.Notify(xn, bNodeRequiresMerge, m_nCookie, lstModifiedDataHint);
        }
        #endregion

        /// <summary>
        /// The edits of the tab being left are pulled into the item first; if that fails (the XML
        /// does not parse) the tab stays shown.
        /// </summary>
        private void OnDeselecting(object sender, TabControlCancelEventArgs e)
        {
            ISubject oLeft;
            if (m_dTabContents.TryGetValue(e.TabPageIndex, out oLeft) && oLeft != null)
            {
                if (oLeft.SyncWithObserver() != 1)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// The tabs are given the item as it now is, since the tab just left may have changed it.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            IRefreshSupport oItem = m_oObserver as IRefreshSupport;
            if (oItem != null)
                oItem.RefreshNow();
            else
                Update(m_xnCurrent, null);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsObsTabContainer));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tpFormEditor = new System.Windows.Forms.TabPage();
            this.m_tpXMLEditor = new System.Windows.Forms.TabPage();
            this.m_asObsXMLEditor = new GalmeTia.AsObsXMLEditor();
            this.m_tpXMLViewer = new System.Windows.Forms.TabPage();
            this.m_asObsXMLViewer = new GalmeTia.XMLViewContainer();
            this.m_tabControl.SuspendLayout();
            this.m_tpXMLEditor.SuspendLayout();
            this.m_tpXMLViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_tpFormEditor);
            this.m_tabControl.Controls.Add(this.m_tpXMLEditor);
            this.m_tabControl.Controls.Add(this.m_tpXMLViewer);
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OnDeselecting);
            this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_tpFormEditor
            // 
            resources.ApplyResources(this.m_tpFormEditor, "m_tpFormEditor");
            this.m_tpFormEditor.Name = "m_tpFormEditor";
            // 
            // m_tpXMLEditor
            // 
            this.m_tpXMLEditor.Controls.Add(this.m_asObsXMLEditor);
            resources.ApplyResources(this.m_tpXMLEditor, "m_tpXMLEditor");
            this.m_tpXMLEditor.Name = "m_tpXMLEditor";
            // 
            // m_asObsXMLEditor
            // 
            resources.ApplyResources(this.m_asObsXMLEditor, "m_asObsXMLEditor");
            this.m_asObsXMLEditor.Name = "m_asObsXMLEditor";
            // 
            // m_tpXMLViewer
            // 
            this.m_tpXMLViewer.Controls.Add(this.m_asObsXMLViewer);
            resources.ApplyResources(this.m_tpXMLViewer, "m_tpXMLViewer");
            this.m_tpXMLViewer.Name = "m_tpXMLViewer";
            // 
            // m_asObsXMLViewer
            // 
            resources.ApplyResources(this.m_asObsXMLViewer, "m_asObsXMLViewer");
            this.m_asObsXMLViewer.Name = "m_asObsXMLViewer";
            // 
            // AsObsTabContainer
            // 
            this.Controls.Add(this.m_tabControl);
            resources.ApplyResources(this, "$this");
            this.Name = "AsObsTabContainer";
            this.m_tabControl.ResumeLayout(false);
            this.m_tpXMLEditor.ResumeLayout(false);
            this.m_tpXMLViewer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
