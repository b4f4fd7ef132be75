/*
 * Defines a drop-list combo box with exactly two choices, disable and enable, stored as ids "0"
 * and "1" and shown with localized text from the resource provider. The GetItemsList override
 * builds new entries on each call, and the constructor adds no setup of its own.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Summary description for EnableDisableComboBox.
    /// </summary>
    public class EnableDisableComboBox : BaseDropListComboBox
    {
        /// <summary>
        /// abstract function of base class
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> l = new List<AsDataComboBoxItem>();
			AsDataComboBoxItem dcbiEnable = new AsDataComboBoxItem();
            AsDataComboBoxItem dcbiDisable = new AsDataComboBoxItem();
            dcbiEnable.m_sId = "1";
            dcbiEnable.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Enable");

            dcbiDisable.m_sId = "0";
            dcbiDisable.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Disable");
            
            // Disable is added first, so the list shows Disable then Enable, in ascending id
            // order.
            l.Add(dcbiDisable);
            l.Add(dcbiEnable);

            return l;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnableDisableComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "EnableDisableComboBox";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor of EnableDisableComboBox.
        /// </summary>
        public EnableDisableComboBox()
        {
        }
    }
}
