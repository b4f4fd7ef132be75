/*
 * An editing pane for an "od_login_screen" XML element: it loads the element into its controls,
 * writes the controls back into it, and can add missing child elements first. ClearFormEditor
 * fills defaults and a fixed starting list of injection items. LoadFormEditor and SaveFormEditor
 * map the controls to signature, auth_info, adt_id and od_injection_items. The two radio buttons
 * pick one of two auth modes, direct_auth or indirect_auth. Their CheckedChanged handler enables
 * the matching controls, and SaveFormEditor keeps only the node of the chosen mode.
 */
#region Using directives

using GalmeTia.Wizard;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace GalmeTia {
    public class UC_od_login_screen : BasePaneWithSubjectAndXMLEditUI {
        // Login screen static components
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Selects the indirect mode, where the authentication service is read from text shown in a
        /// control.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton4;
        /// <summary>
        /// Selects the direct mode, where a named authenticator from asDataComboBox1 is used.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelRegex;
        private System.Windows.Forms.TextBox textBox5;
        private AsDataComboBox asDataComboBox1;
        /// <summary>
        /// Account data template picker saved as adt_id; nothing is written when it returns
        /// BaseDropListComboBox.DefaultRetString.
        /// </summary>
        private AsADTComboBox m_asADTComboBox;
        private SingleSignatureControl singleSignatureControl1;
        private SingleSignatureControl singleSignatureControl4;
        private UCOdInjItemSelector ucOdInjItemSelector1;
        private GroupBox groupBox1;
        private Label label8;
        private GroupBox groupBox2;

        private System.ComponentModel.Container components;

        // Items to be added to the list selector everytime the pane is newly created
        private static System.Collections.ArrayList arlInitialItems;

        #region Constructor

        public UC_od_login_screen() {
            InitializeComponent();

            // Initialize combo boxes
            this.asDataComboBox1.SetSelectionXPath(".\authenticator");
        }

        /// <summary>
        /// Builds the shared starting list once per process: the aditi_ciuser ID, one tab, the
        /// aditi_cspwd ID, then one enter. ClearFormEditor copies it into each newly cleared pane.
        /// </summary>
        static UC_od_login_screen() {
            NameValueCollection nvc = new NameValueCollection();

            arlInitialItems = new System.Collections.ArrayList();
            arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_ciuser"));
            nvc.Add(AsLbiOdCtrlChar.PARAM1, "tab");
            nvc.Add(AsLbiOdCtrlChar.PARAM2, "1");
            arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar, nvc));
            arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_cspwd"));
            // The same collection is cleared and refilled for the enter item, so the second
            // control-char item gets PARAM1 "enter" and PARAM2 "1".
            nvc.Clear();
            nvc.Add(AsLbiOdCtrlChar.PARAM1, "enter");
            nvc.Add(AsLbiOdCtrlChar.PARAM2, "1");
            arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar, nvc));
        }

        #endregion

        #region Component designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent() {
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelRegex = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
            this.m_asADTComboBox = new GalmeTia.AsADTComboBox();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.singleSignatureControl4 = new GalmeTia.SingleSignatureControl();
            this.ucOdInjItemSelector1 = new GalmeTia.UCOdInjItemSelector();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AccessibleName = "next_state_id_label";
            this.label3.Location = new System.Drawing.Point(38, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 29);
            this.label3.TabIndex = 107;
            this.label3.Text = "* Signature of the logon window";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(6, 65);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(16, 16);
            this.radioButton4.TabIndex = 123;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.Check_Clicked);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(6, 19);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(16, 16);
            this.radioButton3.TabIndex = 120;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.Check_Clicked);
            // 
            // label4
            // 
            this.label4.AccessibleName = "control_signature_label";
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(23, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(377, 16);
            this.label4.TabIndex = 124;
            this.label4.Text = "Determine authentication service from the text displayed in a control";
            // 
            // label5
            // 
            this.label5.AccessibleName = "next_state_id_label";
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(23, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(181, 16);
            this.label5.TabIndex = 128;
            this.label5.Text = "Use this authentication service";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AccessibleName = "next_state_id_label";
            this.label9.Location = new System.Drawing.Point(27, 441);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(134, 27);
            this.label9.TabIndex = 129;
            this.label9.Text = "Default account data template";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelRegex
            // 
            this.labelRegex.AccessibleName = "next_state_id_label";
            this.labelRegex.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRegex.Location = new System.Drawing.Point(6, 132);
            this.labelRegex.Name = "labelRegex";
            this.labelRegex.Size = new System.Drawing.Size(136, 39);
            this.labelRegex.TabIndex = 132;
            this.labelRegex.Text = "Regular expression to extract the authentication service from the text";
            this.labelRegex.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // textBox5
            // 
            this.textBox5.AccessibleName = "next_state_id";
            this.textBox5.Location = new System.Drawing.Point(148, 150);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(284, 20);
            this.textBox5.TabIndex = 131;
            this.textBox5.Tag = "ct_auth_moniker_regex";
            // 
            // asDataComboBox1
            // 
            this.asDataComboBox1.DefaultItem = "";
            this.asDataComboBox1.Location = new System.Drawing.Point(148, 38);
            this.asDataComboBox1.Name = "asDataComboBox1";
            this.asDataComboBox1.SelectedIndex = -1;
            this.asDataComboBox1.SelectedItem = "";
            this.asDataComboBox1.Size = new System.Drawing.Size(284, 24);
            this.asDataComboBox1.TabIndex = 133;
            this.asDataComboBox1.Tag = "ct_authenticator_id";
            // 
            // m_asADTComboBox
            // 
            this.m_asADTComboBox.DefaultItem = "";
            this.m_asADTComboBox.Location = new System.Drawing.Point(167, 441);
            this.m_asADTComboBox.Name = "m_asADTComboBox";
            this.m_asADTComboBox.SelectedIndex = -1;
            this.m_asADTComboBox.SelectedItem = "";
            this.m_asADTComboBox.Size = new System.Drawing.Size(284, 21);
            this.m_asADTComboBox.TabIndex = 134;
            this.m_asADTComboBox.Tag = "ct_acc_data_template_id";
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.Location = new System.Drawing.Point(167, 8);
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Size = new System.Drawing.Size(312, 48);
            this.singleSignatureControl1.TabIndex = 136;
            this.singleSignatureControl1.Tag = "ct_login_screen_signature";
            // 
            // singleSignatureControl4
            // 
            this.singleSignatureControl4.Location = new System.Drawing.Point(148, 84);
            this.singleSignatureControl4.Name = "singleSignatureControl4";
            this.singleSignatureControl4.Signature = "";
            this.singleSignatureControl4.Size = new System.Drawing.Size(312, 48);
            this.singleSignatureControl4.TabIndex = 139;
            this.singleSignatureControl4.Tag = "ct_auth_moniker_signature";
            // 
            // ucOdInjItemSelector1
            // 
            this.ucOdInjItemSelector1.Location = new System.Drawing.Point(9, 53);
            this.ucOdInjItemSelector1.Name = "ucOdInjItemSelector1";
            this.ucOdInjItemSelector1.Size = new System.Drawing.Size(528, 185);
            this.ucOdInjItemSelector1.TabIndex = 140;
            this.ucOdInjItemSelector1.Tag = "ct_od_inj_item_selector";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.singleSignatureControl4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.asDataComboBox1);
            this.groupBox1.Controls.Add(this.radioButton4);
            this.groupBox1.Controls.Add(this.labelRegex);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.textBox5);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.groupBox1.Location = new System.Drawing.Point(19, 244);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 174);
            this.groupBox1.TabIndex = 141;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "* Options for authentication service";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label8.Location = new System.Drawing.Point(16, 422);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 16);
            this.label8.TabIndex = 142;
            this.label8.Text = "Advanced options - used infrequently";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Location = new System.Drawing.Point(214, 430);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 3);
            this.groupBox2.TabIndex = 143;
            this.groupBox2.TabStop = false;
            // 
            // UC_od_login_screen
            // 
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.singleSignatureControl1);
            this.Controls.Add(this.m_asADTComboBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucOdInjItemSelector1);
            this.Name = "UC_od_login_screen";
            this.Size = new System.Drawing.Size(540, 478);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
        #endregion

        /// <summary>
        /// Initializes UI components with default values
        /// takes a xmlnode as input to extract any values
        /// </summary>
        /// <param name="xn"></param>
        public override void ClearFormEditor(XmlNode xn) {
            // Clear combo boxes
            this.asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
            // Points the authenticator combo at every authenticator element under the all_data
            // root of the current shared document.
            this.asDataComboBox1.SetSelectionXPath("/all_data/authenticator");
            this.asDataComboBox1.RefreshView();
            // "adt_ciuser_cspwd" becomes the combo's default template before the refresh.
            m_asADTComboBox.DefaultItem = "adt_ciuser_cspwd";
            m_asADTComboBox.RefreshView();

            // Checking radioButton4 fires Check_Clicked, so the pane opens in indirect mode with
            // the regex and signature fields enabled.
            radioButton4.Checked = true;
            bool signatureRequired = false, regexRequired = true;
            // The two flags go into different argument positions of SetTypes for the two signature
            // controls, so the controls are set up differently.
            this.singleSignatureControl1.SetTypes(false, false, false, regexRequired, signatureRequired, false);
            this.singleSignatureControl4.SetTypes(false, false, signatureRequired, regexRequired, false, false);

            // Clear static components
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl4.Signature = "";
            this.textBox5.Text = "";

            // Set the initial items
            this.ucOdInjItemSelector1.Items.Clear();
            // Each shared starting item is added through Clone() rather than the stored instance
            // itself, so the static list is not placed in the selector.
            foreach (AsListBoxItem item in UC_od_login_screen.arlInitialItems) {
                ucOdInjItemSelector1.Items.Add(item.Clone());
            }
            ucOdInjItemSelector1.Refresh();
        }

        /// <summary>
        /// Writes data to an XML document on this view
        /// </summary>
        /// <param name="xnIn">Should contain the whole XML document, of which this view
        /// is a part</param>
        /// <returns>
        /// 1 - If the xmlnode input argument is valid
        /// 0 - If the XmlNode is not valid
        /// </returns>
        public override int SaveFormEditor(XmlNode xnIn) {
            // Returns 0 without changes when either the input or its od_login_screen child is
            // missing.
            if (xnIn == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null"); return 0; }
            XmlNode xnLoginScreen = xnIn.SelectSingleNode("od_login_screen");
            if (xnLoginScreen == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen xml node is null"); return 0; }
            XmlDocument doc = xnLoginScreen.OwnerDocument;

            SaveSignatureXmlNode(singleSignatureControl1, xnLoginScreen,
                ".", "signature", "");

            // auth_info is used without a null check, so it must already exist;
            // CheckAndNormalizeXml creates it.
            XmlNode xnAuthInfo = xnLoginScreen.SelectSingleNode("auth_info");
            XmlNode xnDirectAuth = xnAuthInfo.SelectSingleNode("direct_auth");
            XmlNode xnIndirectAuth = xnAuthInfo.SelectSingleNode("indirect_auth");
            // The two modes are exclusive: the chosen branch creates its node if needed and
            // removes the other one, so a saved document never holds both.
            if (radioButton3.Checked) {
                if (xnDirectAuth == null) {
                    xnDirectAuth = doc.CreateElement("direct_auth");
                    xnDirectAuth = xnAuthInfo.AppendChild(xnDirectAuth);
                }

                XmlNode xnDirectAuthId = xnDirectAuth.SelectSingleNode("auth_id");
                if (xnDirectAuthId == null) {
                    xnDirectAuthId = doc.CreateElement("auth_id");
                    xnDirectAuthId = xnDirectAuth.AppendChild(xnDirectAuthId);
                }
                // auth_id receives the combo's current selection, even if nothing has been chosen.
                xnDirectAuthId.InnerText = asDataComboBox1.SelectedItem;

                if (xnIndirectAuth != null) {
                    xnIndirectAuth.ParentNode.RemoveChild(xnIndirectAuth);
                }
            } else {
                if (xnIndirectAuth == null) {
                    xnIndirectAuth = doc.CreateElement("indirect_auth");
                    xnAuthInfo.AppendChild(xnIndirectAuth);
                }

                XmlNode xnAuthSignature = xnIndirectAuth.SelectSingleNode("auth_signature");
                if (xnAuthSignature == null) {
                    xnAuthSignature = doc.CreateElement("auth_signature");
                    xnAuthSignature = xnIndirectAuth.AppendChild(xnAuthSignature);
                }
                xnAuthSignature.InnerText = singleSignatureControl4.Signature;

                XmlNode xnRegex = xnIndirectAuth.SelectSingleNode("regex");
                // An empty regex text box removes any existing regex node instead of writing an
                // empty one.
                if (textBox5.Text.Length > 0) {
                    if (xnRegex == null) {
                        xnRegex = doc.CreateElement("regex");
                        xnRegex = xnIndirectAuth.AppendChild(xnRegex);
                    }
                    xnRegex.InnerText = textBox5.Text;
                }
                else if(xnRegex!=null) {
                    xnRegex.ParentNode.RemoveChild(xnRegex);
                }

                if (xnDirectAuth != null) {
                    xnDirectAuth.ParentNode.RemoveChild(xnDirectAuth);
                }
            }

            XmlNode xnAdtId = xnLoginScreen.SelectSingleNode("adt_id");
            // For example, if the combo returns DefaultRetString, any adt_id already present is
            // removed; any other selection is written into adt_id, which is created if missing.
            if (m_asADTComboBox.SelectedItem != BaseDropListComboBox.DefaultRetString) {
                if (xnAdtId == null) {
                    xnAdtId = doc.CreateElement("adt_id");
                    xnAdtId = xnLoginScreen.AppendChild(xnAdtId);
                }
                xnAdtId.InnerText = m_asADTComboBox.SelectedItem;
            }
            else if(xnAdtId!=null) {
                xnAdtId.ParentNode.RemoveChild(xnAdtId);
            }

            XmlNode xnInjItems = xnLoginScreen.SelectSingleNode("od_injection_items");
            // The injection item list is rebuilt from scratch, and its return value is ignored, so
            // a missing od_injection_items node still lets the save report 1.
            PopulateInjItemsNode(xnInjItems);

            return 1;
        }

        /// <summary>
        /// Populates an injection item node with injection item xmlnodes
        /// </summary>
        /// <param name="xnInjItems"></param>
        /// <returns></returns>
        private int PopulateInjItemsNode(XmlNode xnInjItems) {
            if (xnInjItems == null) { LogUtils.Log.Write(LogUtils.Log.ll_medium, "Input xml node is null"); return 0; }
            // RemoveAll clears every child and attribute, so the node ends up holding only the
            // selector's items in their list order.
            xnInjItems.RemoveAll();
            XmlDocument doc = xnInjItems.OwnerDocument as XmlDocument;
            // One fragment serves all items: each InnerXml assignment replaces its contents with
            // the next item's XML.
            XmlDocumentFragment xdf = doc.CreateDocumentFragment();
            ListBox.ObjectCollection items = this.ucOdInjItemSelector1.Items;
            foreach (AsListBoxItem item in items) {
                xdf.InnerXml = GalmeTia.Wizard.OdLoginScreen.GetXmlRepOfInjectionItem(item);
                // Only the first top-level node of each item's XML is appended, and appending
                // moves it out of the fragment into xnInjItems.
                if (xdf != null && xdf.FirstChild != null) {
                    xnInjItems.AppendChild(xdf.FirstChild);
                }
            }
            return 1;
        }

        /// <summary>
        /// Loads data into the UI from the known xml file
        /// </summary>
        /// <param name="xnIn"></param>
        /// <returns></returns>
        public override int LoadFormEditor(XmlNode xnIn) {
            if (xnIn == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null"); return 0; }
            XmlNode xnLoginScreen = xnIn.SelectSingleNode("./od_login_screen");
            if (xnLoginScreen == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen node is null"); return 0; }

            // Load signature
            singleSignatureControl1.Signature = xnLoginScreen.SelectSingleNode("signature").InnerText;


            // Load auth information
            XmlNode xnDirectAuthId = xnLoginScreen.SelectSingleNode("auth_info/direct_auth/auth_id");
            // If the XML has both direct and indirect nodes, the indirect check runs second and
            // wins. Setting Checked also runs AuthInfoHandler through the CheckedChanged events.
            if (xnDirectAuthId != null) {
                radioButton3.Checked = true;
                radioButton4.Checked = false;
                asDataComboBox1.SelectedItem = xnDirectAuthId.InnerText;
            }

            XmlNode xnMonikerSignature = xnLoginScreen.SelectSingleNode("auth_info/indirect_auth/auth_signature");
            if (xnMonikerSignature != null) {
                radioButton3.Checked = false;
                radioButton4.Checked = true;
                singleSignatureControl4.Signature = xnMonikerSignature.InnerText;
            }

            // The regex is loaded on its own, whatever the mode, and the text box is only assigned
            // when the node exists.
            XmlNode xnMonikerRegex = xnLoginScreen.SelectSingleNode("auth_info/indirect_auth/regex");
            if (xnMonikerRegex != null) {
                textBox5.Text = xnMonikerRegex.InnerText;
            }

            // Load account data template id
            if (xnLoginScreen.SelectSingleNode("adt_id") != null) {
                m_asADTComboBox.SelectedItem = xnLoginScreen.SelectSingleNode("adt_id").InnerText;
            }

            // Populate injection items from od_injection_items xml node
            XmlNode xnInjItems = xnLoginScreen.SelectSingleNode("od_injection_items");
            // xnInjItems goes straight to LoadInjItems, which uses it without a null check.
            LoadInjItems(xnInjItems);
            return 1;
        }

        /// <summary>
        /// Replaces the selector's items with one item per od_injection_item child; a node the
        /// factory rejects is skipped.
        /// </summary>
        private void LoadInjItems(XmlNode xnInjItems) {
            ListBox.ObjectCollection items = ucOdInjItemSelector1.Items;
            items.Clear();
            XmlNodeList xnl = xnInjItems.SelectNodes("od_injection_item");
            AsListBoxItem item;
            foreach (XmlNode xn in xnl) {
                if (AsLbiFactory.CreateListBoxItem(xn, out item)) {
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Direct mode enables only the authenticator combo; indirect mode enables the signature
        /// control, the regex box and its label instead.
        /// </summary>
        private void AuthInfoHandler() {
            singleSignatureControl4.Enabled = !radioButton3.Checked;
            textBox5.Enabled = !radioButton3.Checked;
            labelRegex.Enabled = !radioButton3.Checked;
            asDataComboBox1.Enabled = radioButton3.Checked;
        }

        /// <summary>
        /// Shared CheckedChanged handler for both radio buttons; it runs for the button being
        /// checked and for the one being cleared.
        /// </summary>
        private void Check_Clicked(object sender, EventArgs e) {
            AuthInfoHandler();
        }

        /// <summary>
        /// If the XmlNode does not have the necessary tags,
        /// adds them.
        /// All child nodes of this XmlNode that contain only an xpath of
        /// certain selection criterion are updated with valid xpaths as
        /// applicable given the new context.
        /// The xml argument node should be the entire xml group blob element node as shown in the
        /// getting started guide
        /// </summary>
        /// <param name="xnIn">Input XmlNode, which has xml_group_blob as root element</param>
        /// <returns>1 - If successful. 
        /// 0 - If xmlnode passed in is not a valid node, returns 0.</returns>
        public override int CheckAndNormalizeXml(XmlNode xnIn) {
            // Returns 0 if the input or its od_login_screen child is missing, or if
            // CheckAndAppendElement yields null for auth_info, direct_auth or od_injection_items.
            if (xnIn == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xmlnode is null"); return 0; }
            // First, check if the login_screen node exists
            XmlNode xnLoginScreen = xnIn.SelectSingleNode("./od_login_screen");
            if (xnLoginScreen == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the login_screen node"); return 0; }

            XmlNode xnSignature;
            // The result for signature is not checked, unlike the other required children.
            CheckAndAppendElement(ref xnLoginScreen, "signature", out xnSignature);

            // Next, look for the "auth_info" node
            XmlNode xnAuthInfo;
            CheckAndAppendElement(ref xnLoginScreen, "auth_info", out xnAuthInfo);
            if (xnAuthInfo == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the auth_info node"); return 0; }

            XmlNode xnDirectAuth;

            // auth_signature is ensured only when indirect_auth already exists; this method never
            // creates indirect_auth itself.
            XmlNode xnActiveAuthInfo = xnAuthInfo.SelectSingleNode("indirect_auth");
            if (xnActiveAuthInfo != null) {
                CheckAndAppendElement(ref xnActiveAuthInfo, "auth_signature", out xnSignature);
            }

            // If there is no direct_auth and indirect_auth node, make direct_auth show up by default
            if ((xnAuthInfo.SelectSingleNode("direct_auth") == null) && (xnAuthInfo.SelectSingleNode("indirect_auth") == null)) {
                // When neither mode node exists, direct_auth is added as the default. An existing
                // indirect_auth alone is left as the only mode.
                CheckAndAppendElement(ref xnAuthInfo, "direct_auth", out xnDirectAuth);
                if (xnDirectAuth == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the direct_auth node"); return 0; }
            }

            // Looked up again so that a direct_auth just created, or one already present, gets its
            // auth_id child; xnSignature is reused only as an out target.
            xnDirectAuth = xnAuthInfo.SelectSingleNode("direct_auth");
            if (xnDirectAuth != null) {
                CheckAndAppendElement(ref xnDirectAuth, "auth_id", out xnSignature);
            }

            XmlNode xnInjItems;
            // od_injection_items is ensured last, so SaveFormEditor and LoadFormEditor find a node
            // to work on after normalisation.
            CheckAndAppendElement(ref xnLoginScreen, "od_injection_items", out xnInjItems);
            if (xnInjItems == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the mf_injection_items node"); return 0; }

            return 1;
        }
    }
}
