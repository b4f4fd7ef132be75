using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// A field of the SSO items that is a Windows control, found by its window signature; the
	/// account data item, regular expression and append choice come from the base class.
	/// </summary>
	public class UC_wnd_xpath_acc_data_sso_item : UC_base_sso_item_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private LabelAdvanced labelAdvanced1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public UC_wnd_xpath_acc_data_sso_item() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_acc_data_sso_item));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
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
			// UC_wnd_xpath_acc_data_sso_item
			// 
			this.AdvancedOptionsTopLine = 109;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAdvanced1);
			this.Controls.Add(this.m_lblSignature);
			this.Name = "UC_wnd_xpath_acc_data_sso_item";
			this.Tag = "pn_wnd_xpath_acc_data_sso_item";
			this.Controls.SetChildIndex(this.m_lblAccDataTemplateId, 0);
			this.Controls.SetChildIndex(this.asADITComboBox1, 0);
			this.Controls.SetChildIndex(this.textBox1, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
			this.Controls.SetChildIndex(this.m_lblAppendToExisting, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.labelAdvanced1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
