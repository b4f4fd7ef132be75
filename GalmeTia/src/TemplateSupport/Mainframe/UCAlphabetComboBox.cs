using System.Collections.Generic;

namespace GalmeTia.TemplateSupport.Mainframe
{
    /// <summary>
    /// The letters A to Z, each used as id, text and XML fragment.
    /// </summary>
    public class UCAlphabetComboBox : BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            for (char c = 'A'; c <= 'Z'; c++)
            {
                list.Add(new AsDataComboBoxItem(c.ToString(), c.ToString(), c.ToString()));
            }
            return list;
        }
    }
}
