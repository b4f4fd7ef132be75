using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using System.Xml;
using GalmeTia.MdiWindowSSOSite.TabContainer;
using LogUtils;


namespace GalmeTia
{
    /// <summary>
    /// This control forms part of the tab page for the editor of the ssosite
    /// </summary>
    public partial class SEEditorAndOverviewContainer : BidiControl, IObserver, ISubject
    {
        /// <summary>
        /// docking manager to hold the toolbar as well as the editor
        /// </summary>
        protected AsDockingManager m_dmSEEd;

        /// <summary>
        /// The properties associated with the child docked panel
        /// </summary>
        public string m_csProfileProperties;


        /// <summary>
        /// If the view is showing the state machine
        /// </summary>
        private bool m_bShowingStateMachine;

        /// <summary>
        /// If the view is showing the simple support
        /// </summary>
        private bool m_bShowingSimpleSupport;

        /// <summary>
        /// If we are showing the complex state support
        /// </summary>
        private bool m_bShowingStateSupport = true;

        #region Working with parents

        /// <summary>
        /// Implements the observer interface
        /// </summary>
        private ObserverImpl m_oObsImpl = new ObserverImpl();

        /// <summary>
        /// The cookie that we generate for the observer
        /// </summary>
        private int m_nCookie;

        /// <summary>
        /// The observer
        /// </summary>
        private IObserver m_oObserver;

        #endregion // Working with Parents
       
        /// <summary>
        /// Builds the tab container. The simple and state-based support forms share the first tab
        /// page, and the state machine editor sits on the second tab page inside a docking manager.
        /// </summary>
        public SEEditorAndOverviewContainer()
        {            
            // -1 marks that no cookie has been assigned yet. SetObserver fills it in when it
            // attaches this control to the observer.
            m_nCookie = -1;

            // Initialize localizable strings
            m_csProfileProperties =  ASResourceProvider.GetInstance().GetString("AS_RES_Properties"); 

            // Initialize the component
            InitializeComponent();

            // Simple Support main form
            m_oSimpleSupportMainForm.Dock = DockStyle.Fill;
     
            // Both the overview holder panel and the state engine are
            // docked in the docking manager. 
            m_dmSEEd = new AsDockingManager(m_tcChild.TabPages[1], VisualStyle.IDE);

            // Set the state engine editor to fill the state machine tab page
            // and then add it to the docking manager.            
            m_oSEEWithToolbar.Dock = DockStyle.Fill;
            // The editor is the inner control, so the docked properties pane takes its space from
            // the editor's edge rather than covering it.
            m_dmSEEd.InnerControl = m_oSEEWithToolbar;

            // Initialize the programmatically docked panel. Note there is
            // only one window associated
            State dockside = ASConfig.InstalledLangIsRtl() ? State.DockLeft : State.DockRight;
            // The properties pane docks on the side away from the reading direction. That is the
            // left side for right-to-left languages and the right side otherwise. It starts 330
            // wide.
            m_dmSEEd.InitDockedPane(AsObsTabContainerSSOSiteContainer.GetInstance(), m_csProfileProperties, dockside, false, false, null, null, 330, 0);

            // Register for the events
            m_dmSEEd.ContextMenu += new DockingManager.ContextMenuHandler(m_dmSEEd_ContextMenu);
            // All three child views report to this container. Their changes come back through
            // Notify, which forwards them upward and then refreshes the views.
            m_oSEEWithToolbar.InnerStateEngineControl.SetObserver(this);
            m_oSimpleSupportMainForm.SetObserver(this);
            m_oStateSupportMainForm.SetObserver(this);            
        }

        /// <summary>
        /// Cancelling every time means the docking manager's context menu never appears on this
        /// panel.
        /// </summary>
        void m_dmSEEd_ContextMenu(ContentCollection cc, ContextMenuStrip cms, System.ComponentModel.CancelEventArgs cea)
        {
            // Do not display the contextmenu
            cea.Cancel = true;
        }

