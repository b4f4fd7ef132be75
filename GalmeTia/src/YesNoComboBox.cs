using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// Combobox with yes/no values
    /// </summary>
    public class YesNoComboBox : GalmeTia.BaseDropListComboBox
    {
        /// <summary>
        /// Builds the two entries on every call, with localized text and fixed ids.
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();

            AsDataComboBoxItem boolOn = new AsDataComboBoxItem();
            AsDataComboBoxItem boolOff = new AsDataComboBoxItem();

            // Ids stay "1" and "0" whatever the language, so stored values keep meaning across
            // cultures.
            boolOn.m_sId = "1";
            boolOn.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Yes");
            boolOff.m_sId = "0";
            boolOff.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_No");

            // Yes is added first, so it is the first entry in the drop-down.
            list.Add(boolOn);
            list.Add(boolOff);
            return list;
        }

		 #region Component Designer generated code
		 
        /// <summary> 
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YesNoComboBox));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "YesNoComboBox";
            this.ResumeLayout(false);

        }

        #endregion
     }

}
