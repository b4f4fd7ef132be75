/*
 * Edits one keyboard-input window-control item: its regex text, its window signature and image,
 * and two nested panels for injection conditions and options. Load, save and clear all work on the
 * same item element and pass it unchanged to the nested panels. DefaultXml gives the starting
 * element for a new item. LoadLocalizedResources sets the collapsible header text.
 */
namespace GalmeTia
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Editor for one window-control data transfer item filled through keyboard input: match
    /// pattern, window signature, plus the nested conditions and options panels. xnIn is the
    /// wnd_xpath_ex_send_keys element itself, the way the other data transfer items are handed
    /// theirs.
    /// </summary>
    public class UC_wnd_xpath_ex_send_keys : CollapsibleControlWithRemoveButton
    {
        private Container components;
        private Label label3;
        private Label m_lblRegex;
        private Label m_lblSignature;
        private SingleSignatureControl singleSignatureControl1;
        private TextBox textBox3;
        private UC_Injection_Conditions uC_Injection_Conditions1;
        private UC_Injection_Options uC_Injection_Options1;

        public UC_wnd_xpath_ex_send_keys()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// xn must not be null, since SelectSingleNode is called on it.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            // Sets which signature types the control offers; only the fourth flag is turned on.
            this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.ImageSignature = "";
            this.textBox3.Clear();
            // The child panels work on the item element itself, as LoadFormEditor and
            // SaveFormEditor pass it.
            this.uC_Injection_Conditions1.ClearFormEditor(xn);
            this.uC_Injection_Options1.ClearFormEditor(xn);
            base.ClearFormEditor(xn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_wnd_xpath_ex_send_keys));
            this.label3 = new Label();
            this.m_lblRegex = new Label();
            this.textBox3 = new TextBox();
            this.m_lblSignature = new Label();
            this.singleSignatureControl1 = new SingleSignatureControl();
            this.uC_Injection_Conditions1 = new UC_Injection_Conditions();
            this.uC_Injection_Options1 = new UC_Injection_Options();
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
            // m_pbCollapsed
            // 
            resources.ApplyResources(this.m_pbCollapsed, "m_pbCollapsed");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_lblRegex
            // 
            resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
            this.m_lblRegex.Name = "m_lblRegex";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.Tag = "ct_regex";
            // 
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // uC_Injection_Conditions1
            // 
            this.uC_Injection_Conditions1.ChildItemCount = 0;
            resources.ApplyResources(this.uC_Injection_Conditions1, "uC_Injection_Conditions1");
            this.uC_Injection_Conditions1.Name = "uC_Injection_Conditions1";
            this.uC_Injection_Conditions1.Tag = "pn_Injection_Conditions";
            // 
            // uC_Injection_Options1
            // 
            this.uC_Injection_Options1.ChildItemCount = 0;
            resources.ApplyResources(this.uC_Injection_Options1, "uC_Injection_Options1");
            this.uC_Injection_Options1.Name = "uC_Injection_Options1";
            this.uC_Injection_Options1.Tag = "pn_Injection_Options";
            // 
            // UC_wnd_xpath_ex_send_keys
            // 
            this.Controls.Add(this.uC_Injection_Conditions1);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.m_lblRegex);
            this.Controls.Add(this.uC_Injection_Options1);
            this.Controls.Add(this.m_lblSignature);
            this.Controls.Add(this.singleSignatureControl1);
            this.Name = "UC_wnd_xpath_ex_send_keys";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_wnd_xpath_ex_send_keys";
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.uC_Injection_Options1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblRegex, 0);
            this.Controls.SetChildIndex(this.textBox3, 0);
            this.Controls.SetChildIndex(this.uC_Injection_Conditions1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            base.LoadTextBoxWithXmlNode(this.textBox3, xnIn, "regex");
            // The signature and its image are read from children of the item itself, named through
            // the "." path.
            base.LoadImageAndSignature(this.singleSignatureControl1, xnIn, ".", "signature", "image");
            // Options load before conditions, the reverse of the order SaveFormEditor uses.
            this.uC_Injection_Options1.LoadFormEditor(xnIn);
            this.uC_Injection_Conditions1.LoadFormEditor(xnIn);
            // Returns 1 whatever the helpers and nested panels do.
            return 1;
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            // The header gets the localized keyboard-input title, fetched after the base has
            // loaded its own resources.
            base.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKB"));
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            base.SaveTextBoxWithXmlNode(this.textBox3, xnIn, ".", "regex", "");
            // Passes null as the last argument, as the keyboard-input field does.
            base.SaveImageAndSignature(this.singleSignatureControl1, xnIn, ".", "signature", "image", null);
            this.uC_Injection_Conditions1.SaveFormEditor(xnIn);
            this.uC_Injection_Options1.SaveFormEditor(xnIn);
            // Returns 1 whatever the nested saves return.
            return 1;
        }

        /// <summary>
        /// Template for a new item: an empty signature. regex and the option elements are absent,
        /// so loading one falls back to the defaults.
        /// </summary>
        public override string DefaultXml
        {
            get
            {
                return "<wnd_xpath_ex_send_keys><signature></signature></wnd_xpath_ex_send_keys>";
            }
        }
    }
}
