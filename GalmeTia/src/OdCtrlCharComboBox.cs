using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Control characters of an owner-drawn injection sequence. The ids are the element names the
    /// profile stores under od_control_char (tab, enter, backspace, del); the text is localized.
    /// </summary>
    public class OdCtrlCharComboBox : BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            list.Add(new AsDataComboBoxItem("tab", ASResourceProvider.GetInstance().GetString("AS_RES_TabKey"), "<tab/>"));
            list.Add(new AsDataComboBoxItem("enter", ASResourceProvider.GetInstance().GetString("AS_RES_EnterKey"), "<enter/>"));
            list.Add(new AsDataComboBoxItem("backspace", ASResourceProvider.GetInstance().GetString("AS_RES_BackSpaceKey"), "<backspace/>"));
            list.Add(new AsDataComboBoxItem("del", ASResourceProvider.GetInstance().GetString("AS_RES_DeleteKey"), "<del/>"));
            return list;
        }
    }
}
