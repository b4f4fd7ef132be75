/*
 * Defines a drop-list combo box for choosing among five fixed policy values, each pairing a stored
 * string id with a localized label from the resource provider. GetItemsList creates the five
 * entries on each call and returns them in a fixed display order, which differs from the order the
 * locals are declared.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Summary description for InjectionPolicyComboBox.
    /// </summary>
    public class InjectionPolicyComboBox : BaseDropListComboBox
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// abstract function of base class
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> l = new List<AsDataComboBoxItem>();
			AsDataComboBoxItem dcbiAlways = new AsDataComboBoxItem();
			AsDataComboBoxItem dcbiAsk = new AsDataComboBoxItem();
            AsDataComboBoxItem dcbiAutoLogon = new AsDataComboBoxItem();
            AsDataComboBoxItem dcbiNever = new AsDataComboBoxItem();
            AsDataComboBoxItem dcbiPrompt = new AsDataComboBoxItem();

            // The m_sId strings are the values kept for a selection and must not change; only the
            // m_sText labels vary with the loaded resources.
            dcbiAsk.m_sId = "ask";
            dcbiAsk.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Ask");

            dcbiAlways.m_sId = "always";
            dcbiAlways.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Always");

            dcbiAutoLogon.m_sId = "auto_logon";
            dcbiAutoLogon.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_AutoLogon");

            dcbiPrompt.m_sId = "prompt_for_relogin";
            dcbiPrompt.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_PromptForRelogin");

            dcbiNever.m_sId = "never";
            dcbiNever.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Never");
            
            // The order of the Add calls alone sets the display order: ask, always, auto_logon,
            // prompt_for_relogin, never.
            l.Add(dcbiAsk);
            l.Add(dcbiAlways);
            l.Add(dcbiAutoLogon);
            l.Add(dcbiPrompt);
            l.Add(dcbiNever);

            return l;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InjectionPolicyComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "InjectionPolicyComboBox";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor of InjectionPolicyComboBox.
        /// </summary>
        public InjectionPolicyComboBox()
        {
        }
    }
}
