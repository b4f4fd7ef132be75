/*
 * A Windows Forms user control that reuses its base class's regex, auth-group and signature
 * controls, applies this control's localized resources to them, and adds two labels.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	public class UC_jwnd_xpath_indirect_auth_info : UC_base_auth_info_with_auth_groups_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private LabelAdvanced labelAdvanced1;
		private System.ComponentModel.Container components = null;

		public UC_jwnd_xpath_indirect_auth_info()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			singleSignatureControl1.SetTypes(false, false, false, false, false, true);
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

		/// <summary>
		/// Each SetChildIndex call moves a control to index 0, so labelAdvanced1, moved last, ends
		/// up frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_jwnd_xpath_indirect_auth_info));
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
			// UC_jwnd_xpath_indirect_auth_info
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAdvanced1);
			this.Controls.Add(this.m_lblSignature);
			this.Name = "UC_jwnd_xpath_indirect_auth_info";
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

		private void label5_Click(object sender, System.EventArgs e)
		{

		}
	}
}
