namespace GalmeTia
{
	partial class UC_application
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_application));
			this.m_lblId = new System.Windows.Forms.Label();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_txtDescription = new System.Windows.Forms.TextBox();
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.m_txtId = new System.Windows.Forms.TextBox();
			this.m_apPolicies = new ApplicationPolicies();
			this.applicationCultures1 = new ApplicationCultures();
			this.SuspendLayout();
			// 
			// m_lblId
			// 
			resources.ApplyResources(this.m_lblId, "m_lblId");
			this.m_lblId.Name = "m_lblId";
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.Tag = "ct_description";
			// 
			// m_lblName
			// 
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			// 
			// m_txtName
			// 
			resources.ApplyResources(this.m_txtName, "m_txtName");
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.Tag = "ct_name";
			// 
			// m_txtId
			// 
			resources.ApplyResources(this.m_txtId, "m_txtId");
			this.m_txtId.Name = "m_txtId";
			this.m_txtId.Tag = "ct_application_id";
			// 
			// m_apPolicies
			// 
			this.m_apPolicies.ChildItemCount = 0;
			resources.ApplyResources(this.m_apPolicies, "m_apPolicies");
			this.m_apPolicies.Name = "m_apPolicies";
			this.m_apPolicies.Tag = "pn_application";
			// 
			// applicationCultures1
			// 
			this.applicationCultures1.ChildItemCount = 0;
			resources.ApplyResources(this.applicationCultures1, "applicationCultures1");
			this.applicationCultures1.Name = "applicationCultures1";
			this.applicationCultures1.Tag = "pn_application";
			// 
			// UC_application
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.applicationCultures1);
			this.Controls.Add(this.m_apPolicies);
			this.Controls.Add(this.m_lblId);
			this.Controls.Add(this.m_lblDescription);
			this.Controls.Add(this.m_txtDescription);
			this.Controls.Add(this.m_lblName);
			this.Controls.Add(this.m_txtName);
			this.Controls.Add(this.m_txtId);
			this.Name = "UC_application";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label m_lblId;
		private System.Windows.Forms.Label m_lblDescription;
		private System.Windows.Forms.TextBox m_txtDescription;
		private System.Windows.Forms.Label m_lblName;
		private System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.TextBox m_txtId;
		private ApplicationPolicies m_apPolicies;
		private ApplicationCultures applicationCultures1;
	}
}
