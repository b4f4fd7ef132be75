/*
 * Edits three injection conditions of an item in a collapsible panel: two yes/no drop-lists and a
 * foreground-window signature. LoadFormEditor copies values from the given node into the controls,
 * and SaveFormEditor writes them back under the same element names. Both then return whatever the
 * base class returns. ClearFormEditor resets the controls to their defaults and never reads its
 * node argument.
 */
namespace GalmeTia
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    internal class UC_Injection_Conditions : CollapsibleControl
    {
        private Label m_lblOnlyForAncestor;
        private Label m_lblOnlyForWindowForeground;
        private Label m_lblOnlyInjectForSameProcess;
        private SingleSignatureControl singleSignatureControl2;
        private YesNoComboBox yesNoComboBox4;
        private YesNoComboBox yesNoComboBox5;

        public UC_Injection_Conditions()
        {
            this.InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // DefaultItem is set before RefreshView so that both refreshed drop-lists start from
            // "1", the same value LoadFormEditor passes for these elements.
            this.yesNoComboBox5.DefaultItem = "1";
            this.yesNoComboBox4.DefaultItem = "1";
            this.yesNoComboBox5.RefreshView();
            this.yesNoComboBox4.RefreshView();
            // Only the fourth signature type is enabled, the same call the parent item makes for
            // its own signature control. Both the text and image signatures are then emptied.
            this.singleSignatureControl2.SetTypes(false, false, false, true, false, false);
            this.singleSignatureControl2.Signature = "";
            this.singleSignatureControl2.ImageSignature = "";
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Injection_Conditions));
            this.m_lblOnlyInjectForSameProcess = new System.Windows.Forms.Label();
            this.yesNoComboBox5 = new YesNoComboBox();
            this.m_lblOnlyForWindowForeground = new System.Windows.Forms.Label();
            this.singleSignatureControl2 = new SingleSignatureControl();
            this.m_lblOnlyForAncestor = new System.Windows.Forms.Label();
            this.yesNoComboBox4 = new YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_llTopTextLine
            // 
            resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
            // 
            // m_lblOnlyInjectForSameProcess
            // 
            resources.ApplyResources(this.m_lblOnlyInjectForSameProcess, "m_lblOnlyInjectForSameProcess");
            this.m_lblOnlyInjectForSameProcess.Name = "m_lblOnlyInjectForSameProcess";
            // 
            // yesNoComboBox5
            // 
            this.yesNoComboBox5.DefaultItem = "1";
            this.yesNoComboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox5, "yesNoComboBox5");
            this.yesNoComboBox5.Name = "yesNoComboBox5";
            this.yesNoComboBox5.SelectedItem = "";
            this.yesNoComboBox5.Tag = "ct_same_process";
            // 
            // m_lblOnlyForWindowForeground
            // 
            resources.ApplyResources(this.m_lblOnlyForWindowForeground, "m_lblOnlyForWindowForeground");
            this.m_lblOnlyForWindowForeground.Name = "m_lblOnlyForWindowForeground";
            // 
            // singleSignatureControl2
            // 
            this.singleSignatureControl2.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl2, "singleSignatureControl2");
            this.singleSignatureControl2.Name = "singleSignatureControl2";
            this.singleSignatureControl2.Signature = "";
            this.singleSignatureControl2.Tag = "ct_foreground_window_signature";
            // 
            // m_lblOnlyForAncestor
            // 
            resources.ApplyResources(this.m_lblOnlyForAncestor, "m_lblOnlyForAncestor");
            this.m_lblOnlyForAncestor.Name = "m_lblOnlyForAncestor";
            // 
            // yesNoComboBox4
            // 
            this.yesNoComboBox4.DefaultItem = "1";
            this.yesNoComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox4, "yesNoComboBox4");
            this.yesNoComboBox4.Name = "yesNoComboBox4";
            this.yesNoComboBox4.SelectedItem = "";
            this.yesNoComboBox4.Tag = "ct_ancestor_in_foreground";
            // 
            // UC_Injection_Conditions
            // 
            this.Controls.Add(this.m_lblOnlyInjectForSameProcess);
            this.Controls.Add(this.yesNoComboBox5);
            this.Controls.Add(this.m_lblOnlyForWindowForeground);
            this.Controls.Add(this.singleSignatureControl2);
            this.Controls.Add(this.m_lblOnlyForAncestor);
            this.Controls.Add(this.yesNoComboBox4);
            this.Name = "UC_Injection_Conditions";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_Injection_Conditions";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox4, 0);
            this.Controls.SetChildIndex(this.m_lblOnlyForAncestor, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl2, 0);
            this.Controls.SetChildIndex(this.m_lblOnlyForWindowForeground, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox5, 0);
            this.Controls.SetChildIndex(this.m_lblOnlyInjectForSameProcess, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            base.LoadBaseDropListWithXmlNode(this.yesNoComboBox5, xnIn, "check_for_same_process", "1");
            base.LoadBaseDropListWithXmlNode(this.yesNoComboBox4, xnIn, "check_ancestor_is_foreground", "1");
            // The path "." reads the signature and image elements directly under xnIn.
            // SaveFormEditor writes the same names at the same path, so renaming one side breaks
            // the round trip.
            base.LoadImageAndSignature(this.singleSignatureControl2, xnIn, ".", "foreground_window_signature", "foreground_window_image");
            // The field loads run first, and the base result becomes this method's result.
            return base.LoadFormEditor(xnIn);
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            base.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_InjectionConditions"));
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            base.SaveBaseDropListWithXmlElem(this.yesNoComboBox5, xnIn, ".", "check_for_same_process");
            base.SaveBaseDropListWithXmlElem(this.yesNoComboBox4, xnIn, ".", "check_ancestor_is_foreground");
            base.SaveImageAndSignature(this.singleSignatureControl2, xnIn, ".", "foreground_window_signature", "foreground_window_image", "");
            return base.SaveFormEditor(xnIn);
        }
    }
}
