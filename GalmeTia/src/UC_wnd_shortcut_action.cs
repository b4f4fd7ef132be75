/*
 * Edits a keyboard-shortcut action stored in XML. LoadFormEditor fills the three modifier boxes
 * and the key box from shortcut_string under the action's child element. SaveFormEditor writes the
 * key first and then sets or removes each modifier attribute on that same element. ClearFormEditor
 * resets all four controls, and each method finishes by handing the node to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Panel for the action that sends a keyboard shortcut to a window: the key is the text of
	/// shortcut_string, and each checked modifier is an attribute of it (ctrl, alt, shft) set to
	/// "1"; an unchecked modifier has no attribute. The window signature and auto-logon options
	/// come from the base class.
	/// </summary>
	public class UC_wnd_shortcut_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblShortcut;
		private System.Windows.Forms.CheckBox m_chkCtrl;
		private System.Windows.Forms.CheckBox m_chkAlt;
		private System.Windows.Forms.CheckBox m_chkShift;
		private System.Windows.Forms.Label m_lblKey;
		private System.Windows.Forms.TextBox m_txtKey;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_wnd_shortcut_action()
		{
			InitializeComponent();
			this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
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

		public override void ClearFormEditor(XmlNode xn)
		{
			// Clearing unchecks every modifier, so a panel reused for a new action saves no
			// leftover ctrl, alt or shft attribute.
			m_chkCtrl.Checked = false;
			m_chkAlt.Checked = false;
			m_chkShift.Checked = false;
			m_txtKey.Text = "";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// Each modifier is read from an attribute of the same shortcut_string element whose
			// text becomes the key.
			LoadCheckBoxWithXmlNode(m_chkCtrl, xnIn, "./child::*/shortcut_string/@ctrl");
			LoadCheckBoxWithXmlNode(m_chkAlt, xnIn, "./child::*/shortcut_string/@alt");
			LoadCheckBoxWithXmlNode(m_chkShift, xnIn, "./child::*/shortcut_string/@shft");
			LoadTextBoxWithXmlNode(m_txtKey, xnIn, "./child::*/shortcut_string");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The element stays even with no key, as the action's default XML has it.
			SaveTextBoxWithXmlNode(m_txtKey, xnIn, "./child::*", "shortcut_string", null);
			// The element is looked up only after the key is saved, so the modifiers are written
			// onto the element that was just saved.
			XmlNode xnShortcut = xnIn.SelectSingleNode("./child::*/shortcut_string");
			SaveModifier(m_chkCtrl, xnShortcut, "ctrl");
			SaveModifier(m_chkAlt, xnShortcut, "alt");
			SaveModifier(m_chkShift, xnShortcut, "shft");
			return base.SaveFormEditor(xnIn);
		}

		/// <summary>
		/// A checked modifier is the attribute set to "1"; an unchecked one is no attribute.
		/// </summary>
		private void SaveModifier(CheckBox chk, XmlNode xnShortcut, string sAttrib)
		{
			// If no shortcut_string element exists, the modifier is dropped rather than creating
			// the element here.
			if (xnShortcut == null)
				return;
			if (chk.Checked)
			{
				XmlAttribute xa;
				DataUtils.CheckAndAppendAttribute(xnShortcut, sAttrib, out xa);
				xa.Value = "1";
			}
			else
			{
				// Removing the attribute rather than writing "0" makes an unchecked modifier save
				// the same as one that was never set.
				DeleteChildAttribute(xnShortcut, sAttrib);
			}
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_shortcut_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblShortcut = new System.Windows.Forms.Label();
			this.m_chkCtrl = new System.Windows.Forms.CheckBox();
			this.m_chkAlt = new System.Windows.Forms.CheckBox();
			this.m_chkShift = new System.Windows.Forms.CheckBox();
			this.m_lblKey = new System.Windows.Forms.Label();
			this.m_txtKey = new System.Windows.Forms.TextBox();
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
			// m_lblShortcut
			// 
			resources.ApplyResources(this.m_lblShortcut, "m_lblShortcut");
			this.m_lblShortcut.Name = "m_lblShortcut";
			// 
			// m_chkCtrl
			// 
			resources.ApplyResources(this.m_chkCtrl, "m_chkCtrl");
			this.m_chkCtrl.Name = "m_chkCtrl";
			this.m_chkCtrl.Tag = "ct_shortcut_ctrl";
			this.m_chkCtrl.UseVisualStyleBackColor = true;
			// 
			// m_chkAlt
			// 
			resources.ApplyResources(this.m_chkAlt, "m_chkAlt");
			this.m_chkAlt.Name = "m_chkAlt";
			this.m_chkAlt.Tag = "ct_shortcut_alt";
			this.m_chkAlt.UseVisualStyleBackColor = true;
			// 
			// m_chkShift
			// 
			resources.ApplyResources(this.m_chkShift, "m_chkShift");
			this.m_chkShift.Name = "m_chkShift";
			this.m_chkShift.Tag = "ct_shortcut_shft";
			this.m_chkShift.UseVisualStyleBackColor = true;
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
			this.m_txtKey.Tag = "ct_shortcut_string";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_wnd_shortcut_action";
			// 
			// UC_wnd_shortcut_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_txtKey);
			this.Controls.Add(this.m_lblKey);
			this.Controls.Add(this.m_chkShift);
			this.Controls.Add(this.m_chkAlt);
			this.Controls.Add(this.m_chkCtrl);
			this.Controls.Add(this.m_lblShortcut);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 170;
			this.Name = "UC_wnd_shortcut_action";
			this.Tag = "pn_wnd_shortcut_action";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblShortcut, 0);
			this.Controls.SetChildIndex(this.m_chkCtrl, 0);
			this.Controls.SetChildIndex(this.m_chkAlt, 0);
			this.Controls.SetChildIndex(this.m_chkShift, 0);
			this.Controls.SetChildIndex(this.m_lblKey, 0);
			this.Controls.SetChildIndex(this.m_txtKey, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
