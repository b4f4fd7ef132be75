using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Authentication service information taken from the mainframe screen's output: the regular
	/// expression that picks it out and the groups it must belong to, both from the base panel; the
	/// node has nothing else.
	/// </summary>
	public class UC_mf_screen_output_indirect_auth_info : GalmeTia.UC_base_auth_info_with_auth_groups
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_mf_screen_output_indirect_auth_info()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_mf_screen_output_indirect_auth_info));
            this.SuspendLayout();
            // 
            // m_lblRegex
            // 
            resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
            // 
            // authGroupsSelector1
            // 
            resources.ApplyResources(this.authGroupsSelector1, "authGroupsSelector1");
            // 
            // m_lblAuthGroups
            // 
            resources.ApplyResources(this.m_lblAuthGroups, "m_lblAuthGroups");
            // 
            // txtRegex
            // 
            resources.ApplyResources(this.txtRegex, "txtRegex");
            // 
            // UC_mf_screen_output_indirect_auth_info
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "UC_mf_screen_output_indirect_auth_info";
            this.Tag = "pn_base_auth_info_with_auth_groups";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
