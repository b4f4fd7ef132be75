using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace GalmeTia
{
	/// <summary>
	/// Panel for setting a window check box's state, which adds a checked or unchecked choice to the
	/// base signature and options.
	/// </summary>
	public class UC_wnd_set_check_box_state_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblCheckBoxState;
		private CheckedUncheckedComboBox yesNoChecked;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_wnd_set_check_box_state_action()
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
			this.yesNoChecked.RefreshView();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The state is read from a set_checked element under any child of the node, with an
			// empty default when that element is missing.
			this.LoadBaseDropListWithXmlNode(this.yesNoChecked, xnIn, "./child::*/set_checked", "");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The state is written as a set_checked element under the node's children, so load and
			// save must keep the same element name.
			this.SaveBaseDropListWithXmlElem(this.yesNoChecked, xnIn, "./child::*", "set_checked");
			return base.SaveFormEditor(xnIn);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_set_check_box_state_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblCheckBoxState = new System.Windows.Forms.Label();
			this.yesNoChecked = new CheckedUncheckedComboBox();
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
			// m_lblCheckBoxState
			// 
			resources.ApplyResources(this.m_lblCheckBoxState, "m_lblCheckBoxState");
			this.m_lblCheckBoxState.Name = "m_lblCheckBoxState";
			// 
			// yesNoChecked
			// 
			this.yesNoChecked.DefaultItem = "";
			this.yesNoChecked.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.yesNoChecked, "yesNoChecked");
			this.yesNoChecked.Name = "yesNoChecked";
			this.yesNoChecked.SelectedItem = "";
			this.yesNoChecked.Tag = "ct_check_box_state";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			this.advancedOptionsWithAutoLogonCheck1.FlipForBidi = true;
			this.advancedOptionsWithAutoLogonCheck1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_wnd_set_check_box_state_action";
			// 
			// UC_wnd_set_check_box_state_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_lblCheckBoxState);
			this.Controls.Add(this.yesNoChecked);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 144;
			this.Name = "UC_wnd_set_check_box_state_action";
			this.Tag = "pn_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.yesNoChecked, 0);
			this.Controls.SetChildIndex(this.m_lblCheckBoxState, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
