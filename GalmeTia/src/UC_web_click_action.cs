/*
 * Builds the editor panel for the web click action from the inherited signature control, a
 * signature label and an advanced-options panel, with text and layout taken from the form's
 * resources. It stores no settings of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia
{
	public class UC_web_click_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.ComponentModel.Container components = null;

		public UC_web_click_action()
		{
			InitializeComponent();
			// Only the third of the six SetTypes flags is true, the same set the other web action
			// panels pass.
			this.singleSignatureControl1.SetTypes(false, false, true, false, false, false);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_click_action));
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
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_web_click_action";
			// 
			// UC_web_click_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 283;
			this.Name = "UC_web_click_action";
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
