using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// A field of the SSO items that is the currently focused control (deprecated kind). The
	/// control is the one that has the focus, so the item has no signature to edit and the
	/// signature box of the base class is hidden; the account data item, regular expression and
	/// append choice come from the base class.
	/// </summary>
	public class UC_wnd_xpath_cur_active_acc_data_sso_item : UC_base_sso_item_with_signature
	{
		private LabelAdvanced labelAdvanced1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public UC_wnd_xpath_cur_active_acc_data_sso_item() : base()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_cur_active_acc_data_sso_item));
			this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.Visible = false;
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			// 
			// yesNoComboBox1
			// 
			resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
			// 
			// m_lblAppendToExisting
			// 
			resources.ApplyResources(this.m_lblAppendToExisting, "m_lblAppendToExisting");
			// 
			// labelAdvanced1
			// 
			resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
			this.labelAdvanced1.Name = "labelAdvanced1";
			// 
			// UC_wnd_xpath_cur_active_acc_data_sso_item
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAdvanced1);
			this.Name = "UC_wnd_xpath_cur_active_acc_data_sso_item";
			this.Tag = "pn_wnd_cur_active_acc_data_sso_item";
			this.Controls.SetChildIndex(this.m_lblAccDataTemplateId, 0);
			this.Controls.SetChildIndex(this.asADITComboBox1, 0);
			this.Controls.SetChildIndex(this.textBox1, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
			this.Controls.SetChildIndex(this.m_lblAppendToExisting, 0);
			this.Controls.SetChildIndex(this.labelAdvanced1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
