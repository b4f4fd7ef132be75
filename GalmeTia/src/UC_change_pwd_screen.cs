/*
 * Edits a change_pwd_screen element through a form. ClearFormEditor resets every control and sets
 * signature types by whether the node sits under wnd_screens or web_screens; LoadFormEditor copies
 * XML values into the controls, and SaveFormEditor writes them back. The fetch check box decides
 * whether a refresh_login_info subtree is kept, and the two radio buttons decide whether its
 * auth_info holds direct_auth or indirect_auth. Three control lists drive enabling: unchecking
 * fetch disables all of them, while checking it enables the fetch list and lets SyncCheckState
 * enable the list for the selected radio button.
 */
namespace GalmeTia
{
	using System;
	using System.Drawing;
    using System.Xml;
    using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Editor pane for the change password screen.
	/// </summary>
	public class UC_change_pwd_screen : BasePaneWithSubjectAndXMLEditUI
	{
        #region Fields
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox5;
        private AsDataComboBox asDataComboBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox m_chkFetch;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Controls usable only while m_chkFetch is checked: both radio buttons, two labels and the
        /// account data template combo box, filled by the constructor.
        /// </summary>
        private System.Collections.ArrayList m_arlAllFetchCtrls;
        /// <summary>
        /// Controls for the direct authentication option, enabled only while fetch is checked and
        /// radioButton3 is selected; it holds just asDataComboBox1.
        /// </summary>
        private System.Collections.ArrayList m_arlDirectAuthCtrls;
        private SingleSignatureControl singleSignatureControl1;
        private SingleSignatureControl singleSignatureControl2;
        private SingleSignatureControl singleSignatureControl3;
        private SingleSignatureControl singleSignatureControl4;
        private AsADTComboBox asADTComboBox1;
        /// <summary>
        /// Kind of screen, derived from the parent element name by GetScreenType; st_web is also
        /// the value left when the parent is neither kind.
        /// </summary>
        private enum screen_type
        {
            st_web = 1, st_win = 2
        }
        private Label label1;
        private TextBox txtDelayBefInjection;
        private Label label11;
        private YesNoComboBox yesNoComboBox1;
        private Label label8;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label10;
        /// <summary>
        /// Controls for the indirect authentication option, the signature control and the regex
        /// text box, enabled only while fetch is checked and radioButton4 is selected.
        /// </summary>
        private ArrayList m_arlIndirectAuthCtrls;
        #endregion

