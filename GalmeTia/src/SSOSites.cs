using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using GalmeTia.MdiWindowSSOSite.ProfileListView;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Access profile Mdi window. Its list is the access profile list docked at the side of the
    /// main window; the window itself shows the selected profile in the profile view (state
    /// engine editor and overview). Like the other editor windows it stands between its list and
    /// the shared data and flags the changes it reports as access profile changes.
    /// </summary>
    public class SSOSites : FormWithCloseHandling, IMdiWindowBaseAndSubject, IObserver, IListControlSupport
    {
        private SEEditorAndOverviewContainer m_seProfileView;
        private DataListViewSSOSite m_oProfilesListView;

        /// <summary>
        /// The list attaches to this window through it.
        /// </summary>
        private ObserverImpl m_oObsImpl = new ObserverImpl();
        private IObserver m_oObserver = null;
        private int m_nCookie = -1;

        public SSOSites()
        {
            InitializeComponent();
            this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AccessProfiles");

            m_oProfilesListView = ProfileListViewContainer.GetInstance().InnerProfilesListView;
            m_oProfilesListView.SetObserver(this);
            m_oProfilesListView.SetSubjectForListItems(m_seProfileView);

            // A log link clicked or played in the real time logs selects, and lights up, its node in
            // the state engine graph; the end of a playback clears the lit nodes.
            StateEngineEditorControl sec = m_seProfileView.InnerStateEngineControl;
            m_oProfilesListView.StateSelectedEvent += new DataListViewSSOSite.OnStateSelectedEvent(sec.OnStateSelectedEvent);
            m_oProfilesListView.TriggerSelectedEvent += new DataListViewSSOSite.OnTriggerSelectedEvent(sec.OnTriggerSelectedEvent);
            m_oProfilesListView.ActionSelectedEvent += new DataListViewSSOSite.OnActionSelectedEvent(sec.OnActionSelectedEvent);
            m_oProfilesListView.StatePlayedEvent += new DataListViewSSOSite.StatePlayedHandler(sec.OnSatePlayedEvent);
            m_oProfilesListView.TriggerPlayedEvent += new DataListViewSSOSite.TriggerPlayedHandler(sec.OnTriggerPlayedEvent);
            RealTimeLogViewer.GetInstance().PlaybackTimer.Stop += new StopPlaybackHandler(sec.OnStop);
        }

        #region ISubject
        /// <summary>
        /// The profile list decides itself whether the change concerns it.
        /// </summary>
        public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            return m_oProfilesListView.Update(xn, lstModifiedDataHint);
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
        /// Pulls the edits of the shown profile into the data.
        /// </summary>
        public int SyncWithObserver()
        {
            return m_oProfilesListView.SyncWithObserver();
        }
        #endregion

        #region IMdiWindowBaseAndSubject
        public void WindowActivated()
        {
            // The docked profile list takes the keyboard, so the selection can be moved at once.
            m_oProfilesListView.Focus();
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
        /// Passes a change of the profile list on to the data, flagged as an access profile change.
        /// A change sent with -1 (a delete, a profile made by the wizard) goes to every view, the
        /// profile list included.
        /// </summary>
        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (m_oObserver == null)
            {
                Log.Write(Log.ll_low, "No observer set for the access profiles window");
                return 0;
            }

            List<DataUtils.ModifiedDataHints> lstHints = new List<DataUtils.ModifiedDataHints>();
            lstHints.Add(DataUtils.ModifiedDataHints.mdh_sso_site);
            DataUtils.Merge(ref lstHints, lstModifiedDataHint);

            int nCookieToSend = (nCookie == ObserverImpl.cnInvalidCookie) ? nCookie : m_nCookie;
            return m_oObserver.Notify(xn, bNodeRequiresMerge, nCookieToSend, lstHints);
        }
        #endregion

        #region IListControlSupport
        public void DeleteSelected()
        {
            m_oProfilesListView.DeleteSelected();
        }

        public void UploadSelectedToIMS()
        {
            m_oProfilesListView.UploadSelectedToIMS();
        }

        public void SaveSelectedToFile()
        {
            m_oProfilesListView.SaveSelectedToFile();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SSOSites));
            this.m_seProfileView = new GalmeTia.SEEditorAndOverviewContainer();
            this.SuspendLayout();
            // 
            // m_seProfileView
            // 
            resources.ApplyResources(this.m_seProfileView, "m_seProfileView");
            this.m_seProfileView.Name = "m_seProfileView";
            // 
            // SSOSites
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_seProfileView);
            this.Name = "SSOSites";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
