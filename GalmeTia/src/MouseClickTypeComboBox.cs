/*
 * Defines a drop-list combo box choosing between single and double click, stored as "single_click"
 * and "double_click" with localized labels. The constructor sets DefaultItem to the single-click
 * id, so that string must keep matching the id built in GetItemsList.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Summary description for MouseClickTypeComboBox.
    /// </summary>
    public class MouseClickTypeComboBox : BaseDropListComboBox
    {

        /// <summary>
        /// abstract function of base class
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> l = new List<AsDataComboBoxItem>();
			AsDataComboBoxItem dcbiSingleClick = new AsDataComboBoxItem();
            AsDataComboBoxItem dcbiDoubleClick = new AsDataComboBoxItem();
            dcbiSingleClick.m_sId = "single_click";
            dcbiSingleClick.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_SingleClick");

            dcbiDoubleClick.m_sId = "double_click";
            dcbiDoubleClick.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_DoubleClick");

            // Single click is added first, so the default choice is also the first entry listed.
            l.Add(dcbiSingleClick);
            l.Add(dcbiDoubleClick);

            return l;
        }

        /// <summary>
        /// Constructor of MouseClickTypeComboBox.
        /// </summary>
        public MouseClickTypeComboBox()
        {
            // Default item
            DefaultItem = "single_click";
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MouseClickTypeComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "MouseClickTypeComboBox";
            this.ResumeLayout(false);
        }
    }
}
