/*
 * Builds the editor panel for the stop-collecting-keyboard-input action from the inherited
 * signature control, a signature label and an advanced-options panel, with text and layout taken
 * from the form's resources. It keeps no settings of its own and overrides no load, save or clear
 * method.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia
{
	public class UC_stop_collecting_keyboard_input_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_stop_collecting_keyboard_input_action()
		{
			InitializeComponent();
			// Only the fourth of the six SetTypes flags is true here.
			this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_stop_collecting_keyboard_input_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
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
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			this.advancedOptionsWithAutoLogonCheck1.FlipForBidi = true;
			this.advancedOptionsWithAutoLogonCheck1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_stop_collecting_keyboard_input_action";
			// 
			// UC_stop_collecting_keyboard_input_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 295;
			this.Name = "UC_stop_collecting_keyboard_input_action";
			this.Tag = "pn_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
