using System.Collections.Generic;

namespace GalmeTia.Wizard
{
    /// <summary>
    /// Maximum length of an injected field: the localized "Unlimited" entry first, whose id is its
    /// own text, then 1 to 32.
    /// </summary>
    public class UCLengthComboBox : BaseDropListComboBox
    {
        private const int mc_nMaxLength = 32;

        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            string sUnlimited = ASResourceProvider.GetInstance().GetString("AS_RES_Unlimited");
            list.Add(new AsDataComboBoxItem(sUnlimited, sUnlimited, ""));
            for (int i = 1; i <= mc_nMaxLength; i++)
            {
                list.Add(new AsDataComboBoxItem(i.ToString(), i.ToString(), ""));
            }
            return list;
        }
    }
}