        #region Working with parent
        /// <summary>
        /// Attach the sub to the observer
        /// </summary>
        /// <param name="oSub">The sub to attach to the observer</param>
        /// <param name="nCookie">The cookie that we will finaly get</param>
        /// <returns>The appropriate action code</returns>
        public int Attach(ISubject oSub, ref int nCookie)
        {
            return m_oObsImpl.Attach(oSub, ref nCookie);
        }

        /// <summary>
        /// Detach the sub from the observer
        /// </summary>
        /// <param name="nCookie">The cookie that we need to detach</param>
        /// <returns></returns>
        public int Detach(int nCookie)
        {
            return m_oObsImpl.Detach(nCookie);
        }

        #endregion // Working with Parent


        /// <summary>
        /// The data changed. Conforms to the contract mentioned in 
        /// the State Engine
        /// </summary>
        /// <param name="xn">The changed data</param>
        /// <param name="lstModifiedDataHint">Hints about the modified data</param>
        /// <param name="bSendUpdateDown">If the state engine view has to be updated too</param>
        /// <returns>Action code</returns>
        public int UpdateOwnData(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint, bool bSendUpdateDown)
        {
                                    
             // Check whether we got a simple sso support
            if ( (xn != null) && (xn.SelectSingleNode("storage_template_id_value_pair/value/sso_support/simple_sso_support") != null) )
            {
                // Only one support form can be shown at a time. The state form is hidden before
                // the simple form is shown so that the two Fill-docked forms never overlap.
                m_oStateSupportMainForm.Hide();

                // We got a simple sso support. Show the simple support sso page
                m_oSimpleSupportMainForm.Dock = DockStyle.Fill;
                m_oSimpleSupportMainForm.Show();               
                m_oSimpleSupportMainForm.Update(xn, lstModifiedDataHint);

                // Tab index 1 is the state machine tab. The view flags record which view
                // SyncWithObserver should pull edits from.
                if (m_tcChild.SelectedIndex == 1)
                {
                    SetWorkingWithViewsState(false, true, true);
                }
                else if (m_tcChild.SelectedIndex == 0)
                {
                    SetWorkingWithViewsState(false, true, false);
                }

                // The state machine editor is refreshed only when the change came from outside it.
                // When it sent the change itself, a refresh would push its own data straight back
                // to it.
                if (bSendUpdateDown)
                {
                    m_oSEEWithToolbar.InnerStateEngineControl.Update(xn, lstModifiedDataHint);
                }
            }
            else if (xn != null)
            {
                // There is a node but no simple support, so the state-based form is used.
                m_oSimpleSupportMainForm.Hide();
                m_oStateSupportMainForm.Dock = DockStyle.Fill;
                m_oStateSupportMainForm.Show();
                m_oStateSupportMainForm.Update(xn, lstModifiedDataHint);

                if (m_tcChild.SelectedIndex == 1)
                {
                    SetWorkingWithViewsState(true, false, true);
                }
                else if (m_tcChild.SelectedIndex == 0)
                {
                    SetWorkingWithViewsState(true, false, false);
                }

                if (bSendUpdateDown)
                {
                    m_oSEEWithToolbar.InnerStateEngineControl.Update(xn, lstModifiedDataHint);
                }
            }
            else
            {
                // A null node means there is no profile, so both forms are hidden and every view
                // flag is cleared. After that, SyncWithObserver syncs nothing.
                m_oSimpleSupportMainForm.Hide();
                m_oStateSupportMainForm.Hide();
                SetWorkingWithViewsState(false, false, false);

                if (bSendUpdateDown)
                {
                    // Update will internally inspect for empty ssosite
                    m_oSEEWithToolbar.InnerStateEngineControl.Update(null, lstModifiedDataHint);
                }
            }

            // Always returns 1, so callers cannot tell success from an empty profile.
            return 1;
        }

        /// <summary>
        /// Parameters are taken in the order state support, simple support, state machine. Keep
        /// this order in mind when reading the call sites, because the field order differs.
        /// </summary>
        private void SetWorkingWithViewsState(bool bStateSupportShown, bool bSimpleSupportShown, bool bStateMachineShown)
        {
            m_bShowingStateSupport = bStateSupportShown;
            m_bShowingSimpleSupport = bSimpleSupportShown;
            m_bShowingStateMachine = bStateMachineShown;
        }

