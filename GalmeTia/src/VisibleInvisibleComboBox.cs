using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Combobox with visible/invisible values
    /// </summary>
    public class VisibleInvisibleComboBox : BaseDropListComboBox
    {
        /// <summary>
        /// The ids "1" (visible) and "0" (invisible) are the values stored; the text is localized.
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();

            AsDataComboBoxItem visible = new AsDataComboBoxItem();
            visible.m_sId = "1";
            visible.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Visible");

            AsDataComboBoxItem invisible = new AsDataComboBoxItem();
            invisible.m_sId = "0";
            invisible.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Invisible");

            list.Add(visible);
            list.Add(invisible);
            return list;
        }
    }
}
