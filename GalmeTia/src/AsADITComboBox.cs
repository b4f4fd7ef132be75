/*
 * Combo box that lists account data item templates from the provider's document and appends two
 * fixed entries. The constructor gives the provider's document to the base class and sets the
 * selection XPath. GetItemsList then adds the fixed entries after whatever the base class builds.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    public class AsADITComboBox : AsDataComboBox
    {
        public AsADITComboBox()
        {
            XmlNode xnAllData;
            ADTDataProv.GetInstance().GetADITDataXML(out xnAllData);

            // When the provider has no document, the clone is null, so the base class gets only
            // the XPath.
            if (xnAllData != null && xnAllData.OwnerDocument != null)
            {
                this.SetAllDataDoc(xnAllData.OwnerDocument);
            }

            this.SetSelectionXPath("/all_data/account_data_item_template");
        }

        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> lstItems = base.GetItemsList();

            // The fixed ids auth_moniker and otp follow the base items and take their display text
            // from the resource provider.
            AsDataComboBoxItem cboi = new AsDataComboBoxItem();
            cboi.m_sId = "auth_moniker";
            cboi.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_FirstAuthMoniker");
            lstItems.Add(cboi);

            cboi = new AsDataComboBoxItem();
            cboi.m_sId = "otp";
            cboi.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_OTP");
            lstItems.Add(cboi);

            return lstItems;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsADITComboBox));
            
            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            this.Name = "AsADITComboBox";
            
            this.ResumeLayout(false);
        }
    }
}
