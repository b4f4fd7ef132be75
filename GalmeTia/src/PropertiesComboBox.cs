/*
 * Supplies a combo box of seven fixed property names. GetItemsList creates one item per name,
 * using the same upper-case string as both id and display text, and returns them in a fixed order.
 * No resource lookup is done, so each name is shown exactly as written.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace GalmeTia
{
    // Summary:
    //     A combo box for selecting the desired property
    public class PropertiesComboBox : BaseDropDownComboBox
    {
        // Summary:
        //     Gets the property list supported by the properties combo box
        //
        // Returns:
        //     The properties list
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            // A fresh list and fresh items are created on each call.
            List<AsDataComboBoxItem> olItems = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem asdcbiInjectionHappened = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiInjectionError = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiNoAccountDataFound = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiRandomPwdInjectionHappened = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiInjectedScrHappened = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiChangePwdCustomDlgOk = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiEnterpriseId = new AsDataComboBoxItem();
            // Id and text are the same literal for every item, so the label a user sees is also
            // the stored value; editing only one of the pair would make a selection's text and id
            // differ.
            asdcbiInjectionHappened.m_sId = "INJECTION_HAPPENED";
            asdcbiInjectionHappened.m_sText = "INJECTION_HAPPENED";

            asdcbiInjectionError.m_sId = "INJECTION_ERROR";
            asdcbiInjectionError.m_sText = "INJECTION_ERROR";

            asdcbiNoAccountDataFound.m_sId = "NO_ACCOUNT_DATA_FOUND";
            asdcbiNoAccountDataFound.m_sText = "NO_ACCOUNT_DATA_FOUND";

            asdcbiRandomPwdInjectionHappened.m_sId = "RANDOM_PWD_INJECTION_HAPPENED";
            asdcbiRandomPwdInjectionHappened.m_sText = "RANDOM_PWD_INJECTION_HAPPENED";

            asdcbiInjectedScrHappened.m_sId = "SCR_HAPPENED";
            asdcbiInjectedScrHappened.m_sText = "SCR_HAPPENED";

            asdcbiChangePwdCustomDlgOk.m_sId = "OK_CLICKED_ON_CH_PWD_CUSTOM_DLG";
            asdcbiChangePwdCustomDlgOk.m_sText = "OK_CLICKED_ON_CH_PWD_CUSTOM_DLG";

            asdcbiEnterpriseId.m_sId = "ENTERPRISE_ID";
            asdcbiEnterpriseId.m_sText = "ENTERPRISE_ID";

            // The order of these adds is the display order: seven entries, each with a distinct
            // id.
            olItems.Add(asdcbiInjectionHappened);
            olItems.Add(asdcbiInjectionError);
            olItems.Add(asdcbiNoAccountDataFound);
            olItems.Add(asdcbiRandomPwdInjectionHappened);
            olItems.Add(asdcbiInjectedScrHappened);
            olItems.Add(asdcbiChangePwdCustomDlgOk);
            olItems.Add(asdcbiEnterpriseId);
            return olItems;
        }

        /// <summary>
        /// Applies the resources stored for PropertiesComboBox to the control and sets its Name,
        /// suspending layout so it is not recalculated after each setting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesComboBox));
            this.SuspendLayout();
            // 
            // PropertiesComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "PropertiesComboBox";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the base constructor runs here, and no DefaultItem is assigned.
        /// </summary>
        public PropertiesComboBox()
            :base()
        {
        }
    }
}