        /// <summary>
        /// Notify the data has changed            
        /// </summary>
        /// <param name="xn">The changed data</param>
        /// <param name="bNodeRequiresMerge">If the node requires a merge</param>
        /// <param name="nCookie">The cookie of the notifying subject</param>
        /// <param name="lstModifiedDataHint">Hints about the modified data</param>
        /// <returns>Appropriate action code</returns>
        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Notify the observer
            m_oObserver.Notify(xn, bNodeRequiresMerge, m_nCookie, lstModifiedDataHint);

            // Self manage 
            if ((nCookie == AppSubIds.TemplateMainForm) || (nCookie == AppSubIds.ObsTabContainerSSOSiteContainer))
            {
                // A change from the template main form or from the site container comes from
                // outside this panel, so the state machine view is also updated. A change from a
                // child view does not update the state machine.
                return UpdateOwnData(xn, lstModifiedDataHint, true);
            }
            else
            {
                return UpdateOwnData(xn, lstModifiedDataHint, false);
            }
        }

        /// <summary>
        /// Exposes the inner state engine control
        /// </summary>
        public StateEngineEditorControl InnerStateEngineControl
        {
            get
            {
                return m_oSEEWithToolbar.InnerStateEngineControl;
            }
        }

        /// <summary>
        /// Refreshes the various views based on the new data
        /// </summary>
        /// <param name="xn">Root xml node</param>
        /// <returns>Appropriate action code</returns>
        public int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Update always comes from outside, so every view is refreshed, including the state
            // machine.
            return UpdateOwnData(xn, lstModifiedDataHint, true);
        }

        /// <summary>
        /// Sets the observer for us
        /// </summary>
        /// <param name="oObserver"></param>
        public void SetObserver(IObserver oObserver)
        {           
            // This assumes a non-null observer. Notify later uses m_oObserver without checking it,
            // so SetObserver must be called before any child view sends a notification.
            m_oObserver = oObserver;

            // Hook ourselves up into the observer
            m_oObserver.Attach(this, ref m_nCookie);
        }

        /// <summary>
        /// Syncs with the observer
        /// </summary>
        public int SyncWithObserver()
        {
            // Sync the corresponding window

            if (m_bShowingStateMachine)
            {
                // Only the active view is synced. The state machine takes precedence because its
                // flag stays set while one of the forms is also flagged.
                m_oSEEWithToolbar.InnerStateEngineControl.SyncWithObserver();
            }
            else if (m_bShowingSimpleSupport)
            {
                m_oSimpleSupportMainForm.SyncWithObserver();
            }
            else if (m_bShowingStateSupport)
            {
                m_oStateSupportMainForm.SyncWithObserver();
            }


            return 1;
        }        

        /// <summary>
        /// Syncs the view being left when switching tabs
        /// </summary>        
        private void OnSelecting(object sender, TabControlCancelEventArgs e)
        {            
            // Selecting fires before the index changes, so SelectedIndex is still the tab being
            // left. Here that is index 1, so the user is leaving the state machine for the forms.
            // The active form is synced, and the state machine flag stays true.
            if (m_tcChild.SelectedIndex == 1)
            {
                // We need to update the other views here
                if (m_bShowingSimpleSupport)
                {                   
                    SetWorkingWithViewsState(false, true, true);
                    m_oSimpleSupportMainForm.SyncWithObserver();
                    return;
                }
                else if (m_bShowingStateSupport)
                {
                    SetWorkingWithViewsState(true, false, true);
                    m_oStateSupportMainForm.SyncWithObserver();
                    return;
                }
            }
            else if(m_tcChild.SelectedIndex == 0)
            {
                // Leaving the forms for the state machine tab. The editor pulls its data first,
                // and its flag is then cleared.
                if (m_oSEEWithToolbar.Visible == true)
                {
                    // We need to update our self
                    // We can skip updating the state order (which requires potential
                    // modification of data in the state engine). Because the change in
                    // state order affects just the drawing.

                    SetWorkingWithViewsState(m_bShowingStateSupport, m_bShowingSimpleSupport, false);
                    m_oSEEWithToolbar.InnerStateEngineControl.SyncWithObserver();
                }
            }
        }
    }
}
