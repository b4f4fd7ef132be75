/*
 * Supplies a two-entry drop list for a boolean value: id "1" with the localized Checked text and
 * id "0" with the localized Unchecked text.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

namespace GalmeTia
{
    public class CheckedUncheckedComboBox: BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList ()		
        {
            List<AsDataComboBoxItem> arl = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem acItemCh = new AsDataComboBoxItem();
            AsDataComboBoxItem acItemUnCh = new AsDataComboBoxItem();

            // The ids "1" and "0" identify the choice, and the texts only affect what is
            // displayed. Checked is listed first.
            acItemCh.m_sId = "1";
            acItemCh.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Checked");

            acItemUnCh.m_sId = "0";
            acItemUnCh.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Unchecked");

            arl.Add(acItemCh);
            arl.Add(acItemUnCh);

            return arl;
        }
    

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckedUncheckedComboBox));
            this.SuspendLayout();
            // 
            // CheckedUncheckedComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "CheckedUncheckedComboBox";
            this.ResumeLayout(false);

        }
    #endregion
    }
}
