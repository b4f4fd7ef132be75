using System;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Template selector for owner-drawn screens: the same source list and ordered target list as
	/// the mainframe selector, offering the account data items and the owner-drawn keys that an
	/// owner-drawn login screen can inject.
	/// </summary>
	public class UCTmplODInjItemSelector : UCTmplMfInjItemSelector
	{
		public UCTmplODInjItemSelector()
		{
			listBoxSrc.Items.Clear();
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_ciuser"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_cspwd"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_cisecondkey"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar, "tab,1"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar, "enter,1"));
			Clear();
		}
	}
}
