/*
 * Supplies a drop-list combo box of override injection policies. GetItemsList builds six items,
 * each pairing a fixed id string with display text looked up by key from ASResourceProvider. The
 * constructor names one of those ids as the default item.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

namespace GalmeTia
{
    // Summary:
    //     An override injection policy combo box
    public class OverrideInjectionPolicyComboBox : BaseDropListComboBox
    {
        private System.ComponentModel.Container components;

        // Summary:
        //     The list of items uupported by the override injection policy combo box
        //
        // Returns:
        //     a list of injection host types
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            // A new list and new item objects are built on every call, so no item is shared
            // between calls.
            List<AsDataComboBoxItem> olItems = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem asdcbiAsk = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiAlways = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiAutoLogon = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiPromptForRelogin = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiNever = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiNoOverride = new AsDataComboBoxItem();
            // The id is a fixed literal, while the text is fetched by resource key on each call,
            // so labels follow the current resources and ids stay the same.
            asdcbiAsk.m_sId = "ask";
            asdcbiAsk.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Ask");

            asdcbiAlways.m_sId = "always";
            asdcbiAlways.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Always");

            asdcbiAutoLogon.m_sId = "auto_logon";
            asdcbiAutoLogon.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_AutoLogon");

            asdcbiPromptForRelogin.m_sId = "prompt_for_relogin";
            asdcbiPromptForRelogin.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_PromptForRelogin");

            asdcbiNever.m_sId = "never";
            asdcbiNever.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Never");

            asdcbiNoOverride.m_sId = "no_override";
            asdcbiNoOverride.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_DoNotOverride");

            //In the UI the first item in the list should be "do not override" followed by the rest
            olItems.Add(asdcbiNoOverride);
            // The other five follow in a fixed order: ask, always, auto_logon, prompt_for_relogin,
            // never.
            olItems.Add(asdcbiAsk);
            olItems.Add(asdcbiAlways);
            olItems.Add(asdcbiAutoLogon);
            olItems.Add(asdcbiPromptForRelogin);
            olItems.Add(asdcbiNever);

            return olItems;
        }

        // Summary:
        //     Constructor
        public OverrideInjectionPolicyComboBox()
            : base()
        {
            // The default is given by id, not by text; "no_override" is the id of the first item
            // built in GetItemsList, so the two strings must change together.
            DefaultItem = "no_override";
        }

        /// <summary>
        /// Applies stored resources to the control and sets its Name between SuspendLayout and
        /// ResumeLayout(false), so layout is not recalculated after each setting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccDataBagComboBox));
            this.SuspendLayout();
            // 
            // OverrideInjectionPolicyComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "OverrideInjectionPolicyComboBox";
            this.ResumeLayout(false);
        }
    }
}
