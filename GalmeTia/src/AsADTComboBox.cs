/*
 * Same setup as the item-template box, but it selects account_data_template and adds no fixed
 * entries.
 */
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    public class AsADTComboBox : AsDataComboBox
    {
        public AsADTComboBox()
        {
            XmlNode xnAllData;
            ADTDataProv.GetInstance().GetADTDataXML(out xnAllData);

            if (xnAllData != null && xnAllData.OwnerDocument != null)
            {
                this.SetAllDataDoc(xnAllData.OwnerDocument);
            }

            this.SetSelectionXPath("/all_data/account_data_template");
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsADTComboBox));

            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            this.Name = "AsADTComboBox";
            
            this.ResumeLayout(false);
        }
    }
}
