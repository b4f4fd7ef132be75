/*
 * Edits the login_screen element under a screen node through a WinForms panel.
 * CheckAndNormalizeXml adds signature, cmd_controls/confirm_ctrl_sig, auth_info and an
 * authentication choice. LoadFormEditor and SaveFormEditor then read and write these without null
 * checks, so normalizing must come first. ClearFormEditor resets the controls for a new screen and
 * sets signature types according to whether the parent element is wnd_screens or web_screens. Two
 * radio buttons choose direct authentication (a named service) or indirect authentication (a
 * control signature plus an optional regex), and their shared handler enables the matching
 * controls. Each public method returns 1 on success, or 0 after a low-level log line.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_login_screen.
	/// </summary>
	public class UC_login_screen : BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Indirect option: saving writes indirect_auth and removes direct_auth.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton4;
		/// <summary>
		/// Direct option: saving writes direct_auth/auth_id from asDataComboBox1 and removes
		/// indirect_auth.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Regex for indirect_auth/regex; empty text removes that element on save.
		/// </summary>
		private System.Windows.Forms.TextBox textBox5;
		/// <summary>
		/// Service id saved as direct_auth/auth_id; enabled only while radioButton3 is checked.
		/// </summary>
		private GalmeTia.AsDataComboBox asDataComboBox1;
		/// <summary>
		/// Saved as adt_id unless the default entry is selected, in which case adt_id is removed.
		/// </summary>
		private GalmeTia.AsADTComboBox m_asADTComboBox;
		/// <summary>
		/// Logon window signature, saved to login_screen/signature.
		/// </summary>
		private GalmeTia.SingleSignatureControl singleSignatureControl1;
		/// <summary>
		/// Confirmation control signature, saved to cmd_controls/confirm_ctrl_sig.
		/// </summary>
		private GalmeTia.SingleSignatureControl singleSignatureControl2;
		/// <summary>
		/// Optional cancel control signature; empty removes cmd_controls/cancel_ctrl_sig.
		/// </summary>
		private GalmeTia.SingleSignatureControl singleSignatureControl3;
		/// <summary>
		/// Indirect authentication control signature, saved to indirect_auth/auth_signature.
		/// </summary>
		private GalmeTia.SingleSignatureControl singleSignatureControl4;
		/// <summary>
		/// Maps to delay_before_injection; empty text clears it on save.
		/// </summary>
		private System.Windows.Forms.TextBox txtDelayBefInjection;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Maps to bn_click_trigger_supported, which loads as "0" when the element is missing.
		/// </summary>
		private GalmeTia.YesNoComboBox yesNoComboBox1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Released in Dispose only when not null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first so that asDataComboBox1 exists. ClearFormEditor later
		/// replaces this selection XPath with /all_data/authenticator.
		/// </summary>
		public UC_login_screen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			//initialize one asDataComboBox here since it is initialized here
			asDataComboBox1.SetSelectionXPath(".\u0007uthenticator");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class cleanup runs.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private new void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.singleSignatureControl4 = new GalmeTia.SingleSignatureControl();
			this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_asADTComboBox = new GalmeTia.AsADTComboBox();
			this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
			this.singleSignatureControl2 = new GalmeTia.SingleSignatureControl();
			this.singleSignatureControl3 = new GalmeTia.SingleSignatureControl();
			this.txtDelayBefInjection = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label7
			// 
			this.label7.AccessibleName = "next_state_id_label";
			this.label7.Location = new System.Drawing.Point(37, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 41);
			this.label7.TabIndex = 113;
			this.label7.Text = "Signature of the cancel control (e.g. Cancel button)";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label6
			// 
			this.label6.AccessibleName = "next_state_id_label";
			this.label6.Location = new System.Drawing.Point(18, 54);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(129, 48);
			this.label6.TabIndex = 110;
			this.label6.Text = "* Signature of the confirmation control (e.g. OK or Submit button)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label3
			// 
			this.label3.AccessibleName = "next_state_id_label";
			this.label3.Location = new System.Drawing.Point(37, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 29);
			this.label3.TabIndex = 107;
			this.label3.Text = "* Signature of the logon window";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(6, 60);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(16, 16);
			this.radioButton4.TabIndex = 123;
			this.radioButton4.CheckedChanged += new System.EventHandler(this.Check_Clicked);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(6, 17);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(16, 16);
			this.radioButton3.TabIndex = 120;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.Check_Clicked);
			// 
			// label4
			// 
			this.label4.AccessibleName = "control_signature_label";
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(20, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(345, 20);
			this.label4.TabIndex = 124;
			this.label4.Text = "Determine authentication service from the text displayed in a control";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.AccessibleName = "next_state_id_label";
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(20, 17);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(174, 16);
			this.label5.TabIndex = 128;
			this.label5.Text = "Use this authentication service";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.AccessibleName = "next_state_id_label";
			this.label9.Location = new System.Drawing.Point(30, 413);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(114, 27);
			this.label9.TabIndex = 129;
			this.label9.Text = "Default account data template";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label2
			// 
			this.label2.AccessibleName = "next_state_id_label";
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(3, 132);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(135, 39);
			this.label2.TabIndex = 132;
			this.label2.Text = "Regular expression to extract the authentication service from the text";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// textBox5
			// 
			this.textBox5.AccessibleName = "next_state_id";
			this.textBox5.Location = new System.Drawing.Point(145, 132);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(284, 20);
			this.textBox5.TabIndex = 131;
			this.textBox5.Tag = "ct_auth_moniker_regex";
			// 
			// asDataComboBox1
			// 
			this.asDataComboBox1.DefaultItem = "";
			this.asDataComboBox1.Location = new System.Drawing.Point(145, 36);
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
			this.m_asADTComboBox.Location = new System.Drawing.Point(152, 413);
			this.m_asADTComboBox.Name = "m_asADTComboBox";
			this.m_asADTComboBox.SelectedIndex = -1;
			this.m_asADTComboBox.SelectedItem = "";
			this.m_asADTComboBox.Size = new System.Drawing.Size(285, 21);
			this.m_asADTComboBox.TabIndex = 134;
			this.m_asADTComboBox.Tag = "ct_acc_data_template_id";
			// 
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.Location = new System.Drawing.Point(153, 4);
			this.singleSignatureControl1.Name = "singleSignatureControl1";
			this.singleSignatureControl1.Signature = "";
			this.singleSignatureControl1.Size = new System.Drawing.Size(312, 48);
			this.singleSignatureControl1.TabIndex = 136;
			this.singleSignatureControl1.Tag = "ct_login_screen_signature";
			// 
			// singleSignatureControl2
			// 
			this.singleSignatureControl2.Location = new System.Drawing.Point(153, 54);
			this.singleSignatureControl2.Name = "singleSignatureControl2";
			this.singleSignatureControl2.Signature = "";
			this.singleSignatureControl2.Size = new System.Drawing.Size(312, 48);
			this.singleSignatureControl2.TabIndex = 137;
			this.singleSignatureControl2.Tag = "ct_confirm_ctrl_signature";
			// 
			// singleSignatureControl3
			// 
			this.singleSignatureControl3.Location = new System.Drawing.Point(153, 104);
			this.singleSignatureControl3.Name = "singleSignatureControl3";
			this.singleSignatureControl3.Signature = "";
			this.singleSignatureControl3.Size = new System.Drawing.Size(312, 48);
			this.singleSignatureControl3.TabIndex = 138;
			this.singleSignatureControl3.Tag = "ct_cancel_control_signature";
			// 
			// singleSignatureControl4
			// 
			this.singleSignatureControl4.Location = new System.Drawing.Point(144, 78);
			this.singleSignatureControl4.Name = "singleSignatureControl4";
			this.singleSignatureControl4.Signature = "";
			this.singleSignatureControl4.Size = new System.Drawing.Size(313, 48);
			this.singleSignatureControl4.TabIndex = 139;
			this.singleSignatureControl4.Tag = "ct_auth_moniker_signature";
			// 
			// txtDelayBefInjection
			// 
			this.txtDelayBefInjection.AccessibleName = "next_state_id";
			this.txtDelayBefInjection.Location = new System.Drawing.Point(152, 387);
			this.txtDelayBefInjection.Name = "txtDelayBefInjection";
			this.txtDelayBefInjection.Size = new System.Drawing.Size(285, 20);
			this.txtDelayBefInjection.TabIndex = 140;
			this.txtDelayBefInjection.Tag = "ct_delay_before_injection";
			// 
			// label1
			// 
			this.label1.AccessibleName = "next_state_id_label";
			this.label1.Location = new System.Drawing.Point(29, 383);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 30);
			this.label1.TabIndex = 141;
			this.label1.Text = "Delay before injection (in secs; default 0)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// yesNoComboBox1
			// 
			this.yesNoComboBox1.DefaultItem = "";
			this.yesNoComboBox1.Location = new System.Drawing.Point(153, 443);
			this.yesNoComboBox1.Name = "yesNoComboBox1";
			this.yesNoComboBox1.SelectedIndex = -1;
			this.yesNoComboBox1.SelectedItem = "";
			this.yesNoComboBox1.Size = new System.Drawing.Size(284, 21);
			this.yesNoComboBox1.TabIndex = 143;
			// 
			// label11
			// 
			this.label11.AccessibleName = "next_state_id_label";
			this.label11.Location = new System.Drawing.Point(14, 448);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(132, 16);
			this.label11.TabIndex = 144;
			this.label11.Text = "Use button click trigger";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label10
			// 
			this.label10.AccessibleName = "next_state_id_label";
			this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label10.Location = new System.Drawing.Point(56, 95);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(82, 31);
			this.label10.TabIndex = 145;
			this.label10.Text = "Signature of the control";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.singleSignatureControl4);
			this.groupBox1.Controls.Add(this.asDataComboBox1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBox5);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.radioButton4);
			this.groupBox1.Controls.Add(this.radioButton3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.groupBox1.Location = new System.Drawing.Point(8, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(470, 187);
			this.groupBox1.TabIndex = 146;
			this.groupBox1.TabStop = false;
			this.groupBox1.Tag = "auth_svc_group_box";
			this.groupBox1.Text = "* Options for authentication service";
			// 
			// groupBox2
			// 
			this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBox2.Location = new System.Drawing.Point(194, 373);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(252, 3);
			this.groupBox2.TabIndex = 118;
			this.groupBox2.TabStop = false;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.label8.Location = new System.Drawing.Point(10, 365);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(192, 16);
			this.label8.TabIndex = 119;
			this.label8.Text = "Advanced options - used infrequently";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UC_login_screen
			// 
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.yesNoComboBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDelayBefInjection);
			this.Controls.Add(this.singleSignatureControl3);
			this.Controls.Add(this.singleSignatureControl2);
			this.Controls.Add(this.singleSignatureControl1);
			this.Controls.Add(this.m_asADTComboBox);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label3);
			this.Name = "UC_login_screen";
			this.Size = new System.Drawing.Size(490, 478);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region external methods
		
		#region helper methods

		/// <summary>
		/// Members have explicit values 1 and 2, so the default value 0 is not a member.
		/// </summary>
		private enum screen_type
		{ st_web=1,st_win=2}
		/// <summary>
		/// Decides whether the screen is a window or a web page from the name of the parent
		/// element: "wnd_screens" means st_win and "web_screens" means st_web. Returns 1 when
		/// recognised and 0 otherwise; on 0, stCur is still st_web.
		/// </summary>
		private int GetScreenType(out screen_type stCur)
		{
			// Set before any early return so that callers which ignore the return value still get
			// st_web.
			stCur = screen_type.st_web;
			// m_xnCurrent is not declared in this class, so it is inherited from the base pane.
			if (m_xnCurrent == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			if (m_xnCurrent.ParentNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the parent node of the current xml");
				return 0;
			}
			// Matching is exact and case-sensitive, so a parent named "Wnd_Screens" returns 0 and
			// leaves st_web.
			if (m_xnCurrent.ParentNode.Name == "wnd_screens")
			{
				stCur = screen_type.st_win;
				return 1;
			}
			else if (m_xnCurrent.ParentNode.Name == "web_screens")
			{
				stCur = screen_type.st_web;
				return 1;
			}
			return 0;
		}
		
		#endregion

		/// <summary>
		/// Resets every field to its default for a new login screen. It also re-points the
		/// authenticator list at the current all_data document.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			// The document is rebound on every clear so that the service list reflects the current
			// all_data document held by the singleton subject.
			asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
			asDataComboBox1.SetSelectionXPath("/all_data/authenticator");
			asDataComboBox1.RefreshView();

			// "0" matches the fallback LoadFormEditor uses when bn_click_trigger_supported is
			// missing.
			yesNoComboBox1.DefaultItem = "0";
			yesNoComboBox1.RefreshView();

			this.txtDelayBefInjection.Text = "";  //3.4-Support - new attribute "delay_before_injection"
			this.textBox5.Text = "";

			this.m_asADTComboBox.DefaultItem = "adt_ciuser_cspwd"; //brand new field - it must exist in the base state file.
			this.m_asADTComboBox.RefreshView();  //5.3

			// Indirect authentication, read from a control's text, is the default choice.
			this.radioButton4.Checked = true;
			screen_type stCur;
			// The return value is ignored, so an unknown or missing parent falls back to web
			// signature types.
			this.GetScreenType(out stCur);
			// stCur holds one value, so at most one flag ends up true. For example, a web_screens
			// parent gives bWeb=true and bWin=false.
			bool bWeb = false;
			bool bWin = false;
			if (stCur == screen_type.st_web)
			{
				bWeb = true;
			}
			if (stCur == screen_type.st_win)
			{
				bWin = true;
			}
			// The logon window signature takes the window or web type in different SetTypes
			// positions than the three control signatures do.
			singleSignatureControl1.SetTypes(false, false, false, bWin, bWeb, false);
			singleSignatureControl2.SetTypes(false, false,bWeb , bWin, false, false);
			singleSignatureControl3.SetTypes(false, false, bWeb, bWin, false, false);
			singleSignatureControl4.SetTypes(false, false, bWeb, bWin, false, false);
			// Signatures are cleared after SetTypes, so each control starts empty under its new
			// type set.
			singleSignatureControl1.Signature="";
			singleSignatureControl2.Signature="";
			singleSignatureControl3.Signature="";
			singleSignatureControl4.Signature="";
			return;
		}

		/// <summary>
		/// Writes the panel into xnIn/login_screen and returns 1, or 0 when either node is null.
		/// The code does not check for signature, cmd_controls, confirm_ctrl_sig or auth_info
		/// before using them; CheckAndNormalizeXml creates these.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}
			// Same element that LoadFormEditor finds with "./login_screen".
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("login_screen");
			if (xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen xml node is null");
				return 0;
			}
			XmlDocument doc = xnLoginScreen.OwnerDocument;
			XmlNode xnTmp = xnLoginScreen.SelectSingleNode("signature");
			// SelectSingleNode(".") returns xnTmp itself. Setting InnerText replaces all of the
			// element's children with one text node.
			xnTmp.SelectSingleNode(".").InnerText = this.singleSignatureControl1.Signature; 
			xnTmp = xnLoginScreen.SelectSingleNode("cmd_controls/confirm_ctrl_sig");
			xnTmp.SelectSingleNode(".").InnerText = this.singleSignatureControl2.Signature;
			XmlNode xnCmdCtrlSection = xnLoginScreen.SelectSingleNode("cmd_controls");
			// Looked up under cmd_controls, matching the cmd_controls/cancel_ctrl_sig path that
			// LoadFormEditor reads.
			XmlNode xnSigCancelCtrl = xnCmdCtrlSection.SelectSingleNode("cancel_ctrl_sig");
			// An empty cancel signature removes the element instead of leaving it blank, because
			// the cancel control is optional.
			if (this.singleSignatureControl3.Signature == "")
			{
				if (xnSigCancelCtrl != null)
				{
					xnSigCancelCtrl.ParentNode.RemoveChild(xnSigCancelCtrl);
				}
			}
			else
			{
				if (xnSigCancelCtrl == null)
				{
					xnSigCancelCtrl = doc.CreateElement("cancel_ctrl_sig");
					// AppendChild returns the appended node, which is the same element that was
					// created.
					xnSigCancelCtrl = xnCmdCtrlSection.AppendChild(xnSigCancelCtrl);
				}
				xnSigCancelCtrl.SelectSingleNode(".").InnerText  =  this.singleSignatureControl3.Signature;
			}
			XmlNode xnAuthInfo = xnLoginScreen.SelectSingleNode("auth_info");
			XmlNode xnDirectAuthInfo = xnAuthInfo.SelectSingleNode("direct_auth");
			XmlNode xnIndirectAuthInfo = xnAuthInfo.SelectSingleNode("indirect_auth");
			XmlNode xnAuthSvcId;
			XmlNode xnSigOfAuthMoniker;
			XmlNode xnRegex;

			// Direct (radioButton3) and indirect authentication are mutually exclusive. Saving one
			// removes the other element, so the XML holds only one of them.
			if (this.radioButton3.Checked == true)
			{
				if (xnDirectAuthInfo == null)
				{
					xnDirectAuthInfo = doc.CreateElement("direct_auth");
					xnDirectAuthInfo = xnAuthInfo.AppendChild(xnDirectAuthInfo);
				}
				xnAuthSvcId = xnDirectAuthInfo.SelectSingleNode("auth_id");
				if (xnAuthSvcId == null)
				{
					xnAuthSvcId = doc.CreateElement("auth_id");
					xnAuthSvcId = xnDirectAuthInfo.AppendChild(xnAuthSvcId);
				}
				// The combo's SelectedItem string is written as it is.
				xnAuthSvcId.InnerText = this.asDataComboBox1.SelectedItem;
				if (xnIndirectAuthInfo != null)
				{
					xnIndirectAuthInfo.ParentNode.RemoveChild(xnIndirectAuthInfo);
				}
			}
			else
			{
				if (xnIndirectAuthInfo == null)
				{
					xnIndirectAuthInfo = doc.CreateElement("indirect_auth");
					// The result is not reassigned here, but the appended element is the same
					// object, so xnIndirectAuthInfo still points at the node in the tree.
					xnAuthInfo.AppendChild(xnIndirectAuthInfo);
				}
				xnSigOfAuthMoniker = xnIndirectAuthInfo.SelectSingleNode("auth_signature");
				if (xnSigOfAuthMoniker == null)
				{
					xnSigOfAuthMoniker = doc.CreateElement("auth_signature");
					xnSigOfAuthMoniker = xnIndirectAuthInfo.AppendChild(xnSigOfAuthMoniker);
				}
				// Unlike the regex and the cancel signature, auth_signature is kept and written
				// even when empty.
				xnSigOfAuthMoniker.InnerText = this.singleSignatureControl4.Signature;
				xnRegex = xnIndirectAuthInfo.SelectSingleNode("regex");
			
				// An empty regex removes the element, so Load leaves textBox5 unchanged.
				if (this.textBox5.Text.Length > 0)
				{
					if (xnRegex == null)
					{
						xnRegex = doc.CreateElement("regex");
						xnRegex = xnIndirectAuthInfo.AppendChild(xnRegex);
					}
					xnRegex.InnerText = this.textBox5.Text;
				}
				else
				{
					if (xnRegex != null)
						xnRegex.ParentNode.RemoveChild(xnRegex);
				}
 
				// Removed after indirect_auth is written, so auth_info keeps one choice.
				if (xnDirectAuthInfo != null)
				{
					xnDirectAuthInfo.ParentNode.RemoveChild(xnDirectAuthInfo);
				}
			}
			XmlNode xnADTId = xnLoginScreen.SelectSingleNode("adt_id");

			// Choosing the default entry removes adt_id instead of storing the default string.
			if (this.m_asADTComboBox.SelectedItem != BaseDropListComboBox.DefaultRetString)
			{
				if (xnADTId == null)
				{
					xnADTId = doc.CreateElement("adt_id");
					xnADTId = xnLoginScreen.AppendChild (xnADTId);
				}
				xnADTId.InnerText = this.m_asADTComboBox.SelectedItem;
			}
			else
			{
				if (xnADTId != null)
				{
					xnADTId.ParentNode.RemoveChild(xnADTId);
				}
			}

			// Empty text clears delay_before_injection.
			SaveTextBoxWithXmlNode(this.txtDelayBefInjection , xnLoginScreen, ".", "delay_before_injection"
						, "" ); //if empty - clear the item of xml.

			// Addressed from xnIn via "./login_screen", whereas the delay helper above takes
			// xnLoginScreen with "."; both write into the same element.
			SaveBaseDropListWithXmlElem(yesNoComboBox1, xnIn, "./login_screen", "bn_click_trigger_supported" );

			return 1;
		}


		/// <summary>
		/// Fills the panel from xnIn/login_screen. Optional elements that are absent leave their
		/// controls as they were. signature and cmd_controls/confirm_ctrl_sig must exist.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}
			// Callers should clear the panel first, because absent optional elements keep earlier
			// values.
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("./login_screen");
			if (xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen node is null");
				return 0 ;
			}
			XmlNode xnLscSig = xnLoginScreen.SelectSingleNode("signature");
			// SelectSingleNode(".") yields xnLscSig itself, so this reads the signature element's
			// text.
			singleSignatureControl1.Signature = xnLscSig.SelectSingleNode(".").InnerText;

			XmlNode xnCcCtrlSig = xnLoginScreen.SelectSingleNode("cmd_controls/confirm_ctrl_sig"); 
			singleSignatureControl2.Signature = xnCcCtrlSig.SelectSingleNode(".").InnerText;

			XmlNode xnCancelCtrlSig = xnLoginScreen.SelectSingleNode("cmd_controls/cancel_ctrl_sig");
			if (xnCancelCtrlSig != null)
			{
				singleSignatureControl3.Signature =  xnCancelCtrlSig.InnerText;
			}

			// Each Checked change raises CheckedChanged, which reruns AuthInfoHandler, so control
			// enabling follows what is loaded. For example, XML with only direct_auth/auth_id
			// checks radioButton3 and enables asDataComboBox1.
			XmlNode xnDirAuthSvcId = xnLoginScreen.SelectSingleNode("auth_info/direct_auth/auth_id"); 
			if(xnDirAuthSvcId!= null)
			{
				radioButton3.Checked = true;
				radioButton4.Checked = false;
				asDataComboBox1.SelectedItem = xnDirAuthSvcId.InnerText;			
			}

			// Checked after direct_auth, so if both are present the indirect choice wins on the
			// radio buttons.
			XmlNode xnSigOfAuthMoniker = xnLoginScreen.SelectSingleNode("auth_info/indirect_auth/auth_signature"); 
			if(xnSigOfAuthMoniker != null)
			{
				radioButton3.Checked = false;
				radioButton4.Checked = true;
				singleSignatureControl4.Signature = xnSigOfAuthMoniker.InnerText;
			}
			
			// Read regardless of which radio button is checked, so a regex is loaded even when
			// direct_auth wins.
			XmlNode xnRegex = xnLoginScreen.SelectSingleNode("auth_info/indirect_auth/regex");
			if (xnRegex != null)
			{
				textBox5.Text = xnRegex.InnerText;
			}
	
			XmlNode xnAdtId = xnLoginScreen.SelectSingleNode("adt_id");
			if (xnAdtId != null)
			{
				this.m_asADTComboBox.SelectedItem = xnAdtId.InnerText;		
			}
			
			// When the element is absent, the helper decides the text box contents.
			LoadTextBoxWithXmlNode(this.txtDelayBefInjection, xnLoginScreen, "./delay_before_injection");

			// A missing bn_click_trigger_supported element loads as "0".
			LoadBaseDropListWithXmlNode(this.yesNoComboBox1, xnIn, "./login_screen/bn_click_trigger_supported", "0");

			return 1;	
			
		}

		//this method is called when radio button check state has been changed
		//It enables or disables part of content in the group box
		private void AuthInfoHandler()
		{
			// The direct option enables only the service list. The indirect option enables only
			// the control signature and the regex.
			singleSignatureControl4.Enabled =   radioButton3.Checked == false ;
			// For example, with radioButton3 checked, textBox5 and singleSignatureControl4 are
			// disabled and asDataComboBox1 is enabled.
			textBox5.Enabled = radioButton3.Checked == false ;
			asDataComboBox1.Enabled = radioButton3.Checked == true;
		}
		

		/// <summary>
		/// Both radio buttons share this handler, so one switch fires it twice, once when a button
		/// unchecks and once when the other checks; the result depends only on radioButton3, so
		/// both calls agree.
		/// </summary>
		private void Check_Clicked(object sender, System.EventArgs e)
		{
			this.AuthInfoHandler();
			
		}
		#endregion
		#region validate method

		/// <summary>
		/// Adds the elements Load and Save rely on, then returns 1, or 0 when a required node is
		/// still missing.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			if(xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xmlnode is null");
				return 0;
			}
			// Uses the same login_screen path as Load and Save, so all three act on one element.
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("./login_screen");
			
			if(xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the login_screen node");
				return 0 ;
			}
			
			XmlNode xnSignature;
			XmlNode xnCmdCtrls;
			XmlNode xnAuthInfo;
			// xnSignature is reused only as an unused out target for each call.
			CheckAndAppendElement(ref xnLoginScreen,"signature", out xnSignature);
			CheckAndAppendElement(ref xnLoginScreen,"cmd_controls", out xnCmdCtrls);
			CheckAndAppendElement(ref xnLoginScreen,"auth_info", out xnAuthInfo);

			// The out value is checked because it can be null; confirm_ctrl_sig can only be added
			// under an existing cmd_controls.
			if(xnCmdCtrls == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the cmd_controls node");
				return 0 ;
			}

			CheckAndAppendElement(ref xnCmdCtrls,"confirm_ctrl_sig", out xnSignature);

			if(xnAuthInfo == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the auth_info node");
				return 0 ;
			}
			XmlNode xnDirAuth;

			// An existing indirect_auth gets only auth_signature; regex stays optional and is
			// never added here.
			XmlNode xnIndAuth = xnAuthInfo.SelectSingleNode("indirect_auth");

			if(xnIndAuth != null)
			{
				CheckAndAppendElement(ref xnIndAuth,"auth_signature", out xnSignature);
			}

			// When auth_info has neither form, direct_auth is added so that a choice always
			// exists.
			if(xnAuthInfo.SelectSingleNode("direct_auth") == null 
				&& xnAuthInfo.SelectSingleNode("indirect_auth")==null)
			{
					CheckAndAppendElement(ref xnAuthInfo,"direct_auth", out xnDirAuth);
					if(xnDirAuth == null)
					{
						LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the direct_auth node");
						return 0;
					}
				
			}
			// Looked up again because direct_auth may either have existed before or just been
			// created. Either way it is given an auth_id child.
			xnDirAuth = xnAuthInfo.SelectSingleNode("direct_auth");
			
			// If both forms are present, direct_auth still gets auth_id, and LoadFormEditor then
			// lets the indirect choice win.
			if(xnDirAuth != null)
				CheckAndAppendElement(ref xnDirAuth,"auth_id",out xnSignature);

			// Returning 1 means the elements that LoadFormEditor and SaveFormEditor dereference
			// have been looked up and, where missing, appended.
			return 1;
		}


		#endregion

	}
}
