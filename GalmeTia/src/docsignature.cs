/*
 * Edits one doc_signature check in an XML configuration: an element signature, an optional value
 * text to match, an is_regex flag on that value and a check_inner_text flag on the node itself.
 * DefaultXml gives a new check its starting XML, and CheckAndNormalizeXml makes sure the element
 * child exists. LoadFormEditor copies the node into the controls, SaveFormEditor writes them back
 * under the same names, and ClearFormEditor resets every control to its empty or "0" state.
 */
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// This class defines a single element in the document signature i.e. <doc_signature><element>
    /// </summary>
    public class DocSignature : GalmeTia.CollapsibleControlWithRemoveButton
    {
        #region Designer Code
        /// <summary>
        /// Panel for one HTML element check. It holds the element signature, optional text to
        /// match, and two yes/no flags.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblIsRegex;
        private System.Windows.Forms.Label m_lblMatchInnerText;
        private GalmeTia.LabelAdvanced labelAdvanced1;
        private System.Windows.Forms.Label m_lblTextToMatch;
        /// <summary>
        /// Unlike the other fields this one is protected, so derived classes can reach the text to
        /// match.
        /// </summary>
        protected System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label m_lblSignature;
        private GalmeTia.SingleSignatureControl singleSignatureControl1;
        /// <summary>
        /// Holds the is_regex flag, and the combo below holds check_inner_text, as the load and
        /// save methods show.
        /// </summary>
        private GalmeTia.YesNoComboBox yesNoComboBox1;
        private GalmeTia.YesNoComboBox yesNoComboBox2;
        #endregion Designer Code

        #region Constructors

        public DocSignature()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();

            // The base loads its own strings first, and then this panel sets its header text from
            // the resource provider.
            this.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_CheckForHTMLElement"));
        }

        #region Static Members
        public override string DefaultXml
        {
            get
            {
                // A new check starts with an empty element inside doc_signature.
                return "<doc_signature><element></element></doc_signature>";
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Makes sure the element child exists before the base normalization runs.
        /// </summary>
        public override int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
        {
            XmlNode xnTemp;

            // Appends an element child when xnIn has none, so the later load and save of the
            // signature always find one.
            DataUtils.CheckAndAppendElement(xnIn, "element", out xnTemp);

            // The result is whatever the base normalization returns.
            return base.CheckAndNormalizeXml(xnIn);
        }



        public override void ClearFormEditor(XmlNode xn)
        {
            // Resets the signature control to the single type selected by the third flag, then
            // clears the signature.
            singleSignatureControl1.SetTypes(false, false, true, false, false, false);
            singleSignatureControl1.Signature = "";

            textBoxValue.Clear();

            // Both flags default to "0", the same default that loading uses when an attribute is
            // missing.
            this.yesNoComboBox1.DefaultItem = "0";
            this.yesNoComboBox1.RefreshView();
            this.yesNoComboBox2.DefaultItem = "0";
            this.yesNoComboBox2.RefreshView();

        }


        public override int LoadFormEditor(XmlNode xnIn)
        {
            // Reads the element child into the signature control before the value text and flags
            // are read.
            LoadSignatureXmlNode(this.singleSignatureControl1, xnIn, "element");

            LoadTextBoxWithXmlNode(this.textBoxValue, xnIn, "value");
            // is_regex is an attribute of the value element, so it describes the text to match.
            // check_inner_text sits on the node itself.
            LoadBaseDropListWithXmlAttribute(this.yesNoComboBox1, xnIn, "value", "is_regex", "0");
            // "." means the node itself, so check_inner_text is read straight off xnIn, with "0"
            // used when the attribute is missing.
            LoadBaseDropListWithXmlAttribute(this.yesNoComboBox2, xnIn, ".", "check_inner_text", "0"); 
            // Always reports 1, and the base load is not called here.
            return 1;
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // Writes the signature back as the element child directly under xnIn, the same place
            // LoadFormEditor reads it from.
            SaveSignatureXmlNode(this.singleSignatureControl1, xnIn, ".", "element", null);

            SaveTextBoxWithXmlNode(this.textBoxValue, xnIn, ".", "value", "");
            // Saves is_regex onto the value element written on the line above, so the text must be
            // saved before the flag.
            SaveBaseDropListWithXmlAttrib(this.yesNoComboBox1, xnIn, "value", "is_regex");
            SaveBaseDropListWithXmlAttrib(this.yesNoComboBox2, xnIn, ".", "check_inner_text");
            return 1;

        }
        #endregion

        #region Designer


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, and the base
            // always runs afterwards to release its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }





        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocSignature));
            this.m_lblIsRegex = new System.Windows.Forms.Label();
            this.m_lblMatchInnerText = new System.Windows.Forms.Label();
            this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
            this.m_lblTextToMatch = new System.Windows.Forms.Label();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
            this.yesNoComboBox2 = new GalmeTia.YesNoComboBox();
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
            // m_lblIsRegex
            // 
            resources.ApplyResources(this.m_lblIsRegex, "m_lblIsRegex");
            this.m_lblIsRegex.Name = "m_lblIsRegex";
            // 
            // m_lblMatchInnerText
            // 
            resources.ApplyResources(this.m_lblMatchInnerText, "m_lblMatchInnerText");
            this.m_lblMatchInnerText.Name = "m_lblMatchInnerText";
            // 
            // labelAdvanced1
            // 
            resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
            this.labelAdvanced1.Name = "labelAdvanced1";
            // 
            // m_lblTextToMatch
            // 
            resources.ApplyResources(this.m_lblTextToMatch, "m_lblTextToMatch");
            this.m_lblTextToMatch.Name = "m_lblTextToMatch";
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Tag = "ct_value";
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
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "";
            this.yesNoComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Tag = "ct_is_regex";
            // 
            // yesNoComboBox2
            // 
            this.yesNoComboBox2.DefaultItem = "";
            this.yesNoComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox2, "yesNoComboBox2");
            this.yesNoComboBox2.Name = "yesNoComboBox2";
            this.yesNoComboBox2.SelectedItem = "";
            this.yesNoComboBox2.Tag = "ct_check_inner_text";
            // 
            // DocSignature
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.yesNoComboBox2);
            this.Controls.Add(this.yesNoComboBox1);
            this.Controls.Add(this.m_lblIsRegex);
            this.Controls.Add(this.m_lblMatchInnerText);
            this.Controls.Add(this.labelAdvanced1);
            this.Controls.Add(this.m_lblTextToMatch);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.m_lblSignature);
            this.Controls.Add(this.singleSignatureControl1);
            this.Name = "DocSignature";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_doc_signature";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.textBoxValue, 0);
            this.Controls.SetChildIndex(this.m_lblTextToMatch, 0);
            this.Controls.SetChildIndex(this.labelAdvanced1, 0);
            this.Controls.SetChildIndex(this.m_lblMatchInnerText, 0);
            this.Controls.SetChildIndex(this.m_lblIsRegex, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion Designer
    }


}
