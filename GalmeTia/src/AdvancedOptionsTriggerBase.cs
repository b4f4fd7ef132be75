/*
 * Collapsible panel that every trigger advanced-options panel in these files derives from. It sets
 * a localized title and owns one yes/no box for queue actions, which is protected so that
 * subclasses can reorder it in their own layout. Load and Save map that box to a queue_actions
 * element under the first child of the node. Subclasses handle their own fields and then chain to
 * these methods.
 */
using System.ComponentModel;
using System.Data; 
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Class for base trigger advanced options. In this class for display only. Concrete class for each trigger handles the logic
    /// </summary>
    public class AdvancedOptionsTriggerBase : CollapsibleControl
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblQueueActions;
        /// <summary>
        /// Read by LoadFormEditor and written by SaveFormEditor; subclasses reference it in their
        /// designer layout.
        /// </summary>
        protected YesNoComboBox yesNoComboBox1;

        public AdvancedOptionsTriggerBase() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load localized resources. Overriding for setting text label only.
        /// </summary>
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AdvancedOptions"));
        }

        /// <summary>
        /// Check xml data in the parameter for containing erroneous data
        /// </summary>
        /// <param name="xnIn">Xml node under check</param>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            // Accepts any input, null included, without inspecting it.
            return 1;
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            // The queue-actions value is written under the first child element; the method returns
            // 1 whatever the helper did.
            SaveBaseDropListWithXmlElem(yesNoComboBox1, xnIn, "./child::*", "queue_actions");

            return 1;
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // "0" is passed as the default, matching ClearFormEditor.
            LoadBaseDropListWithXmlNode(yesNoComboBox1, xnIn, "./child::*/queue_actions", "0");
            return 1;
        }
        public override void ClearFormEditor(XmlNode xn)
        {
            // Only resets the default to "0" and refreshes the list; the XML node passed in is not
            // read or changed.
            yesNoComboBox1.DefaultItem = "0";
            yesNoComboBox1.RefreshView();
        }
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedOptionsTriggerBase));
            this.m_lblQueueActions = new System.Windows.Forms.Label();
            this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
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
            // m_lblQueueActions
            // 
            resources.ApplyResources(this.m_lblQueueActions, "m_lblQueueActions");
            this.m_lblQueueActions.Name = "m_lblQueueActions";
            // 
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "";
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedIndex = -1;
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Tag = "ct_queue_actions";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_lblQueueActions);
            this.Controls.Add(this.yesNoComboBox1);
            this.Name = "AdvancedOptionsTriggerBase";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_lblQueueActions, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
