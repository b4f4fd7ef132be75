namespace GalmeTia
{
	partial class UC_account_data_template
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_account_data_template));
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_lblFormatString = new System.Windows.Forms.Label();
			this.m_txtFormatString = new System.Windows.Forms.TextBox();
			this.m_lstItems = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.m_btnDetails = new System.Windows.Forms.Button();
			this.m_lblAccDataItems = new System.Windows.Forms.Label();
			this.m_lblDisplayName = new System.Windows.Forms.Label();
			this.m_txtDisplayName = new System.Windows.Forms.TextBox();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_txtDescription = new System.Windows.Forms.TextBox();
			this.m_lblId = new System.Windows.Forms.Label();
			this.m_txtId = new System.Windows.Forms.TextBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblFormatString
			// 
			resources.ApplyResources(this.m_lblFormatString, "m_lblFormatString");
			this.m_lblFormatString.Name = "m_lblFormatString";
			// 
			// m_txtFormatString
			// 
			resources.ApplyResources(this.m_txtFormatString, "m_txtFormatString");
			this.m_txtFormatString.Name = "m_txtFormatString";
			this.m_txtFormatString.ReadOnly = true;
			this.m_txtFormatString.Tag = "ct_format_string";
			// 
			// m_lstItems
			// 
			this.m_lstItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader3,
				this.columnHeader4});
			this.m_lstItems.FullRowSelect = true;
			this.m_lstItems.GridLines = true;
			this.m_lstItems.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				((System.Windows.Forms.ListViewItem)(resources.GetObject("m_lstItems.Items"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("m_lstItems.Items1"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("m_lstItems.Items2"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("m_lstItems.Items3")))});
			resources.ApplyResources(this.m_lstItems, "m_lstItems");
			this.m_lstItems.Name = "m_lstItems";
			this.m_lstItems.Tag = "ct_account_data_items";
			this.m_lstItems.UseCompatibleStateImageBehavior = false;
			this.m_lstItems.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// m_btnDetails
			// 
			resources.ApplyResources(this.m_btnDetails, "m_btnDetails");
			this.m_btnDetails.Name = "m_btnDetails";
			this.m_btnDetails.Tag = "ct_details";
			// 
			// m_lblAccDataItems
			// 
			resources.ApplyResources(this.m_lblAccDataItems, "m_lblAccDataItems");
			this.m_lblAccDataItems.Name = "m_lblAccDataItems";
			// 
			// m_lblDisplayName
			// 
			resources.ApplyResources(this.m_lblDisplayName, "m_lblDisplayName");
			this.m_lblDisplayName.Name = "m_lblDisplayName";
			// 
			// m_txtDisplayName
			// 
			resources.ApplyResources(this.m_txtDisplayName, "m_txtDisplayName");
			this.m_txtDisplayName.Name = "m_txtDisplayName";
			this.m_txtDisplayName.ReadOnly = true;
			this.m_txtDisplayName.Tag = "ct_display_name";
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			this.m_lblDescription.Click += new System.EventHandler(this.label1_Click);
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.ReadOnly = true;
			this.m_txtDescription.Tag = "ct_description";
			// 
			// m_lblId
			// 
			resources.ApplyResources(this.m_lblId, "m_lblId");
			this.m_lblId.Name = "m_lblId";
			// 
			// m_txtId
			// 
			resources.ApplyResources(this.m_txtId, "m_txtId");
			this.m_txtId.Name = "m_txtId";
			this.m_txtId.ReadOnly = true;
			this.m_txtId.Tag = "ct_adt_id";
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.m_btnDetails);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// UC_account_data_template
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.m_lblFormatString);
			this.Controls.Add(this.m_txtFormatString);
			this.Controls.Add(this.m_lstItems);
			this.Controls.Add(this.m_lblAccDataItems);
			this.Controls.Add(this.m_lblDisplayName);
			this.Controls.Add(this.m_txtDisplayName);
			this.Controls.Add(this.m_lblDescription);
			this.Controls.Add(this.m_txtDescription);
			this.Controls.Add(this.m_lblId);
			this.Controls.Add(this.m_txtId);
			this.Name = "UC_account_data_template";
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label m_lblFormatString;
		private System.Windows.Forms.TextBox m_txtFormatString;
		private System.Windows.Forms.ListView m_lstItems;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button m_btnDetails;
		private System.Windows.Forms.Label m_lblAccDataItems;
		private System.Windows.Forms.Label m_lblDisplayName;
		private System.Windows.Forms.TextBox m_txtDisplayName;
		private System.Windows.Forms.Label m_lblDescription;
		private System.Windows.Forms.TextBox m_txtDescription;
		private System.Windows.Forms.Label m_lblId;
		public System.Windows.Forms.TextBox m_txtId;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
