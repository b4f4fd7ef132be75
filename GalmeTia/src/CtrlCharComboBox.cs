using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Control characters an injection sequence can send. The ids are the element names the
    /// profile stores under control_char (tab, enter); the text is localized.
    /// </summary>
    public class CtrlCharComboBox : BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            list.Add(new AsDataComboBoxItem("tab", ASResourceProvider.GetInstance().GetString("AS_RES_TabKey"), "<tab/>"));
            list.Add(new AsDataComboBoxItem("enter", ASResourceProvider.GetInstance().GetString("AS_RES_EnterKey"), "<enter/>"));
            return list;
        }
    }
}
