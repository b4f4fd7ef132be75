/*
 * Hosts one editing pane at a time in the second panel of a split container, chosen by the
 * signature of the XML node being edited, with a help link in the first panel. Subclasses decide
 * which pane fits a signature through GetNewPaneForSignature. The editor registers itself as each
 * hosted pane's observer and forwards that pane's Notify calls to its own observer, while
 * SyncWithObserver passes down to the hosted pane. Clicking the help link shows a tooltip whose
 * text comes from an observer-extension pane or from the help provider.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using LogUtils;


namespace GalmeTia
{
    public class AsFormEditorBase : BasePaneWithSubjectAndXMLEditUI, IObserver
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private HelpProvider m_hlpProv = new HelpProvider();
        /// <summary>
        /// The pane currently in Panel2; replaced and disposed on each Update.
        /// </summary>
        protected BasePaneWithSubjectAndXMLEditUI m_ucCurrentShown;
        /// <summary>
        /// Last cookie handed out by Attach; starting at -1 makes the first cookie 0.
        /// </summary>
        protected int m_nCookieCounter = -1;
        private LinkLabel m_llHelp;
        // need to vend unique cookies
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public AsFormEditorBase()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            // The inherited m_nCookie starts at -1; Notify passes it to this editor's observer.
            m_nCookie = -1;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsFormEditorBase));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.m_llHelp = new System.Windows.Forms.LinkLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_llHelp);
            // 
            // m_llHelp
            // 
            resources.ApplyResources(this.m_llHelp, "m_llHelp");
            this.m_llHelp.Name = "m_llHelp";
            this.m_llHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llHelp_LinkClicked);
            // 
            // AsFormEditorBase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Name = "AsFormEditorBase";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The base returns null for every signature, so a plain AsFormEditorBase shows no pane and
        /// Update returns 0; subclasses override it.
        /// </summary>
        protected virtual BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            return null;
        }

        /// <summary>
        /// Loads appropriate BasePaneWithSubjectAndXMLEditUI based on node signature and
        /// calls Update on the edit UI.
        /// </summary>
        /// <param name="xn">Xml node on which to operate</param>
        /// <returns>OK/Error</returns>
        public override int Update(XmlNode xn,
            List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Observer-extension panes need their UI loaded from the node before being shown, and
            // their LoadUI also supplies fallback help text used further down.
            string sSignature = DataUtils.GetSignature(xn);
            BasePaneWithSubjectAndXMLEditUI bpSelected = GetNewPaneForSignature(sSignature);
            string shelpProvider = String.Empty;

            if (sSignature.Equals("action/obs_extension_action")) {
                ObserverExtensions.ObsExtensionActionPane o = bpSelected as ObserverExtensions.ObsExtensionActionPane;

                if (o != null)
                {
                    o.LoadUI(xn, out shelpProvider);
                    bpSelected.Name = "obs_extension_action";
                }
            } else if (sSignature.Equals("trigger/obs_extension_trigger")) {
                ObserverExtensions.ObsExtensionTriggerPane o = bpSelected as ObserverExtensions.ObsExtensionTriggerPane;
                if (o != null)
                {
                    o.LoadUI(xn, out shelpProvider);
                    bpSelected.Name = "obs_extension_trigger";
                }
            }

            // The previous pane is detached and disposed even when the new lookup found nothing,
            // so the panel never holds two panes.
            if (m_ucCurrentShown != null)
            {
                m_ucCurrentShown.Hide();
                splitContainer1.Panel2.Controls.Remove(m_ucCurrentShown);
                m_ucCurrentShown.Dispose();
            }
            // With no pane, the help link is blanked and 0 is returned.
            if (bpSelected == null)
            {
                m_llHelp.Tag = "";
                m_llHelp.Text = "";
                m_ucCurrentShown = null;
                Log.Write(Log.ll_medium, "No control found for signature = " + sSignature);
                return 0;
            }

            splitContainer1.Panel2.Controls.Add(bpSelected);
            // Makes this editor the pane's observer, so the pane's Notify calls arrive at Notify
            // below.
            bpSelected.SetObserver(this);
            bpSelected.AutoSize = true;
            // A pane taller or wider than the editor scrolls.
            bpSelected.AutoScroll = true;
            bpSelected.Dock = DockStyle.Fill;

            bpSelected.Show();
            bpSelected.PerformLayout();
            m_ucCurrentShown = bpSelected;

            // Loaded after it is placed and laid out; no modification hints are passed on.
            m_ucCurrentShown.Update(xn, null);
            m_llHelp.Tag = m_llHelp.Text = "";
            // A null node still returns 1 once a pane is shown, but with no help link.
            if(xn == null)
                return 1;

            if (xn.Name == "trigger" || xn.Name == "action")
            {
                // The first child element of a trigger or action node names its type; that
                // internal name is the Tag used for the help lookup.
                XmlNode xnType = xn.SelectSingleNode("child::*[1]");
                if (xnType != null)
                {
                    string sInternalName = xnType.Name;
                    m_llHelp.Tag = sInternalName;
                    m_llHelp.Text = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sInternalName);
                    // If no simple name exists, extension help text from LoadUI is shown instead,
                    // and the Tag becomes the pane itself so a click asks that pane for its help.
                    if (string.IsNullOrEmpty(m_llHelp.Text) && !String.IsNullOrEmpty(shelpProvider))
                    {
                        m_llHelp.Text = shelpProvider;
                        m_llHelp.Tag = bpSelected;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Syncs the currently shown pane with its observer
        /// </summary>
        /// <returns>OK/Error</returns>
        public override int SyncWithObserver()
        {
            // Returns 0 when no pane is shown or when the pane's own sync does not return exactly
            // 1.
            if (m_ucCurrentShown == null)
                return 0;

            int ret = m_ucCurrentShown.SyncWithObserver();
            if (ret != 1)
                return 0;

            return 1;
        }

        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            // Forwards to this editor's observer using the editor's own m_nCookie; the incoming
            // cookie and hints are not passed on.
            return m_oObserver.Notify(xn, bNodeRequiresMerge, m_nCookie, null);
        }

        /// <summary>
        /// vends a unique cookie to use to call notify on the observer
        /// </summary>
        /// <param name="xnoIn">ignore</param>
        /// <param name="nCookie">cookie to use while calling Notify()</param>
        /// <returns>zero</returns>
        public int Attach(ISubject xnoIn, ref int nCookie)
        {
            // Pre-increment gives 0, 1, 2 and so on for successive calls; the subject argument is
            // not used.
            ++m_nCookieCounter;
            nCookie = m_nCookieCounter;
            return 0;
        }

        /// <summary>
        /// Vestigial callback, should not need to use
        /// </summary>
        /// <param name="nCookie">ignore</param>
        /// <returns></returns>
        public int Detach(int nCookie)
        {
            // Does nothing and always returns 0; cookies are never released.
            return 0;
        }

        private void m_llHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sHelpText = "";
            // Tag holds an extension pane, an internal node name string, or "" when nothing is
            // selected; an empty name goes to the help provider lookup like any other string.
            if (m_llHelp.Tag is ObserverExtensions.ObsExtensionActionPane)
                sHelpText = ((ObserverExtensions.ObsExtensionActionPane)m_llHelp.Tag).GetHelpText();
            else if (m_llHelp.Tag is ObserverExtensions.ObsExtensionTriggerPane)
                sHelpText = ((ObserverExtensions.ObsExtensionTriggerPane)m_llHelp.Tag).GetHelpText();
            else
                ASHelpProvider.GetInstance().GetFormHelpItem(m_llHelp.Tag.ToString(), out sHelpText);

            // A new tooltip is created for each click, titled with the link text.
            AsToolTip tipHelp = new AsToolTip();
            tipHelp.Description = sHelpText;
            tipHelp.Title = this.m_llHelp.Text;
            tipHelp.Show();
        }
    }
}
