using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// The authentication service group named directly: the groups (auth_groups) come from the
	/// base panel. The node has no regular expression, so the base panel's pattern box is hidden.
	/// </summary>
	public class UC_direct_auth_group_info : GalmeTia.UC_base_auth_info_with_auth_groups
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_direct_auth_group_info()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_direct_auth_group_info));
            this.SuspendLayout();
            // 
            // m_lblRegex
            // 
            this.m_lblRegex.Visible = false;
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
            this.txtRegex.Visible = false;
            // 
            // UC_direct_auth_group_info
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "UC_direct_auth_group_info";
            this.Tag = "pn_direct_auth_group_info";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