        /// <summary>
        /// InitializeComponent has to run first, since the lists filled below store references to
        /// the controls it creates, and those fields are null before it runs.
        /// </summary>
        public UC_change_pwd_screen()
		{
            // The following call is required by the Windows Form Designer.
			InitializeComponent();

            // AllData treeview Selection path settings. 
            //    This needs to be in sync with CIF spec. 
            this.asDataComboBox1.SetSelectionXPath( ".\u0007uthenticator");
            
            /* List of fields that are dependent on 
             *    the "All fetch" checkbox. Will be disable if 
             *    the checkbox is unchecked. */
            this.m_arlAllFetchCtrls = new ArrayList();

            /* List of fields that are dependent on 
             *    the "requires auth service" i.e., 
             *    direct_auth and indirect_auth
             *    radio boxes */
            this.m_arlDirectAuthCtrls = new ArrayList();
            this.m_arlIndirectAuthCtrls = new ArrayList();

            /* Populate all list of items */
            m_arlAllFetchCtrls.Add( this.radioButton3);
            m_arlAllFetchCtrls.Add( this.radioButton4);
            m_arlAllFetchCtrls.Add( this.label2);
            m_arlAllFetchCtrls.Add( this.label9);
            m_arlAllFetchCtrls.Add( asADTComboBox1);
            // label10 is left out of every list, so the enabling logic never touches it.
            m_arlDirectAuthCtrls.Add( this.asDataComboBox1);
            m_arlIndirectAuthCtrls.Add( this.singleSignatureControl4);
            m_arlIndirectAuthCtrls.Add( this.textBox5);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from a finalizer, while
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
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
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
            this.m_chkFetch = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.singleSignatureControl2 = new GalmeTia.SingleSignatureControl();
            this.singleSignatureControl3 = new GalmeTia.SingleSignatureControl();
            this.singleSignatureControl4 = new GalmeTia.SingleSignatureControl();
            this.asADTComboBox1 = new GalmeTia.AsADTComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDelayBefInjection = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AccessibleName = "next_state_id_label";
            this.label7.Location = new System.Drawing.Point(37, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 45);
            this.label7.TabIndex = 113;
            this.label7.Text = "Signature of the cancel control (e.g. Cancel button)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // label6
            // 
            this.label6.AccessibleName = "next_state_id_label";
            this.label6.Location = new System.Drawing.Point(22, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 48);
            this.label6.TabIndex = 110;
            this.label6.Text = "* Signature of the confirmation control (e.g. OK or Submit button)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // label3
            // 
            this.label3.AccessibleName = "next_state_id_label";
            this.label3.Location = new System.Drawing.Point(37, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 47);
            this.label3.TabIndex = 107;
            this.label3.Text = "* Signature of the password change window";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // radioButton4
            // 
            this.radioButton4.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioButton4.Enabled = false;
            this.radioButton4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton4.Location = new System.Drawing.Point(6, 62);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(371, 20);
            this.radioButton4.TabIndex = 123;
            this.radioButton4.Text = "Determine authentication service from the text displayed in a control";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.Check_Clicked);
            // 
            // radioButton3
            // 
            this.radioButton3.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioButton3.Checked = true;
            this.radioButton3.Enabled = false;
            this.radioButton3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton3.Location = new System.Drawing.Point(6, 19);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(190, 16);
            this.radioButton3.TabIndex = 120;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Use this authentication service";
            this.radioButton3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.Check_Clicked);
            // 
            // label9
            // 
            this.label9.AccessibleName = "next_state_id_label";
            this.label9.Location = new System.Drawing.Point(3, 188);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 27);
            this.label9.TabIndex = 129;
            this.label9.Text = "Default account data template";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // label2
            // 
            this.label2.AccessibleName = "next_state_id_label";
            this.label2.Enabled = false;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(4, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 39);
            this.label2.TabIndex = 132;
            this.label2.Text = "Regular expression to extract the authentication service from the text";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // textBox5
            // 
            this.textBox5.AccessibleName = "next_state_id";
            this.textBox5.Enabled = false;
            this.textBox5.Location = new System.Drawing.Point(145, 142);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(283, 20);
            this.textBox5.TabIndex = 131;
            this.textBox5.Tag = "ct_auth_moniker_regex";
            // 
            // asDataComboBox1
            // 
            this.asDataComboBox1.DefaultItem = "";
            this.asDataComboBox1.Enabled = false;
            this.asDataComboBox1.Location = new System.Drawing.Point(145, 41);
            this.asDataComboBox1.Name = "asDataComboBox1";
            this.asDataComboBox1.SelectedIndex = -1;
            this.asDataComboBox1.SelectedItem = "";
            this.asDataComboBox1.Size = new System.Drawing.Size(283, 24);
            this.asDataComboBox1.TabIndex = 133;
            this.asDataComboBox1.Tag = "ct_auth_id";
            // 
            // m_chkFetch
            // 
            this.m_chkFetch.Location = new System.Drawing.Point(153, 166);
            this.m_chkFetch.Name = "m_chkFetch";
            this.m_chkFetch.Size = new System.Drawing.Size(256, 16);
            this.m_chkFetch.TabIndex = 134;
            this.m_chkFetch.Tag = "ct_fetch_from_wallet";
            this.m_chkFetch.Text = "Fetch credentials from wallet before injection";
            this.m_chkFetch.CheckedChanged += new System.EventHandler(this.m_chkFetch_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(25, 158);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 2);
            this.groupBox1.TabIndex = 135;
            this.groupBox1.TabStop = false;
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.Location = new System.Drawing.Point(153, 4);
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Size = new System.Drawing.Size(308, 48);
            this.singleSignatureControl1.TabIndex = 136;
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // singleSignatureControl2
            // 
            this.singleSignatureControl2.Location = new System.Drawing.Point(153, 54);
            this.singleSignatureControl2.Name = "singleSignatureControl2";
            this.singleSignatureControl2.Signature = "";
            this.singleSignatureControl2.Size = new System.Drawing.Size(308, 48);
            this.singleSignatureControl2.TabIndex = 137;
            this.singleSignatureControl2.Tag = "ct_confirmation_signature";
            // 
            // singleSignatureControl3
            // 
            this.singleSignatureControl3.Location = new System.Drawing.Point(153, 104);
            this.singleSignatureControl3.Name = "singleSignatureControl3";
            this.singleSignatureControl3.Signature = "";
            this.singleSignatureControl3.Size = new System.Drawing.Size(308, 48);
            this.singleSignatureControl3.TabIndex = 138;
            this.singleSignatureControl3.Tag = "ct_cancel_signature";
            // 
            // singleSignatureControl4
            // 
            this.singleSignatureControl4.Location = new System.Drawing.Point(145, 88);
            this.singleSignatureControl4.Name = "singleSignatureControl4";
            this.singleSignatureControl4.Signature = "";
            this.singleSignatureControl4.Size = new System.Drawing.Size(310, 48);
            this.singleSignatureControl4.TabIndex = 139;
            this.singleSignatureControl4.Tag = "ct_auth_moniker_signature";
            // 
            // asADTComboBox1
            // 
            this.asADTComboBox1.DefaultItem = "";
            this.asADTComboBox1.Location = new System.Drawing.Point(153, 188);
            this.asADTComboBox1.Name = "asADTComboBox1";
            this.asADTComboBox1.SelectedIndex = -1;
            this.asADTComboBox1.SelectedItem = "";
            this.asADTComboBox1.Size = new System.Drawing.Size(283, 24);
            this.asADTComboBox1.TabIndex = 141;
            this.asADTComboBox1.Tag = "ct_acc_data_template_id";
            // 
            // label1
            // 
            this.label1.AccessibleName = "next_state_id_label";
            this.label1.Location = new System.Drawing.Point(31, 414);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 33);
            this.label1.TabIndex = 143;
            this.label1.Text = "Delay before injection (in secs; default 0)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtDelayBefInjection
            // 
            this.txtDelayBefInjection.AccessibleName = "next_state_id";
            this.txtDelayBefInjection.Location = new System.Drawing.Point(153, 421);
            this.txtDelayBefInjection.Name = "txtDelayBefInjection";
            this.txtDelayBefInjection.Size = new System.Drawing.Size(283, 20);
            this.txtDelayBefInjection.TabIndex = 142;
            this.txtDelayBefInjection.Tag = "ct_delay_before_injection";
            // 
            // label11
            // 
            this.label11.AccessibleName = "next_state_id_label";
            this.label11.Location = new System.Drawing.Point(12, 454);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(134, 14);
            this.label11.TabIndex = 146;
            this.label11.Text = "Use button click trigger";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "";
            this.yesNoComboBox1.Location = new System.Drawing.Point(153, 447);
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedIndex = -1;
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Size = new System.Drawing.Size(283, 21);
            this.yesNoComboBox1.TabIndex = 145;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label8.Location = new System.Drawing.Point(10, 398);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(192, 16);
            this.label8.TabIndex = 147;
            this.label8.Text = "Advanced options - used infrequently";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Location = new System.Drawing.Point(194, 406);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 3);
            this.groupBox2.TabIndex = 148;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.singleSignatureControl4);
            this.groupBox3.Controls.Add(this.textBox5);
            this.groupBox3.Controls.Add(this.radioButton4);
            this.groupBox3.Controls.Add(this.asDataComboBox1);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.groupBox3.Location = new System.Drawing.Point(6, 218);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 177);
            this.groupBox3.TabIndex = 149;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "auth_svc_group_box";
            this.groupBox3.Text = "* Options for authentication service";
            // 
            // label10
            // 
            this.label10.AccessibleName = "next_state_id_label";
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(57, 94);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 31);
            this.label10.TabIndex = 150;
            this.label10.Text = "Signature of the control";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // UC_change_pwd_screen
            // 
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.yesNoComboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDelayBefInjection);
            this.Controls.Add(this.asADTComboBox1);
            this.Controls.Add(this.singleSignatureControl3);
            this.Controls.Add(this.singleSignatureControl2);
            this.Controls.Add(this.singleSignatureControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_chkFetch);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox3);
            this.Name = "UC_change_pwd_screen";
            this.Size = new System.Drawing.Size(490, 478);
            this.Tag = "pn_change_pwd_screen";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            // The base check must pass first; any failure from it is reported as ret_fail rather
            // than passed through with its own code.
            int nRet = base.CheckAndNormalizeXml(xnIn);
            if (nRet != (int)ret_code.ret_ok)
            {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Base check and normalize xml failed with nRet="+nRet);
                return (int)ret_code.ret_fail;
            }

            // cmd_controls is made to exist under change_pwd_screen because SaveFormEditor writes
            // the confirm and cancel signatures beneath it; the element handed back in
            // xnController is not used here.
            XmlNode xnScreen = xnIn.SelectSingleNode("change_pwd_screen");
            XmlNode xnController;
            CheckAndAppendElement( ref xnScreen, "cmd_controls", out xnController);
            return (int)ret_code.ret_ok;
        }

        /// <summary>
        /// This methof clears the UI controls and 
        ///    readies it for editing.
        /// </summary>
        public override void ClearFormEditor( XmlNode xn)
        {
            // GetScreenType's return code is ignored: on any failure stCur stays st_web, so a node
            // whose parent is neither wnd_screens nor web_screens is configured as a web screen.
            screen_type stCur;
            GetScreenType( xn, out stCur);
            // The six flags differ only in the third to fifth positions; for a node under
            // wnd_screens each of the four controls gets (false,false,false,true,false,false),
            // while for a web screen control 1 gets (false,false,false,false,true,false) and
            // controls 2 to 4 get (false,false,true,false,false,false).
            this.singleSignatureControl1.SetTypes(
                false,
                false,
                false, (stCur == screen_type.st_win) ,
                !(stCur == screen_type.st_win),false);
            this.singleSignatureControl2.SetTypes(
                false,
                false,
                !(stCur == screen_type.st_win),
                (stCur == screen_type.st_win),
                false,
                false);
            this.singleSignatureControl3.SetTypes(
                false,
                false,
                !(stCur == screen_type.st_win),
                (stCur == screen_type.st_win),
                false,
                false);
            this.singleSignatureControl4.SetTypes(
                false,
                false,
                !(stCur == screen_type.st_win),
                (stCur == screen_type.st_win), 
                false,
                false);

            singleSignatureControl1.Signature = "";
            singleSignatureControl2.Signature = "";
            singleSignatureControl3.Signature = "";
            singleSignatureControl4.Signature = "";
            // The data document and XPath are set again on each clear, replacing the selection
            // path set in the constructor, and RefreshView follows so the list reflects them.
            this.asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
            this.asDataComboBox1.SetSelectionXPath("/all_data/authenticator");
            this.asDataComboBox1.RefreshView();

            /* area under advance config */
            textBox5.Text = "";
            txtDelayBefInjection.Text = "";
            // These defaults equal the last arguments LoadFormEditor passes for adt_id and
            // bn_click_trigger_supported, so a cleared form matches one loaded from XML without
            // those elements.
            this.asADTComboBox1.DefaultItem = "adt_ciuser_cspwd";
            this.asADTComboBox1.RefreshView();

            this.yesNoComboBox1.DefaultItem = "0";
            this.yesNoComboBox1.RefreshView();

            // radioButton3 is selected before fetch is unchecked: if radioButton4 had been
            // selected, the switch enables asDataComboBox1 through SyncCheckState, and the handler
            // call below then disables every list again.
            this.radioButton3.Checked = true;
            this.m_chkFetch.Checked = false;
            // The handler is called directly because setting Checked to the value it already has
            // raises no CheckedChanged, which would leave the enabled states from the previous
            // node; the handler never reads its sender or event arguments.
            this.m_chkFetch_CheckedChanged( null, null);
        }
            
        /// <summary>
        /// This method saves the XML node based on the UI editor
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
        {

            // The window signature goes directly under change_pwd_screen, while the confirm and
            // cancel signatures go under cmd_controls, which CheckAndNormalizeXml creates.
            this.SaveSignatureXmlNode( 
                this.singleSignatureControl1, 
                xnIn,
                ".\u002fchange_pwd_screen",
                "signature", null);

            this.SaveSignatureXmlNode( 
                this.singleSignatureControl2, 
                xnIn,
                ".\u002fchange_pwd_screen\u002fcmd_controls",
                "confirm_ctrl_sig", null);
            this.SaveSignatureXmlNode( 
                this.singleSignatureControl3, 
                xnIn,
                ".\u002fchange_pwd_screen\u002fcmd_controls",
                "cancel_ctrl_sig", "");

            this.SaveBaseDropListWithXmlElem( this.yesNoComboBox1, xnIn, ".\u002fchange_pwd_screen", "bn_click_trigger_supported");

            /* ok this is only the check box for the entire end node,
             *    so there is no need to save any of the member item unless...*/
            if( m_chkFetch.Checked == false )
            {
                /* Nothing to save in this case */
                XmlNode xnDel = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info");
                // Unchecking fetch drops the whole refresh_login_info subtree, its adt_id and
                // auth_info included, so none of the auth settings survive in the XML.
                if( xnDel != null)
                {
                    xnDel.ParentNode.RemoveChild( xnDel);
                }
            }
            else
            {
                XmlNode xn1 = xnIn.SelectSingleNode( "change_pwd_screen");
                XmlNode xnAuthInfo;
                XmlNode xnRefreshLoginInfo;
                // refresh_login_info and auth_info are reused when present and created otherwise;
                // adt_id is written beside auth_info, the place LoadFormEditor reads it from.
                this.CheckAndAppendElement( ref xn1, "refresh_login_info", out xnRefreshLoginInfo);
                this.CheckAndAppendElement( ref xnRefreshLoginInfo, "auth_info", out xnAuthInfo);
                this.SaveBaseDropListWithXmlElem( this.asADTComboBox1, xnRefreshLoginInfo, ".","adt_id");

                /* ok are we using a direct authentication service? */
                if( this.radioButton3.Checked)
                {
                    // Removing the other branch keeps at most one of direct_auth and indirect_auth
                    // under auth_info, which is how LoadFormEditor later decides which radio
                    // button to select.
                    XmlNode xnIndAuth = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002findirect_auth");
                    if( xnIndAuth != null)
                    {
                        xnIndAuth.ParentNode.RemoveChild( xnIndAuth);
                    }

                    XmlNode xnDirAuth;
                    this.CheckAndAppendElement( ref xnAuthInfo, "direct_auth", out xnDirAuth);
                    this.SaveBaseDropListWithXmlElem( this.asDataComboBox1, xnDirAuth, ".", "auth_id");
                }
                else
                {
                    // The same rule holds for the indirect case: any direct_auth left from an
                    // earlier save is removed before indirect_auth is filled with the signature
                    // and the regex.
                    XmlNode xnDirAuth = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002fdirect_auth");
                    if( xnDirAuth != null)
                    {
                        xnDirAuth.ParentNode.RemoveChild( xnDirAuth);
                    }
                    
                    XmlNode xnIndAuth;
                    this.CheckAndAppendElement( ref xnAuthInfo, "indirect_auth", out xnIndAuth);
                    this.SaveSignatureXmlNode( this.singleSignatureControl4, xnIndAuth, ".",
                        "auth_signature", null);
                    this.SaveTextBoxWithXmlNode( this.textBox5, xnIndAuth, ".", "regex", null);

                }
            }

            /* ok save the delay bef inject */
            XmlNode xn3 = xnIn.SelectSingleNode( "change_pwd_screen");
            // The injection delay is written whatever the fetch state is, as it is loaded.
            SaveTextBoxWithXmlNode( txtDelayBefInjection, xn3, ".", "delay_before_injection", "");

            return (int)ret_code.ret_ok;
        }

        /// <summary>
        /// This method readies the UI control for editting
        /// </summary>
        public override int LoadFormEditor(XmlNode xnIn)
        {
            // Every control is loaded whatever the fetch state, so values under refresh_login_info
            // reach their controls even when those controls end up disabled.
            this.LoadSignatureXmlNode( this.singleSignatureControl1,
                xnIn, ".\u002fchange_pwd_screen\u002fsignature");
            this.LoadSignatureXmlNode( this.singleSignatureControl2,
                xnIn, ".\u002fchange_pwd_screen\u002fcmd_controls\u002fconfirm_ctrl_sig");
            this.LoadSignatureXmlNode( this.singleSignatureControl3,
                xnIn, ".\u002fchange_pwd_screen\u002fcmd_controls\u002fcancel_ctrl_sig");
            this.LoadSignatureXmlNode( this.singleSignatureControl4,
                xnIn, ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002findirect_auth\u002fauth_signature");

            /* BN click trigger node loading */
            this.LoadBaseDropListWithXmlNode( this.yesNoComboBox1,
                xnIn, ".\u002fchange_pwd_screen\u002fbn_click_trigger_supported", "0");

            this.LoadBaseDropListWithXmlNode( this.asADTComboBox1,
                xnIn, ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fadt_id", "adt_ciuser_cspwd");

            this.LoadBaseDropListWithXmlNode( this.asDataComboBox1,
                xnIn, ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002fdirect_auth\u002fauth_id", null);

            this.LoadTextBoxWithXmlNode( this.textBox5,
                xnIn, ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002findirect_auth\u002fregex");

            // The check box is only ever set to true here, never cleared, so loading relies on
            // ClearFormEditor having unchecked it first; the change raises CheckedChanged, which
            // enables the fetch controls.
            XmlNode xnFetch = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info");
            if( xnFetch != null)
            {
                this.m_chkFetch.Checked = true;
            }
            XmlNode xnDirAuth = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002fdirect_auth");
            if( xnDirAuth != null)
            {
                this.radioButton3.Checked = true;
            }
            // Checked in this order, indirect_auth wins if both branches exist; if neither exists
            // the radio buttons keep their earlier state, which is radioButton3 after a clear.
            XmlNode xnIndAuth = xnIn.SelectSingleNode( ".\u002fchange_pwd_screen\u002frefresh_login_info\u002fauth_info\u002findirect_auth");
            if( xnIndAuth != null)
            {
                this.radioButton4.Checked = true;
            }

            /* loading the node for delay_before_injection */
            XmlNode xna = xnIn.SelectSingleNode( "change_pwd_screen");
            // The delay is read relative to change_pwd_screen, matching where SaveFormEditor
            // writes it.
            this.LoadTextBoxWithXmlNode( this.txtDelayBefInjection,
                xna, ".\u002fdelay_before_injection");

            return (int)ret_code.ret_ok;
        }

        /// <summary>
        /// Returns ret_ok only when the parent element is wnd_screens (st_win) or web_screens
        /// (st_web); a null node, a node without a parent, or any other parent name gives ret_fail
        /// with stCur left at st_web.
        /// </summary>
        private int GetScreenType( XmlNode xnIn, out screen_type stCur)
        {
            // stCur is set first because an out parameter must be assigned on every return path,
            // the failures included.
            stCur = screen_type.st_web;
            if( xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return (int)ret_code.ret_fail;
            }

            if( xnIn.ParentNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the parent node of the current xml");
                return (int)ret_code.ret_fail;
            }

            if( xnIn.ParentNode.Name == "wnd_screens")
            {
                stCur = screen_type.st_win;
                return (int)ret_code.ret_ok;
            }
            
            if( xnIn.ParentNode.Name == "web_screens")
            {
                stCur = screen_type.st_web;
                return (int)ret_code.ret_ok;
            }

            return (int)ret_code.ret_fail;
        }

        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged fires for the one being
        /// cleared as well as the one being set, so a switch runs SyncCheckState twice with the
        /// same outcome.
        /// </summary>
        private void Check_Clicked(object sender, EventArgs e)
        {
            this.SyncCheckState();
        }

        private void SyncCheckState()
        {
            // Each branch enables one list and disables the other; if neither button is checked
            // nothing changes. The fetch state is not consulted here; m_chkFetch_CheckedChanged
            // disables all lists when fetch is off.
            if( this.radioButton3.Checked == true)
            {
                /* direct authentication selected */
                foreach( Control ctl in this.m_arlDirectAuthCtrls)
                {
                    ctl.Enabled = true;
                }

                foreach( Control ctl in this.m_arlIndirectAuthCtrls)
                {
                    ctl.Enabled = false;
                }
            }

            if( this.radioButton4.Checked == true)
            {
                foreach( Control ctl in this.m_arlDirectAuthCtrls)
                {
                    ctl.Enabled = false;
                }

                foreach( Control ctl in this.m_arlIndirectAuthCtrls)
                {
                    ctl.Enabled = true;
                }
            }
        }

        private void m_chkFetch_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the fetch list alone would leave both auth lists as they were, so
            // SyncCheckState then enables only the list matching the selected radio button.
            if( this.m_chkFetch.Checked == true)
            {
                /* enable the check box members */
                foreach( Control ctl in this.m_arlAllFetchCtrls)
                {
                    ctl.Enabled = true;
                }
                
                /* syncing fix */
                this.SyncCheckState();
            }
            else
            {
                // With fetch off, every dependent control is disabled, including the auth lists
                // that SyncCheckState would otherwise set.
                foreach( Control ctl in this.m_arlAllFetchCtrls)
                {
                    ctl.Enabled = false;
                }

                foreach( Control ctl in this.m_arlDirectAuthCtrls)
                {
                    ctl.Enabled = false;
                }

                foreach( Control ctl in this.m_arlIndirectAuthCtrls)
                {
                    ctl.Enabled = false;
                }
            }
        }



    }
}
