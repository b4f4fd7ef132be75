using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Editable variant of BaseDropListComboBox: the list offers the known entries, and any other
	/// text typed into the box is taken as it stands.
	/// </summary>
	public abstract class BaseDropDownComboBox : BaseDropListComboBox
	{
		public BaseDropDownComboBox()
			: base()
		{
			DropDownStyle = ComboBoxStyle.DropDown;
		}

		/// <summary>
		/// Id of the entry whose text is in the box, or else the typed text without surrounding
		/// blanks; DefaultRetString for an empty box or the default entry. Setting an id of the
		/// list chooses that entry, any other value is put into the box as text.
		/// </summary>
		public override string SelectedItem
		{
			get
			{
				string sText = this.Text == null ? "" : this.Text.Trim();
				foreach (AsDataComboBoxItem item in m_hsItems.Values)
				{
					if (item.m_sText == this.Text)
					{
						if (m_sDefaultItem != null && m_sDefaultItem.Length > 0 && item.m_sId == m_sDefaultItem)
							return DefaultRetString;
						return item.m_sId;
					}
				}
				if (sText.Length == 0 || sText == m_sDefaultItem)
					return DefaultRetString;
				return sText;
			}
			set
			{
				string sId = value;
				if ((sId == null || sId == DefaultRetString) && m_sDefaultItem != null)
					sId = m_sDefaultItem;
				AsDataComboBoxItem item = (sId == null) ? null : (AsDataComboBoxItem)m_hsItems[sId];
				if (item != null)
				{
					base.SelectedItem = sId;
					return;
				}
				this.SelectedIndex = -1;
				this.Text = (sId == null) ? "" : sId;
			}
		}
	}
}
