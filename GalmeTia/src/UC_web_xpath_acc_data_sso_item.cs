#pragma warning disable
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	public partial class UC_web_xpath_acc_data_sso_item :  UC_base_sso_item_with_signature
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public UC_web_xpath_acc_data_sso_item() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Unlike the menu click trigger, this item enables only the third signature type.
			this.singleSignatureControl1.SetTypes(false, false, true, false, false, false);
		}
	}
}
#pragma warning restore
