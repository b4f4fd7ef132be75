using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_base_auth_info_with_auth_groups.
	/// </summary>
	public class UC_base_auth_info_with_auth_groups : UC_base_auth_info_with_auth_groups_no_ns
	{
		private System.ComponentModel.Container components = null;

		public UC_base_auth_info_with_auth_groups()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_base_auth_info_with_auth_groups));
			this.SuspendLayout();
			// 
			// authGroupsSelector1
			// 
			this.authGroupsSelector1.SelectedAuthGroups = ((System.Collections.ArrayList)(resources.GetObject("authGroupsSelector1.SelectedAuthGroups")));
			// 
			// txtRegex
			// 
			resources.ApplyResources(this.txtRegex, "txtRegex");
			// 
			// UC_base_auth_info_with_auth_groups
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UC_base_auth_info_with_auth_groups";
			this.Tag = "pn_base_auth_info_with_auth_groups";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only passes the call on. The base clears the pattern box and rebinds the group selector.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			base.ClearFormEditor (xn);
		}

		/// <summary>
		/// Adds nothing of its own. It passes loading straight to the base, which fills the pattern
		/// box and the group selector.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// This call will load the appropriate XML data into the user interface controls

			return base.LoadFormEditor (xnIn);
		}

		/// <summary>
		/// Adds nothing of its own. Saving is left to the base, which writes regex and auth_groups
		/// under the first child of the node passed in.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// This call will save the user interface controls to the appropriate XML nodes

			return base.SaveFormEditor(xnIn);
		}
	}
}
