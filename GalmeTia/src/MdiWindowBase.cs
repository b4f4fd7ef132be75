using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Editor window of the main frame for one kind of data (applications, authentication
    /// services, ...): the list of the items on the left, the tab container editing the selected
    /// item on the right. The window stands between the list and the shared data: it is a subject
    /// of the data (SetObserver) and the observer of its list, and it adds its own modified-data
    /// hint to every change the list reports.
    /// </summary>
    public abstract class MdiWindowBase : FormWithCloseHandling, IMdiWindowBaseAndSubject, IObserver, IListControlSupport
    {
        protected DataListViewBase m_oDataListView;
        protected UserControlWithObserverTabChild m_asObsTabContainer;
        private SplitContainer m_scWindow;

        /// <summary>
        /// The list attaches to this window through it.
        /// </summary>
        private ObserverImpl m_oObsImpl = new ObserverImpl();
        private IObserver m_oObserver = null;
        private int m_nCookie = -1;

        /// <summary>
        /// The derived window picks its list and tab container in InitControls; the list's selected
        /// item is shown in the tab container.
        /// </summary>
        protected MdiWindowBase()
        {
            InitControls(out m_oDataListView, out m_asObsTabContainer);
            InitializeComponent();

            m_oDataListView.SetObserver(this);
            m_oDataListView.SetSubjectForListItems(m_asObsTabContainer);
        }

        #region Virtual Constructors
        /// <summary>
        /// The kinds of data this window changes, sent with each change it reports.
        /// </summary>
        public abstract void GetModifiedDataHint(out List<DataUtils.ModifiedDataHints> arlHint);

        /// <summary>
        /// Creates the list view and the tab container of the window.
        /// </summary>
        public abstract void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc);

        /// <summary>
        /// The kinds of data whose change refreshes this window's list; by default the kinds it
        /// changes itself.
        /// </summary>
        public virtual List<DataUtils.ModifiedDataHints> GetInterestingData()
        {
            List<DataUtils.ModifiedDataHints> arlHints;
            GetModifiedDataHint(out arlHints);
            return arlHints;
        }
        #endregion

        public DataListViewBase DataListView
        {
            get { return m_oDataListView; }
        }

        #region ISubject
        /// <summary>
        /// Reloads the list from the data, unless hints are given and none of them is of interest
        /// to this window.
        /// </summary>
        public virtual int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (lstModifiedDataHint != null)
            {
                bool bInteresting = false;
                foreach (DataUtils.ModifiedDataHints mdh in GetInterestingData())
                {
                    if (lstModifiedDataHint.Contains(mdh))
                    {
                        bInteresting = true;
                        break;
                    }
                }

                if (!bInteresting)
                    return 1;
            }

            return m_oDataListView.Update(xn, lstModifiedDataHint);
        }

        public void SetObserver(IObserver oObserver)
        {
            if (oObserver == null)
            {
                Log.Write(Log.ll_low, "Passed observer is null");
                return;
            }

            m_oObserver = oObserver;
            m_oObserver.Attach(this, ref m_nCookie);
        }

        /// <summary>
        /// Pulls the edits of the shown item into the data.
        /// </summary>
        public int SyncWithObserver()
        {
            return m_oDataListView.SyncWithObserver();
        }
        #endregion

        #region IMdiWindowBaseAndSubject
        public void WindowActivated()
        {
            // The list takes the keyboard, so the selection can be moved at once.
            m_oDataListView.Focus();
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
        /// Passes a change of the list on to the data with this window's hints added. A change
        /// sent with -1 (a delete) goes to every view, this window's list included; any other
        /// change comes from this window, which is not sent it back.
        /// </summary>
        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (m_oObserver == null)
            {
                Log.Write(Log.ll_low, "No observer set for " + ToString());
                return 0;
            }

            List<DataUtils.ModifiedDataHints> lstHints;
            GetModifiedDataHint(out lstHints);
            DataUtils.Merge(ref lstHints, lstModifiedDataHint);

            int nCookieToSend = (nCookie == ObserverImpl.cnInvalidCookie) ? nCookie : m_nCookie;
            return m_oObserver.Notify(xn, bNodeRequiresMerge, nCookieToSend, lstHints);
        }
        #endregion

        #region IListControlSupport
        public void DeleteSelected()
        {
            m_oDataListView.DeleteSelected();
        }

        public void UploadSelectedToIMS()
        {
            m_oDataListView.UploadSelectedToIMS();
        }

        public void SaveSelectedToFile()
        {
            m_oDataListView.SaveSelectedToFile();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MdiWindowBase));
            this.m_scWindow = new System.Windows.Forms.SplitContainer();
            this.m_scWindow.Panel1.SuspendLayout();
            this.m_scWindow.Panel2.SuspendLayout();
            this.m_scWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_scWindow
            // 
            resources.ApplyResources(this.m_scWindow, "m_scWindow");
            this.m_scWindow.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.m_scWindow.Name = "m_scWindow";
            this.m_scWindow.SplitterDistance = 220;
            // 
            // m_scWindow.Panel1
            // 
            this.m_scWindow.Panel1.Controls.Add(this.m_oDataListView);
            // 
            // m_scWindow.Panel2
            // 
            this.m_scWindow.Panel2.Controls.Add(this.m_asObsTabContainer);
            // 
            // m_oDataListView
            // 
            resources.ApplyResources(this.m_oDataListView, "m_oDataListView");
            this.m_oDataListView.Name = "m_oDataListView";
            // 
            // m_asObsTabContainer
            // 
            resources.ApplyResources(this.m_asObsTabContainer, "m_asObsTabContainer");
            this.m_asObsTabContainer.Name = "m_asObsTabContainer";
            // 
            // MdiWindowBase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_scWindow);
            this.Name = "MdiWindowBase";
            this.m_scWindow.Panel1.ResumeLayout(false);
            this.m_scWindow.Panel2.ResumeLayout(false);
            this.m_scWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
