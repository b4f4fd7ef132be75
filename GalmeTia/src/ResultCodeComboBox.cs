/*
 * Builds the two-entry list for a result-code drop-down: value "0" shown with the localized OK
 * text, then value "1" with the localized error text.
 */
#pragma warning disable
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GalmeTia
{
	public class ResultCodeComboBox : BaseDropListComboBox
	{
		/// <summary>
		/// A fresh list is built, and both captions are looked up again, on every call.
		/// </summary>
		protected override List<AsDataComboBoxItem> GetItemsList()
		{
			List<AsDataComboBoxItem> combolist = new List<AsDataComboBoxItem>();

			AsDataComboBoxItem ok = new AsDataComboBoxItem("0", ASResourceProvider.GetInstance().GetString("AS_RES_Ok"), "");
			AsDataComboBoxItem error = new AsDataComboBoxItem("1", ASResourceProvider.GetInstance().GetString("AS_RES_Error"), "");

			combolist.Add(ok);
			combolist.Add(error);

			return combolist;
		}

		private void InitializeComponent()
		{ 
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultCodeComboBox));
			this.SuspendLayout();

			resources.ApplyResources(this, "$this");
			this.Name = "ResultCodeComboBox";
			this.Tag = "ct_result_code";

			this.ResumeLayout(false);
		}
	}
}
#pragma warning restore
