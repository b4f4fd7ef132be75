using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace GalmeTia
{
	/// <summary>
	/// Panel for enabling or disabling a window control, which adds an enable or disable choice
	/// (set_enabled) to the base signature and options.
	/// </summary>
	public class UC_wnd_set_enabled_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblEnabled;
		private EnableDisableComboBox enableDisableComboBox1;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_wnd_set_enabled_action()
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

		/// <summary>
		/// The combo box is refreshed before the base clears the shared fields.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			this.enableDisableComboBox1.RefreshView();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The state is read from the set_enabled element of the action's child; nothing is
			// selected when that element is missing or empty.
			this.LoadBaseDropListWithXmlNode(this.enableDisableComboBox1, xnIn, "./child::*/set_enabled", "");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The state is written as the set_enabled element of the action's child, so load and
			// save must keep the same element name.
			this.SaveBaseDropListWithXmlElem(this.enableDisableComboBox1, xnIn, "./child::*", "set_enabled");
			return base.SaveFormEditor(xnIn);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_set_enabled_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblEnabled = new System.Windows.Forms.Label();
			this.enableDisableComboBox1 = new EnableDisableComboBox();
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
			// m_lblEnabled
			// 
			resources.ApplyResources(this.m_lblEnabled, "m_lblEnabled");
			this.m_lblEnabled.Name = "m_lblEnabled";
			// 
			// enableDisableComboBox1
			// 
			this.enableDisableComboBox1.DefaultItem = "";
			this.enableDisableComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.enableDisableComboBox1, "enableDisableComboBox1");
			this.enableDisableComboBox1.Name = "enableDisableComboBox1";
			this.enableDisableComboBox1.SelectedItem = "";
			this.enableDisableComboBox1.Tag = "ct_is_enabled";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			this.advancedOptionsWithAutoLogonCheck1.FlipForBidi = true;
			this.advancedOptionsWithAutoLogonCheck1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_wnd_set_enabled_action";
			// 
			// UC_wnd_set_enabled_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_lblEnabled);
			this.Controls.Add(this.enableDisableComboBox1);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 144;
			this.Name = "UC_wnd_set_enabled_action";
			this.Tag = "pn_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.enableDisableComboBox1, 0);
			this.Controls.SetChildIndex(this.m_lblEnabled, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
