using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Click trigger panel; all its behaviour comes from the base web element trigger, and
	/// this class only sets the layout and the tag.
	/// </summary>
	public class UC_web_click_item_trigger : UC_web_basic_elem_trigger_type
	{
		private System.ComponentModel.IContainer components;

		public UC_web_click_item_trigger()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base web element trigger releases the signature controls, so this call must
			// always run.
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_click_item_trigger));
			this.SuspendLayout();
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 290;
			this.DescriptionTopLocation = 350;
			this.Name = "UC_web_click_item_trigger";
			this.Tag = "pn_web_click_item_trigger";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
