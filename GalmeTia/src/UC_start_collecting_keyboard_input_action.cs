/*
 * Edits two yes/no flags of the start-collecting action, handle_unicode_chars and
 * use_hook_monitoring, which are elements under the action node's child element. The target
 * signature and auto-logon options are handled by the base class. Each of ClearFormEditor,
 * LoadFormEditor and SaveFormEditor deals with the two flags first and then calls the base.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Panel for the action that starts collecting keyboard input: whether Unicode characters are
	/// handled and whether a hook monitors the keys; the target signature and auto-logon options
	/// come from the base class.
	/// </summary>
	public class UC_start_collecting_keyboard_input_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblHandleUnicodeChars;
		private YesNoComboBox yesNoHandleUnicodeChars;
		private System.Windows.Forms.Label m_lblUseHookMonitoring;
		private YesNoComboBox yesNoUseHookMonitoring;
		/// <summary>
		/// Its Tag holds this action's pane name, while InitializeComponent gives the panel itself
		/// the base pane's Tag.
		/// </summary>
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_start_collecting_keyboard_input_action()
		{
			InitializeComponent();
			// Only the fourth signature type is enabled, as on the stop collecting panel.
			this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here, and only when disposing; the base class
			// disposes the rest.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// A missing element is "0", as on the key-down trigger; a new action gets both as "1"
			// from its default XML.
			yesNoHandleUnicodeChars.DefaultItem = "0";
			yesNoUseHookMonitoring.DefaultItem = "0";
			yesNoHandleUnicodeChars.RefreshView();
			yesNoUseHookMonitoring.RefreshView();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The paths are relative to the action node, so they read a child's element such as
			// handle_unicode_chars; if the element is missing, the combo box gets "0".
			LoadBaseDropListWithXmlNode(yesNoHandleUnicodeChars, xnIn, "./child::*/handle_unicode_chars", "0");
			LoadBaseDropListWithXmlNode(yesNoUseHookMonitoring, xnIn, "./child::*/use_hook_monitoring", "0");
			// The base then loads the signature and auto-logon fields from the same node.
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Each flag is written as an element under the child rather than as an attribute,
			// matching the paths LoadFormEditor reads.
			SaveBaseDropListWithXmlElem(yesNoHandleUnicodeChars, xnIn, "./child::*", "handle_unicode_chars");
			SaveBaseDropListWithXmlElem(yesNoUseHookMonitoring, xnIn, "./child::*", "use_hook_monitoring");
			return base.SaveFormEditor(xnIn);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_start_collecting_keyboard_input_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblHandleUnicodeChars = new System.Windows.Forms.Label();
			this.yesNoHandleUnicodeChars = new YesNoComboBox();
			this.m_lblUseHookMonitoring = new System.Windows.Forms.Label();
			this.yesNoUseHookMonitoring = new YesNoComboBox();
			this.advancedOptionsWithAutoLogonCheck1 = new AdvancedOptionsWithAutoLogonCheck();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_lblHandleUnicodeChars
			// 
			resources.ApplyResources(this.m_lblHandleUnicodeChars, "m_lblHandleUnicodeChars");
			this.m_lblHandleUnicodeChars.Name = "m_lblHandleUnicodeChars";
			// 
			// yesNoHandleUnicodeChars
			// 
			this.yesNoHandleUnicodeChars.DefaultItem = "0";
			this.yesNoHandleUnicodeChars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.yesNoHandleUnicodeChars, "yesNoHandleUnicodeChars");
			this.yesNoHandleUnicodeChars.Name = "yesNoHandleUnicodeChars";
			this.yesNoHandleUnicodeChars.SelectedItem = "";
			this.yesNoHandleUnicodeChars.Tag = "ct_handle_unicode_chars";
			// 
			// m_lblUseHookMonitoring
			// 
			resources.ApplyResources(this.m_lblUseHookMonitoring, "m_lblUseHookMonitoring");
			this.m_lblUseHookMonitoring.Name = "m_lblUseHookMonitoring";
			// 
			// yesNoUseHookMonitoring
			// 
			this.yesNoUseHookMonitoring.DefaultItem = "0";
			this.yesNoUseHookMonitoring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.yesNoUseHookMonitoring, "yesNoUseHookMonitoring");
			this.yesNoUseHookMonitoring.Name = "yesNoUseHookMonitoring";
			this.yesNoUseHookMonitoring.SelectedItem = "";
			this.yesNoUseHookMonitoring.Tag = "ct_use_hook_monitoring";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			this.advancedOptionsWithAutoLogonCheck1.FlipForBidi = true;
			this.advancedOptionsWithAutoLogonCheck1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_start_collecting_keyboard_input_action";
			// 
			// UC_start_collecting_keyboard_input_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.yesNoUseHookMonitoring);
			this.Controls.Add(this.m_lblUseHookMonitoring);
			this.Controls.Add(this.yesNoHandleUnicodeChars);
			this.Controls.Add(this.m_lblHandleUnicodeChars);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 171;
			this.Name = "UC_start_collecting_keyboard_input_action";
			this.Tag = "pn_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblHandleUnicodeChars, 0);
			this.Controls.SetChildIndex(this.yesNoHandleUnicodeChars, 0);
			this.Controls.SetChildIndex(this.m_lblUseHookMonitoring, 0);
			this.Controls.SetChildIndex(this.yesNoUseHookMonitoring, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
