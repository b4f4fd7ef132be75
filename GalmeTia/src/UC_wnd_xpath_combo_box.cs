using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_wnd_xpath_combo_box.
	/// </summary>
	public class UC_wnd_xpath_combo_box : UC_base_data_transfer_item_with_sig
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This panel adds no controls of its own; it relies on the base signature control and only
		/// limits its types.
		/// </summary>
		public UC_wnd_xpath_combo_box()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The same single signature type as the other window-targeting panels.
			m_ssSignature.SetTypes(false, false, false, true, false, false);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentmanager = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_combo_box));
			this.SuspendLayout();
			// 
			// m_ssSignature
			// 
			componentmanager.ApplyResources(this.m_ssSignature, "m_ssSignature");

			// 
			// UC_wnd_xpath_combo_box
			// 
			componentmanager.ApplyResources(this, "$this");
			this.Name = "UC_wnd_xpath_combo_box";
			this.Tag = "pn_base_data_transfer_item_with_sig";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
