using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Drop-down list whose entries come from GetItemsList. Items are chosen and read back by their
	/// id (AsDataComboBoxItem.m_sId); the box shows their text. The default item is marked in the
	/// list, and reading SelectedItem while it is chosen gives DefaultRetString, so callers leave
	/// default values out of the XML.
	/// </summary>
	public abstract class BaseDropListComboBox : AutoSizeComboBox
	{
		/// <summary>
		/// What SelectedItem gives when nothing or the default item is chosen.
		/// </summary>
		public static readonly string DefaultRetString = "";

		/// <summary>
		/// Items of the current list by id.
		/// </summary>
		protected Hashtable m_hsItems = new Hashtable();

		/// <summary>
		/// Id of the default item; empty when the list has none.
		/// </summary>
		protected string m_sDefaultItem = "";

		public BaseDropListComboBox()
			: base()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Id of the default item. It takes effect at the next RefreshView.
		/// </summary>
		public string DefaultItem
		{
			get { return m_sDefaultItem; }
			set { m_sDefaultItem = value; }
		}

		/// <summary>
		/// The entries of the list, in the order they are shown.
		/// </summary>
		protected abstract List<AsDataComboBoxItem> GetItemsList();

		/// <summary>
		/// Marker added to the text of the default item, e.g. " (default)".
		/// </summary>
		protected string GetDefaultSuffix()
		{
			return " (" + ASResourceProvider.GetInstance().GetString("AS_RES_Default") + ")";
		}

		/// <summary>
		/// Rebuilds the list from GetItemsList and chooses the default item; without a default
		/// nothing is chosen.
		/// </summary>
		public virtual void RefreshView()
		{
			m_hsItems.Clear();
			Items.Clear();
			List<AsDataComboBoxItem> olItems = GetItemsList();
			foreach (AsDataComboBoxItem asdbci in olItems)
			{
				if (m_sDefaultItem != null && m_sDefaultItem != "" && asdbci.m_sId == m_sDefaultItem)
				{
					asdbci.m_sText = asdbci.m_sText + GetDefaultSuffix();
				}
				AddItem(asdbci);
				m_hsItems[asdbci.m_sId] = asdbci;
			}
			if (m_sDefaultItem != null && m_sDefaultItem.Length > 0)
			{
				this.SelectedItem = m_sDefaultItem;
			}
			else
			{
				this.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Id of the chosen item, or DefaultRetString when nothing or the default item is chosen.
		/// Setting an id chooses that item; an id that is not in the list chooses nothing.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new virtual string SelectedItem
		{
			get
			{
				AsDataComboBoxItem item = base.SelectedItem as AsDataComboBoxItem;
				if (item == null || item.m_sId == null)
					return DefaultRetString;
				if (m_sDefaultItem != null && m_sDefaultItem.Length > 0 && item.m_sId == m_sDefaultItem)
					return DefaultRetString;
				return item.m_sId;
			}
			set
			{
				string sId = value;
				// Choosing DefaultRetString means choosing the default item.
				if ((sId == null || sId == DefaultRetString) && m_sDefaultItem != null)
					sId = m_sDefaultItem;
				AsDataComboBoxItem item = (sId == null) ? null : (AsDataComboBoxItem)m_hsItems[sId];
				if (item == null)
				{
					this.SelectedIndex = -1;
					return;
				}
				base.SelectedItem = item;
			}
		}
	}
}
