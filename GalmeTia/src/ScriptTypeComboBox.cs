using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Combobox with the script languages. The ids are the names the script checker and the
    /// profile's language attribute use; the text is localized.
    /// </summary>
    public class ScriptTypeComboBox : BaseDropListComboBox
    {
        /// <summary>
        /// VBScript first, then JScript.
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();

            AsDataComboBoxItem vbScript = new AsDataComboBoxItem();
            vbScript.m_sId = "VBScript";
            vbScript.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_VBScript");

            AsDataComboBoxItem jScript = new AsDataComboBoxItem();
            jScript.m_sId = "JScript";
            jScript.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_JScript");

            list.Add(vbScript);
            list.Add(jScript);
            return list;
        }
    }
}
