/*
 * A collapsible editor that holds a collection of document signature entries, built on
 * CollectionCollapsibleControl, whose overrides supply the values the base class works with.
 * LoadLocalizedResources sets the add label and the top text line, and offers a single add-item
 * pair keyed "doc_signature". GetControlBySignature turns that same key into a new DocSignature,
 * so the key in both places must stay in step. The collector node name "doc_signatures" and the
 * relative XPath "child::*" complete the configuration.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalmeTia
{
    /// <summary>
    /// To create and manage the document signatures.
    /// This class will manage multiple document signature elements
    /// </summary>
    public class DocSignatures : CollectionCollapsibleControl
    {
        #region Designer Code

        private System.ComponentModel.IContainer components;



        #endregion Designer Code

        /// <summary>
        /// Constructor
        /// </summary>
        public DocSignatures()
            : base()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();

            this.AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddExtraHTMLElementsCheck");
            this.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_CheckIfHTMLElementsExist"));

            // The key here matches the string tested in GetControlBySignature. The value is the
            // localized label for that item, so renaming the key in one place alone leaves the
            // item without a control.
            Dictionary<string, string> dictOutput = new Dictionary<string, string>();
            dictOutput["doc_signature"] = ASResourceProvider.GetInstance().GetString("AS_RES_HTMLElementSignature");
            this.SetAddItemPairs(dictOutput);

        }

        protected override string XPathImmediateParentLocation
        {
            get
            {
                return "child::*";
            }
        }
        /// <summary>
        /// We create all custom (non pure form) collapsible controls through this factory
        /// method here.
        /// </summary>
        protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
        {
            // InvariantCulture comparison is case-sensitive, so "Doc_Signature" or any other
            // string falls through to null. A null sSig would throw here rather than return null.
            if (sSig.Equals("doc_signature", StringComparison.InvariantCulture))
            {
                return new DocSignature();
            }
            return null;
        }




        #region Static Members



        protected override string CollectorNodeName
        {
            get
            {
                return "doc_signatures";
            }
        }
        #endregion

        #region Designer Code



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocSignatures));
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
            // DocSignatures
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "DocSignatures";
            this.Tag = "pn_doc_signatures";
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
