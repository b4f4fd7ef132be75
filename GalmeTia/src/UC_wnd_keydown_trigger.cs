/*
 * Maps a window key-down trigger between the pane and the trigger element, taken as the first
 * child element of the node handed in. LoadFormEditor reads the key text, its modifier attributes
 * and the use_hook_monitoring and handle_unicode_chars elements. SaveFormEditor either removes the
 * key element or rebuilds it, then writes the two flags. Each override ends by handing the same
 * node to the UC_base_trigger_with_signature version, whose result it returns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Signature editor panel for a trigger that fires when a key is pressed in a window: the key
	/// with its Alt, Ctrl and Shift modifiers, and whether keys are watched through a hook and as
	/// Unicode characters.
	/// </summary>
	public class UC_wnd_keydown_trigger : UC_base_trigger_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private System.Windows.Forms.Label m_lblKey;
		private System.Windows.Forms.TextBox m_txtKey;
		private System.Windows.Forms.Label m_lblAlt;
		private GalmeTia.SupportKeyDropListComboBox supportKeyAlt;
		private System.Windows.Forms.Label m_lblCtrl;
		private GalmeTia.SupportKeyDropListComboBox supportKeyCtrl;
		private System.Windows.Forms.Label m_lblShift;
		private GalmeTia.SupportKeyDropListComboBox supportKeyShft;
		private System.Windows.Forms.Label m_lblUseHookMonitoring;
		private GalmeTia.YesNoComboBox yesNoUseHookMonitoring;
		private System.Windows.Forms.Label m_lblHandleUnicodeChars;
		private GalmeTia.YesNoComboBox yesNoHandleUnicodeChars;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_wnd_keydown_trigger()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtKey.Clear();

			// "No" is the default of each modifier, so a cleared pane writes no modifier
			// attribute.
			supportKeyAlt.DefaultItem = "0";
			supportKeyCtrl.DefaultItem = "0";
			supportKeyShft.DefaultItem = "0";
			supportKeyAlt.RefreshView();
			supportKeyCtrl.RefreshView();
			supportKeyShft.RefreshView();

			// A missing use_hook_monitoring or handle_unicode_chars is "0"; new triggers get both
			// set to "1" by the node info's DefaultXml, and that value is kept as written.
			yesNoUseHookMonitoring.DefaultItem = "0";
			yesNoHandleUnicodeChars.DefaultItem = "0";
			yesNoUseHookMonitoring.RefreshView();
			yesNoHandleUnicodeChars.RefreshView();

			// The base class fields are reset only after this pane's own controls.
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The key is the text of the key element; its modifiers are attributes of the same
			// element, each with an any, a right-only and a left-only form.
			LoadTextBoxWithXmlNode(m_txtKey, xnIn, "./child::*/key");
			// Modifiers are read only when a key element exists; otherwise the drop lists keep the
			// values they already hold.
			if(xnIn.SelectSingleNode("./child::*/key") != null)
			{
				LoadSupportKeysWithXmlAttribute(supportKeyAlt, xnIn, "./child::*/key", "alt", "ralt", "lalt");
				LoadSupportKeysWithXmlAttribute(supportKeyCtrl, xnIn, "./child::*/key", "ctrl", "rctrl", "lctrl");
				LoadSupportKeysWithXmlAttribute(supportKeyShft, xnIn, "./child::*/key", "shft", "rshft", "lshft");
			}

			LoadBaseDropListWithXmlNode(yesNoUseHookMonitoring, xnIn, "./child::*/use_hook_monitoring", "0");
			LoadBaseDropListWithXmlNode(yesNoHandleUnicodeChars, xnIn, "./child::*/handle_unicode_chars", "0");

			// The base result becomes this method's result, so a failure there reaches the caller.
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			XmlNode xnTrigger = xnIn.SelectSingleNode("./child::*");
			// With no child element there is nothing to write into, so the method returns 0 before
			// the base save runs.
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low, "Couldn't find the trigger element");
				return 0;
			}

			// With no key and no modifier the key element is left out, and any key fires the
			// trigger.
			string sKey = m_txtKey.Text.Trim();
			// A modifier counts as unset when its drop list returns
			// BaseDropListComboBox.DefaultRetString. For example, an empty key with Ctrl chosen
			// still takes the else branch and keeps a key element with empty text.
			if( sKey.Length == 0 &&
				supportKeyAlt.SelectedItem == BaseDropListComboBox.DefaultRetString &&
				supportKeyCtrl.SelectedItem == BaseDropListComboBox.DefaultRetString &&
				supportKeyShft.SelectedItem == BaseDropListComboBox.DefaultRetString )
			{
				DeleteChildNode(xnTrigger, "key");
			}
			else
			{
				XmlNode xnKey;
				// Hands back the key element in xnKey, whether it already existed or was just
				// appended.
				DataUtils.CheckAndAppendElement(xnTrigger, "key", out xnKey);
				// Setting the text keeps the modifier attributes of the element.
				if(xnKey.InnerText != sKey)
					xnKey.InnerText = sKey;
				// Modifiers are saved after the text, so they go onto the key element ensured just
				// above.
				SaveSupportKeysWithXmlAttribute(supportKeyAlt, xnTrigger, "key", "alt", "ralt", "lalt");
				SaveSupportKeysWithXmlAttribute(supportKeyCtrl, xnTrigger, "key", "ctrl", "rctrl", "lctrl");
				SaveSupportKeysWithXmlAttribute(supportKeyShft, xnTrigger, "key", "shft", "rshft", "lshft");
			}

			// Both flags are written whether the key element was kept or removed.
			SaveBaseDropListWithXmlElem(yesNoUseHookMonitoring, xnIn, "./child::*", "use_hook_monitoring");
			SaveBaseDropListWithXmlElem(yesNoHandleUnicodeChars, xnIn, "./child::*", "handle_unicode_chars");

			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_keydown_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.advancedOptionsTriggerBase1 = new AdvancedOptionsTriggerBase();
			this.m_lblKey = new System.Windows.Forms.Label();
			this.m_txtKey = new System.Windows.Forms.TextBox();
			this.m_lblAlt = new System.Windows.Forms.Label();
			this.supportKeyAlt = new GalmeTia.SupportKeyDropListComboBox();
			this.m_lblCtrl = new System.Windows.Forms.Label();
			this.supportKeyCtrl = new GalmeTia.SupportKeyDropListComboBox();
			this.m_lblShift = new System.Windows.Forms.Label();
			this.supportKeyShft = new GalmeTia.SupportKeyDropListComboBox();
			this.m_lblUseHookMonitoring = new System.Windows.Forms.Label();
			this.yesNoUseHookMonitoring = new GalmeTia.YesNoComboBox();
			this.m_lblHandleUnicodeChars = new System.Windows.Forms.Label();
			this.yesNoHandleUnicodeChars = new GalmeTia.YesNoComboBox();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_lblKey
			// 
			resources.ApplyResources(this.m_lblKey, "m_lblKey");
			this.m_lblKey.Name = "m_lblKey";
			// 
			// m_txtKey
			// 
			resources.ApplyResources(this.m_txtKey, "m_txtKey");
			this.m_txtKey.Name = "m_txtKey";
			this.m_txtKey.Tag = "ct_key";
			// 
			// m_lblAlt
			// 
			resources.ApplyResources(this.m_lblAlt, "m_lblAlt");
			this.m_lblAlt.Name = "m_lblAlt";
			// 
			// supportKeyAlt
			// 
			this.supportKeyAlt.DefaultItem = "0";
			resources.ApplyResources(this.supportKeyAlt, "supportKeyAlt");
			this.supportKeyAlt.Name = "supportKeyAlt";
			this.supportKeyAlt.SelectedIndex = -1;
			this.supportKeyAlt.SelectedItem = "";
			this.supportKeyAlt.Tag = "ct_check_alt";
			// 
			// m_lblCtrl
			// 
			resources.ApplyResources(this.m_lblCtrl, "m_lblCtrl");
			this.m_lblCtrl.Name = "m_lblCtrl";
			// 
			// supportKeyCtrl
			// 
			this.supportKeyCtrl.DefaultItem = "0";
			resources.ApplyResources(this.supportKeyCtrl, "supportKeyCtrl");
			this.supportKeyCtrl.Name = "supportKeyCtrl";
			this.supportKeyCtrl.SelectedIndex = -1;
			this.supportKeyCtrl.SelectedItem = "";
			this.supportKeyCtrl.Tag = "ct_check_ctrl";
			// 
			// m_lblShift
			// 
			resources.ApplyResources(this.m_lblShift, "m_lblShift");
			this.m_lblShift.Name = "m_lblShift";
			// 
			// supportKeyShft
			// 
			this.supportKeyShft.DefaultItem = "0";
			resources.ApplyResources(this.supportKeyShft, "supportKeyShft");
			this.supportKeyShft.Name = "supportKeyShft";
			this.supportKeyShft.SelectedIndex = -1;
			this.supportKeyShft.SelectedItem = "";
			this.supportKeyShft.Tag = "ct_check_shift";
			// 
			// m_lblUseHookMonitoring
			// 
			resources.ApplyResources(this.m_lblUseHookMonitoring, "m_lblUseHookMonitoring");
			this.m_lblUseHookMonitoring.Name = "m_lblUseHookMonitoring";
			// 
			// yesNoUseHookMonitoring
			// 
			this.yesNoUseHookMonitoring.DefaultItem = "0";
			resources.ApplyResources(this.yesNoUseHookMonitoring, "yesNoUseHookMonitoring");
			this.yesNoUseHookMonitoring.Name = "yesNoUseHookMonitoring";
			this.yesNoUseHookMonitoring.SelectedIndex = -1;
			this.yesNoUseHookMonitoring.SelectedItem = "";
			this.yesNoUseHookMonitoring.Tag = "ct_use_hook_monitoring";
			// 
			// m_lblHandleUnicodeChars
			// 
			resources.ApplyResources(this.m_lblHandleUnicodeChars, "m_lblHandleUnicodeChars");
			this.m_lblHandleUnicodeChars.Name = "m_lblHandleUnicodeChars";
			// 
			// yesNoHandleUnicodeChars
			// 
			this.yesNoHandleUnicodeChars.DefaultItem = "0";
			resources.ApplyResources(this.yesNoHandleUnicodeChars, "yesNoHandleUnicodeChars");
			this.yesNoHandleUnicodeChars.Name = "yesNoHandleUnicodeChars";
			this.yesNoHandleUnicodeChars.SelectedIndex = -1;
			this.yesNoHandleUnicodeChars.SelectedItem = "";
			this.yesNoHandleUnicodeChars.Tag = "ct_handle_unicode_chars";
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_wnd_key_down_trigger";
			// 
			// UC_wnd_keydown_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 480;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.Controls.Add(this.yesNoHandleUnicodeChars);
			this.Controls.Add(this.m_lblHandleUnicodeChars);
			this.Controls.Add(this.yesNoUseHookMonitoring);
			this.Controls.Add(this.m_lblUseHookMonitoring);
			this.Controls.Add(this.supportKeyShft);
			this.Controls.Add(this.m_lblShift);
			this.Controls.Add(this.supportKeyCtrl);
			this.Controls.Add(this.m_lblCtrl);
			this.Controls.Add(this.supportKeyAlt);
			this.Controls.Add(this.m_lblAlt);
			this.Controls.Add(this.m_txtKey);
			this.Controls.Add(this.m_lblKey);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 540;
			this.Name = "UC_wnd_keydown_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblKey, 0);
			this.Controls.SetChildIndex(this.m_txtKey, 0);
			this.Controls.SetChildIndex(this.m_lblAlt, 0);
			this.Controls.SetChildIndex(this.supportKeyAlt, 0);
			this.Controls.SetChildIndex(this.m_lblCtrl, 0);
			this.Controls.SetChildIndex(this.supportKeyCtrl, 0);
			this.Controls.SetChildIndex(this.m_lblShift, 0);
			this.Controls.SetChildIndex(this.supportKeyShft, 0);
			this.Controls.SetChildIndex(this.m_lblUseHookMonitoring, 0);
			this.Controls.SetChildIndex(this.yesNoUseHookMonitoring, 0);
			this.Controls.SetChildIndex(this.m_lblHandleUnicodeChars, 0);
			this.Controls.SetChildIndex(this.yesNoHandleUnicodeChars, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
