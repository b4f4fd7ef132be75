using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Authentication service information read from a web control, found by its web signature. Adds
	/// only a signature label and labelAdvanced1; the pattern field, group selector and signature
	/// control come from the base panel.
	/// </summary>
	public class UC_web_xpath_indirect_auth_info : GalmeTia.UC_base_auth_info_with_auth_groups_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private GalmeTia.LabelAdvanced labelAdvanced1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_xpath_indirect_auth_info()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// SetTypes runs after InitializeComponent, which creates and applies resources to
			// singleSignatureControl1 first; only the web element signature type is offered.
			this.singleSignatureControl1.SetTypes(false, false, true, false, false, false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only disposes the designer container on explicit disposal; base.Dispose still runs
			// either way so inherited controls are released.
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_xpath_indirect_auth_info));
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
            this.SuspendLayout();
            // 
            // singleSignatureControl1
            // 
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            // 
            // m_lblRegex
            // 
            resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
            // 
            // authGroupsSelector1
            // 
            resources.ApplyResources(this.authGroupsSelector1, "authGroupsSelector1");
            this.authGroupsSelector1.SelectedAuthGroups = ((System.Collections.ArrayList)(resources.GetObject("authGroupsSelector1.SelectedAuthGroups")));
            // 
            // m_lblAuthGroups
            // 
            resources.ApplyResources(this.m_lblAuthGroups, "m_lblAuthGroups");
            // 
            // txtRegex
            // 
            resources.ApplyResources(this.txtRegex, "txtRegex");
            // 
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            // 
            // labelAdvanced1
            // 
            resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
            this.labelAdvanced1.Name = "labelAdvanced1";
            // 
            // UC_web_xpath_indirect_auth_info
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelAdvanced1);
            this.Controls.Add(this.m_lblSignature);
            this.Name = "UC_web_xpath_indirect_auth_info";
            this.Tag = "pn_base_auth_info_with_auth_groups_sig";
            this.Controls.SetChildIndex(this.txtRegex, 0);
            this.Controls.SetChildIndex(this.m_lblRegex, 0);
            this.Controls.SetChildIndex(this.authGroupsSelector1, 0);
            this.Controls.SetChildIndex(this.m_lblAuthGroups, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.labelAdvanced1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
            

		}
		#endregion
	}
}
