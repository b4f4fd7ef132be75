/*
 * Provides an editor pane for a site node in an XML document and, when the owning sso_site uses
 * simple_sso_support, an overview list of its screens grouped by task type. LoadFormEditor fills
 * the id and version boxes and the read-only authentication-service text, then calls
 * RefreshOverviewListBox. That method resolves the sso_site, finds its screens element and stores
 * both in fields that the button handlers read later. The overview list's Add, Edit and Delete
 * buttons arrive through one event. Delete removes screens from the XML directly, while Add and
 * Edit open the wizard, and every path ends by notifying the inherited observer.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using GalmeTia.TemplateSupport;
using GalmeTia.Wizard;
using LogUtils;

namespace GalmeTia
{
	public class SimpleSupportMainForm : BasePaneWithSubjectAndXMLEditUI
	{        	
        System.Windows.Forms.Label m_lblWizardType;
		System.Windows.Forms.Label m_lblAccessProfileId;
		System.Windows.Forms.TextBox textBox2;
		SESInfoOptions sesInfoOptions1;
		AdvancedOptionsSimpleSupportMainForm advancedOptionsSimpleSupportMainForm1;
		private GalmeTia.TemplateSupport.UCOvrVwListBox ucOvrVwListBox1;
		System.Windows.Forms.Label m_lblAuthServices;
		System.Windows.Forms.TextBox textBox1;
        private Comment comment1;
        private Label m_lblAccessProfileVersion;
        private TextBox textBoxVersion;
	    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Screens element of the current site, set by SetScreensNode; it is null when the site has
        /// no such element, and the button handlers check for that.
        /// </summary>
        XmlNode m_xnCurScreens;
        /// <summary>
        /// The sso_site the overview describes: either the shown node itself or the sso_site
        /// ancestor that SelectSingleNode finds for it.
        /// </summary>
        XmlNode m_xnCurSsoSite;
        /// <summary>
        /// Node last passed to ClearFormEditor or LoadFormEditor; the button event re-runs
        /// RefreshOverviewListBox with it so the list reflects the change.
        /// </summary>
        XmlNode m_xnCurShown;

        /// <summary>
        /// Maps an application type to the start of a screen element name;
        /// GetNodeNameFromTaskAndAppType joins it with the task suffix from htTaskTypeToNodeSuffix.
        /// </summary>
        public static Hashtable htAppTypeToNodePrefix;
        public static Hashtable htTaskTypeToNodeSuffix;

        /// <summary>
        /// Maps each application type to the label text shown for it.
        /// </summary>
        public static Hashtable m_htAppTypeToDisplayString;

		public SimpleSupportMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The tables are static and built once, before the first pane is made: the overview list
		/// box that InitializeComponent creates, and the wizard, read them.
		/// </summary>
		static SimpleSupportMainForm()
		{
            htAppTypeToNodePrefix = new Hashtable();
            htTaskTypeToNodeSuffix = new Hashtable();

            m_htAppTypeToDisplayString = new Hashtable();

            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_hllapi,
                "Mainframe application - HLLAPI");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_mainframe,
                "Mainframe application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_owner_drawn,
                "Owner drawn application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web,
                "Java applet application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_terminal,
                "Terminal application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown,
                "Not available");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_web,
                "Web application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_windows,
                "Windows application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_wnd,
                "Java application");
            m_htAppTypeToDisplayString.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_web,
                "Java applet");

            // Windows, web and unknown types get an empty prefix, so their screen names are the
            // bare suffix, for example "login_screen".
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_windows, 
                "");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_web,
                "");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_mainframe,
                "mf_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_terminal,
                "trm_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_owner_drawn,
                "od_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web,
                "od_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_hllapi,
                "hllapi_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_wnd,
                "java_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_web,
                "java_");
            htAppTypeToNodePrefix.Add(Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown,
                "");

            // Only these four task types have a suffix; any other task looks up null, and the name
            // then becomes just the prefix.
            htTaskTypeToNodeSuffix.Add(TemplateSupport.TaskType.logon, 
                "login_screen");
            htTaskTypeToNodeSuffix.Add(TemplateSupport.TaskType.logoff,
    			"logoff_screen");
            htTaskTypeToNodeSuffix.Add(TemplateSupport.TaskType.change_password,
                "change_pwd_screen");
            htTaskTypeToNodeSuffix.Add(TemplateSupport.TaskType.automation,
    			"automation_screen");
		}
		
		/// <summary>
		/// Returns 0 when the input is null or has no storage_template_id_value_pair child.
		/// Otherwise it passes "id" to DataUtils.CheckAndAppendElement and returns 1 whatever that
		/// call does.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				Log.Write(Log.ll_low, "Input xml node is null");
				return 0;
			}

            XmlNode xnStorageTmplNode = xnIn.SelectSingleNode("storage_template_id_value_pair");

            if (xnStorageTmplNode == null)
            {
                Log.Write(Log.ll_low, "Did not find the storage-template-node");
                return 0;
            }

            XmlNode xnNew;
            DataUtils.CheckAndAppendElement(xnStorageTmplNode, "id", out xnNew);

            return 1;
        }

		// this override clears all the controls on pane
		public override void ClearFormEditor(XmlNode xn)
		{ 
			// The read-only authentication text box is not cleared here; LoadFormEditor overwrites
			// it on every load.
			textBox2.Clear();
			textBoxVersion.Clear();
			m_xnCurShown = xn;

            // Replaces the designer's "." so the comment control works against site_info under the
            // storage template value of each node shown.
            comment1.XPathToParent = "storage_template_id_value_pair/value/site_info";

            ucOvrVwListBox1.ClearLists();
            
		}
		
		/// <summary>
		/// Always returns 1, even when the overview refresh returns 0 because the node has no
		/// simple-support site.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{   			
			LoadTextBoxWithXmlNode(textBox2, xnIn, "storage_template_id_value_pair/id");
            LoadTextBoxWithXmlNode(textBoxVersion, xnIn, "storage_template_id_value_pair/version");

		    LoadAuthServiceList(textBox1, xnIn);

			RefreshOverviewListBox(xnIn);

            m_xnCurShown = xnIn;

			return 1;
		}

		/// <summary>
		/// Fills the box with the display string DataUtils builds from the site's authentication
		/// ids and names.
		/// </summary>
		private void LoadAuthServiceList(TextBox txtBox, XmlNode xnSSOSite)
		{
			string strTextBox = DataUtils.GetAuthIdNameDisplayString(xnSSOSite);

			txtBox.Text = strTextBox;			
		}
		
		/// <summary>
		/// Writes only id and version back under storage_template_id_value_pair; screens change
		/// through the overview buttons and wizard, not through this save.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
            SaveTextBoxWithXmlNode(textBox2, xnIn,
                "storage_template_id_value_pair", "id", null);
 			SaveTextBoxWithXmlNode(textBoxVersion, xnIn, 
                "storage_template_id_value_pair", "version", null);
			return 1;
		}

        /// <summary>
        /// Returns 1 only when the list is shown for a simple-support site. An "sso_sites"
        /// signature, a node with no sso_site ancestor, or a site without simple_sso_support
        /// returns 0. The first and third cases also hide the list.
        /// </summary>
        private int RefreshOverviewListBox(XmlNode xn)
        {
            ucOvrVwListBox1.ClearLists();

            string strSig = DataUtils.GetSignature(xn);

            if (strSig.Equals("sso_sites"))
            {
                ucOvrVwListBox1.Visible = false;
                return 0;
            }

            // Edit buttons are enabled only when the shown node is the sso_site itself; for a node
            // below it, the list shows the ancestor's screens with the buttons disabled.
            if (strSig.Equals("sso_site"))
            {
                m_xnCurSsoSite = xn;
                SetEditLinks(true);
            }
            else
            {
                m_xnCurSsoSite = xn.SelectSingleNode("./ancestor::sso_site");
                SetEditLinks(false);
            }

            if (m_xnCurSsoSite == null)
            {
                Log.Write(Log.ll_low, "Could not find a parent sso_site node for the current node");
                return 0;
            }

            // Simple support means the site has value/sso_support/simple_sso_support under its
            // storage template pair.
            bool bSimple = (null != m_xnCurSsoSite.SelectSingleNode("./storage_template_id_value_pair/value/"
                + "sso_support" + "/"
                + "simple_sso_support"));

            if (!bSimple)
            {
                ucOvrVwListBox1.Visible = false;
                return 0;
            }

            ucOvrVwListBox1.Visible = true;

            SetScreensNode(m_xnCurSsoSite);
            // Repaints the pane once the list has been refilled with the new screens.
            this.Refresh();

            return 1;
        }

        /// <summary>
        /// Picks the first child of simple_sso_support whose local name is one of the nine screens
        /// element names; that element also decides the application type.
        /// </summary>
        private int SetScreensNode(XmlNode xnCurSsoSite)
        {
            m_xnCurScreens = xnCurSsoSite.SelectSingleNode(
            "./storage_template_id_value_pair/value/sso_support/simple_sso_support/child::*[local-name()=\"wnd_screens\" or local-name()=\"web_screens\" or local-name()=\"mf_screens\" or local-name()=\"trm_screens\" or local-name()=\"od_wnd_screens\" or local-name()=\"od_web_screens\" or local-name()=\"hllapi_screens\" or local-name()=\"java_wnd_screens\" or local-name()=\"java_web_screens\"]");

            // With no screens element the list stays cleared and m_xnCurScreens is null, which the
            // button handlers check.
            if (m_xnCurScreens == null)
            {
                return 0;
            }

            // The application type is passed in so the list can group the screens for that kind of
            // application.
            ucOvrVwListBox1.Refresh(m_xnCurScreens, 
                GetCurrentApplicationType());

            return 1;
        }

        private void SetEditLinks(bool enabled)
        {
            ucOvrVwListBox1.SetButtonState(enabled);
        }

        /// <summary>
        /// Derives the type from m_xnCurScreens, so it is meaningful only after SetScreensNode has
        /// found a screens element.
        /// </summary>
        private SsoSiteSimpleSupport.ApplicationType GetCurrentApplicationType()
        {
            return XmlLoadUtils.GetApplicationType(m_xnCurScreens);
        }

		/// <summary>
		/// The cast assumes the list box raises ButtonClicked with OverviewEventArgs; any other
		/// EventArgs type throws InvalidCastException here.
		/// </summary>
		private void ucOvrVwListBox1_ButtonClicked(object sender, EventArgs e)
		{
            ActionType at = ((OverviewEventArgs) e).ActType;
			
			switch(at)
			{
				case ActionType.delete:
					buttonDelete_Click(this, null);
					break;
				case ActionType.add:
					buttonAdd_Click(this, null);
					break;
				case ActionType.edit:
					buttonEdit_Click(this, null);
					break;
				default:
                    Log.Write(Log.ll_low, "invalid action type in overview pane");
					break;
			}
            // Runs right after the chosen handler returns, so the list is rebuilt from
            // m_xnCurShown after a deletion.
            RefreshOverviewListBox(m_xnCurShown);
		}

        private TaskType GetSelectedTask()
        {
            return ucOvrVwListBox1.SelectedTaskType;
        }

        /// <summary>
        /// For example, at_mainframe with logon gives "mf_" + "login_screen" = "mf_login_screen",
        /// and at_web with change_password gives "change_pwd_screen".
        /// </summary>
        public static string GetNodeNameFromTaskAndAppType(SsoSiteSimpleSupport.ApplicationType at,
            TaskType tt)
        {
            return (string)htAppTypeToNodePrefix[at]
                + (string)htTaskTypeToNodeSuffix[tt];
        }

        private XmlNodeList GetScreensForSelectedTask()
        {
            XmlNodeList xnl = null;
            if (m_xnCurScreens == null)
            {
                return xnl;
            }
            TaskType tt = GetSelectedTask();

            SsoSiteSimpleSupport.ApplicationType at = 
                GetCurrentApplicationType();

            string strNodeName = GetNodeNameFromTaskAndAppType(at, tt);

            xnl = m_xnCurScreens.SelectNodes("./child::*/child::*[local-name()=\"" + strNodeName
                + "\" or name()=\"" + strNodeName + "\"]");

            return xnl;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Clears the shared web-profile flag before deleting; Add and Edit set it only for
            // web_screens.
            UCElemFinder.m_bWebProfileStatus = false;

            XmlNodeList xnl = GetScreensForSelectedTask();

            if ((xnl == null) || (xnl.Count == 0))
            {
                Log.Write(Log.ll_low, "Could not find screens for deletion in the Overview pane");
                return;
            }

            foreach (XmlNode xn in xnl)
            {
                XmlNode xnParent = null;

                try
                {
                    xnParent = xn.ParentNode;

                    if (xnParent == null)
                    {
                        Log.Write(Log.ll_low, "Null parent-of-screen node");
                        continue;
                    }
                }
                catch (Exception)
                {
                    Log.Write(Log.ll_low, "Null parent-of-screen node");
                    continue;
                }

                if (xnParent != null)
                {
                    // Removes the whole intermediate element that holds the screen, not just the
                    // screen node; the XPath guarantees this parent is a direct child of
                    // m_xnCurScreens.
                    m_xnCurScreens.RemoveChild(xnParent);  // remove it from screens node
                }
            }
            // now notify the observers
            {
                // Only the sso_site hint is sent for a deletion, while the wizard-close path also
                // sends the authenticator hint.
                List<DataUtils.ModifiedDataHints>
                    list_of_hints = new List<DataUtils.ModifiedDataHints>();
                list_of_hints.Add(DataUtils.ModifiedDataHints.mdh_sso_site);

                try
                {
                    // m_oObserver and m_nCookie are inherited; a failing notification is logged
                    // and the deletion stays in the XML.
                    m_oObserver.Notify(m_xnCurSsoSite, true, m_nCookie, list_of_hints);
                }
                catch (Exception ex)
                {
                    Log.Write(Log.ll_low, ex.Message + "\n" + ex.StackTrace);
                }
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (m_xnCurScreens != null && m_xnCurScreens.Name.Equals("web_screens"))
            {
                UCElemFinder.m_bWebProfileStatus = true;
            }
            // Add passes no task type; Edit passes the task selected in the list, and both give
            // OnWizardClosed as the callback.
            FrmAccessStudio.ShowWizard(true, true, ActionType.add, m_xnCurSsoSite,
                new FrmAccessStudio.OnClosingOfWizard(OnWizardClosed));
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (m_xnCurScreens != null && m_xnCurScreens.Name.Equals("web_screens"))
            {
                UCElemFinder.m_bWebProfileStatus = true;
            }
            FrmAccessStudio.ShowWizard(true, true, ActionType.edit, 
                GetSelectedTask(), m_xnCurSsoSite,
                new FrmAccessStudio.OnClosingOfWizard(OnWizardClosed));
        }

        /// <summary>
        /// Sends both sso_site and authenticator hints, because the wizard can change either one.
        /// </summary>
        private void OnWizardClosed(object oSender)
        {
            // now notify the observers
            List<DataUtils.ModifiedDataHints>
                list_of_hints = new List<DataUtils.ModifiedDataHints>();
            list_of_hints.Add(DataUtils.ModifiedDataHints.mdh_sso_site);
            list_of_hints.Add(DataUtils.ModifiedDataHints.mdh_authenticator);

            try
            {
                // Resets the shared signature-dialog data inside the try block, before the
                // notification.
                UCElemFinder.m_strSigGenDlgCombData = null;
                m_oObserver.Notify(m_xnCurSsoSite, true, m_nCookie, list_of_hints);
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_low, "Screen could not be added: " + ex.Message + "\n" + ex.StackTrace);
            }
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleSupportMainForm));
            this.m_lblWizardType = new System.Windows.Forms.Label();
            this.m_lblAccessProfileId = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.sesInfoOptions1 = new GalmeTia.SESInfoOptions();
            this.advancedOptionsSimpleSupportMainForm1 = new GalmeTia.AdvancedOptionsSimpleSupportMainForm();
            this.ucOvrVwListBox1 = new GalmeTia.TemplateSupport.UCOvrVwListBox();
            this.m_lblAuthServices = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comment1 = new GalmeTia.Comment();
            this.m_lblAccessProfileVersion = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblWizardType
            // 
            resources.ApplyResources(this.m_lblWizardType, "m_lblWizardType");
            this.m_lblWizardType.Name = "m_lblWizardType";
            // 
            // m_lblAccessProfileId
            // 
            resources.ApplyResources(this.m_lblAccessProfileId, "m_lblAccessProfileId");
            this.m_lblAccessProfileId.Name = "m_lblAccessProfileId";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Tag = "ct_sso_site_id";
            // 
            // sesInfoOptions1
            // 
            this.sesInfoOptions1.BackColor = System.Drawing.SystemColors.Control;
            this.sesInfoOptions1.ChildItemCount = 0;
            this.sesInfoOptions1.CurrentNode = null;
            this.sesInfoOptions1.FlipForBidi = true;
            this.sesInfoOptions1.HasBeenFlipped = false;
            resources.ApplyResources(this.sesInfoOptions1, "sesInfoOptions1");
            this.sesInfoOptions1.Name = "sesInfoOptions1";
            this.sesInfoOptions1.Tag = "pn_sso_site";
            // 
            // advancedOptionsSimpleSupportMainForm1
            // 
            this.advancedOptionsSimpleSupportMainForm1.BackColor = System.Drawing.SystemColors.Control;
            this.advancedOptionsSimpleSupportMainForm1.ChildItemCount = 0;
            this.advancedOptionsSimpleSupportMainForm1.CurrentNode = null;
            this.advancedOptionsSimpleSupportMainForm1.FlipForBidi = true;
            this.advancedOptionsSimpleSupportMainForm1.HasBeenFlipped = false;
            resources.ApplyResources(this.advancedOptionsSimpleSupportMainForm1, "advancedOptionsSimpleSupportMainForm1");
            this.advancedOptionsSimpleSupportMainForm1.Name = "advancedOptionsSimpleSupportMainForm1";
            this.advancedOptionsSimpleSupportMainForm1.Tag = "pn_sso_site";
            this.advancedOptionsSimpleSupportMainForm1.TopLineLocation = 150;
            // 
            // ucOvrVwListBox1
            // 
            this.ucOvrVwListBox1.FlipForBidi = true;
            this.ucOvrVwListBox1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucOvrVwListBox1, "ucOvrVwListBox1");
            this.ucOvrVwListBox1.Name = "ucOvrVwListBox1";
            this.ucOvrVwListBox1.ButtonClicked += new System.EventHandler(this.ucOvrVwListBox1_ButtonClicked);
            // 
            // m_lblAuthServices
            // 
            resources.ApplyResources(this.m_lblAuthServices, "m_lblAuthServices");
            this.m_lblAuthServices.Name = "m_lblAuthServices";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Tag = "ct_auth_services";
            // 
            // comment1
            // 
            this.comment1.BackColor = System.Drawing.SystemColors.Control;
            this.comment1.ChildItemCount = 0;
            this.comment1.CurrentNode = null;
            this.comment1.FlipForBidi = true;
            this.comment1.HasBeenFlipped = false;
            resources.ApplyResources(this.comment1, "comment1");
            this.comment1.Name = "comment1";
            this.comment1.Tag = "pn_sso_site";
            this.comment1.XPathToParent = ".";
            // 
            // m_lblAccessProfileVersion
            // 
            resources.ApplyResources(this.m_lblAccessProfileVersion, "m_lblAccessProfileVersion");
            this.m_lblAccessProfileVersion.Name = "m_lblAccessProfileVersion";
            // 
            // textBoxVersion
            // 
            resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.Tag = "ct_sso_site_version";
            // 
            // SimpleSupportMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textBoxVersion);
            this.Controls.Add(this.m_lblAccessProfileVersion);
            this.Controls.Add(this.comment1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.m_lblAuthServices);
            this.Controls.Add(this.ucOvrVwListBox1);
            this.Controls.Add(this.advancedOptionsSimpleSupportMainForm1);
            this.Controls.Add(this.sesInfoOptions1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.m_lblAccessProfileId);
            this.Controls.Add(this.m_lblWizardType);
            this.Name = "SimpleSupportMainForm";
            this.Tag = "pn_sso_site";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
