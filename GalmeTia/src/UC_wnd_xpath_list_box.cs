/*
 * Data-transfer editor with a signature field that adds no controls of its own and only sets the
 * signature control to the fourth type flag.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class UC_wnd_xpath_list_box : UC_base_data_transfer_item_with_sig {
		private System.ComponentModel.Container components;

		public UC_wnd_xpath_list_box() {
			InitializeComponent();
			m_ssSignature.SetTypes(false, false, false, true, false, false);
		}

		protected override void Dispose( bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_list_box));
			this.SuspendLayout();
			// 
			// UC_wnd_xpath_list_box
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UC_wnd_xpath_list_box";
			this.Tag = "pn_base_data_transfer_item_with_sig";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
