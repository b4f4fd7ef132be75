/*
 * Editor pane for a storage-template node found at storage_template_id_value_pair under the node
 * passed in. The id and version are editable text boxes. The widgets and auth-services boxes are
 * read-only text built by DataUtils from the whole node. CheckAndNormalizeXml makes sure an id
 * element exists before anything else depends on it. LoadFormEditor fills all four boxes, but
 * SaveFormEditor writes back only id and version. The nested panels (info options, advanced
 * options, signature list, comment) are created in the layout, but these methods touch only the
 * comment panel's path.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Class of the SSo site editor UI. This is as leaf control in the chain of automation editor.
    /// </summary>
    public class StateSupportMainForm : BasePaneWithSubjectAndXMLEditUI
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblAccessProfileId;
        /// <summary>
        /// Holds the id of the storage template (tag ct_sso_site_id).
        /// </summary>
        private TextBox textBox2;
        private Label m_lblAdvancedType;
        private Label m_lblSiteSignatures;
        private SESInfoOptions sesInfoOptions1;
        private AdvancedOptionsStateSupportMainForm advancedOptionsStateSupportMainForm1;
        private SignatureListBox signatureListBox1;
        /// <summary>
        /// Read-only summary of auth services, rebuilt on each load and never saved.
        /// </summary>
        private TextBox textBox1;
        private Label m_lblAuthServices;
        private Comment comment1;
        /// <summary>
        /// Read-only widget summary, rebuilt on each load and never saved.
        /// </summary>
        private TextBox m_txtWidgets;
        private Label label1;
        private Label m_lblAccessProfileVersion;
        private TextBox textBoxVersion;

        public StateSupportMainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Check and possibly modify the xml data in the parameter, keeping the
        /// data and the control display contents in synchronization. The main purpose is 
        /// for error testing and default values. 
        /// </summary>
        /// <param name="xnIn">The xml node</param>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            // Returns 0 with a low-level log entry when the input is null or has no
            // storage_template_id_value_pair child. Otherwise it makes sure an id element exists
            // under that child and returns 1.
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }
            XmlNode xn_site = xnIn.SelectSingleNode("storage_template_id_value_pair");
            if (xn_site == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the storage-template-node");
                return 0;
            }
            XmlNode xn;
            // The out node is not used afterwards; only the existence of id matters here.
            DataUtils.CheckAndAppendElement(xn_site, "id", out xn);

            return 1;
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // We need to create a sso node, which will be done automatically when 
            // a user writes into any of the text boxes. 
            comment1.XPathToParent = "storage_template_id_value_pair/value/site_info";
            textBox2.Clear();
            // The read-only widget and auth-service boxes are not cleared, so they keep their last
            // text until the next load.
            textBoxVersion.Clear();
        }

        /// <summary>
        /// Load the xml data into the edit controls
        /// </summary>
        /// <param name="xnIn">The xml node containing the data to be loaded</param>
        public override int LoadFormEditor(XmlNode xnIn)
        {
            LoadTextBoxWithXmlNode(textBox2, xnIn, "storage_template_id_value_pair/id");
            // The id and version are read from direct children of the template node, while both
            // summaries below are computed from the whole input node.
            LoadTextBoxWithXmlNode(textBoxVersion, xnIn, "storage_template_id_value_pair/version");
            m_txtWidgets.Text = DataUtils.GetWidgetsDisplayString(xnIn);
            LoadAuthServiceList( textBox1, xnIn );
            return 1;
        }

        private void LoadAuthServiceList(TextBox txtBox, XmlNode xnSSOSite)
        {
            // Gets the display text from DataUtils and assigns it unchanged, so an empty result
            // leaves the box empty.
            string info = DataUtils.GetAuthIdNameDisplayString(xnSSOSite);
            txtBox.Text = info;
        }
        /// <summary>
        /// Save all the edit controls' data to an xml node. Clear the xml node if one edit control contents are empty. 
        /// If all node's data are empty, delete the xml node
        /// </summary>
        /// <param name="xnIn">The xml nodes that serve as the parent of the new xml node.</param>
        /// <returns>always success</returns>
        public override int SaveFormEditor(XmlNode xnIn)
        {
            // Only the two editable boxes are written, each into a child of
            // storage_template_id_value_pair, with null passed as the final argument. The method
            // returns 1 whatever those helpers did.
            SaveTextBoxWithXmlNode( textBox2, xnIn, "storage_template_id_value_pair", "id", null );
            SaveTextBoxWithXmlNode( textBoxVersion, xnIn, "storage_template_id_value_pair", "version", null );
            return 1;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StateSupportMainForm));
            this.m_lblAccessProfileId = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.m_lblAdvancedType = new System.Windows.Forms.Label();
            this.m_lblSiteSignatures = new System.Windows.Forms.Label();
            this.sesInfoOptions1 = new SESInfoOptions();
            this.advancedOptionsStateSupportMainForm1 = new AdvancedOptionsStateSupportMainForm();
            this.signatureListBox1 = new SignatureListBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.m_lblAuthServices = new System.Windows.Forms.Label();
            this.comment1 = new Comment();
            this.m_txtWidgets = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblAccessProfileVersion = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblAccessProfileId
            // 
            resources.ApplyResources(this.m_lblAccessProfileId, "m_lblAccessProfileId");
            this.m_lblAccessProfileId.Name = "m_lblAccessProfileId";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Tag = "ct_sso_site_id";
            // 
            // m_lblAdvancedType
            // 
            resources.ApplyResources(this.m_lblAdvancedType, "m_lblAdvancedType");
            this.m_lblAdvancedType.Name = "m_lblAdvancedType";
            // 
            // m_lblSiteSignatures
            // 
            resources.ApplyResources(this.m_lblSiteSignatures, "m_lblSiteSignatures");
            this.m_lblSiteSignatures.Name = "m_lblSiteSignatures";
            // 
            // sesInfoOptions1
            // 
            this.sesInfoOptions1.BackColor = System.Drawing.SystemColors.Control;
            this.sesInfoOptions1.ChildItemCount = 0;
            this.sesInfoOptions1.CurrentNode = null;
            this.sesInfoOptions1.FlipForBidi = true;
            this.sesInfoOptions1.HasBeenFlipped = false;
            resources.ApplyResources(this.sesInfoOptions1, "sesInfoOptions1");
            this.sesInfoOptions1.Name = "sesInfoOptions1";
            this.sesInfoOptions1.Tag = "pn_sso_site";

            // 
            // advancedOptionsStateSupportMainForm1
            // 
            this.advancedOptionsStateSupportMainForm1.BackColor = System.Drawing.SystemColors.Control;
            this.advancedOptionsStateSupportMainForm1.ChildItemCount = 0;
            this.advancedOptionsStateSupportMainForm1.CurrentNode = null;
            this.advancedOptionsStateSupportMainForm1.FlipForBidi = true;
            this.advancedOptionsStateSupportMainForm1.HasBeenFlipped = false;
            resources.ApplyResources(this.advancedOptionsStateSupportMainForm1, "advancedOptionsStateSupportMainForm1");
            this.advancedOptionsStateSupportMainForm1.Name = "advancedOptionsStateSupportMainForm1";
            this.advancedOptionsStateSupportMainForm1.Tag = "pn_sso_site";
            this.advancedOptionsStateSupportMainForm1.TopLineLocation = 25;

            // 
            // signatureListBox1
            // 
            resources.ApplyResources(this.signatureListBox1, "signatureListBox1");
            this.signatureListBox1.BackColor = System.Drawing.SystemColors.Control;
            this.signatureListBox1.CurrentNode = null;
            this.signatureListBox1.FlipForBidi = true;
            this.signatureListBox1.HasBeenFlipped = false;
            this.signatureListBox1.Name = "signatureListBox1";
            this.signatureListBox1.Tag = "pn_sso_site";
            
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Tag = "ct_auth_services";
            // 
            // m_lblAuthServices
            // 
            resources.ApplyResources(this.m_lblAuthServices, "m_lblAuthServices");
            this.m_lblAuthServices.Name = "m_lblAuthServices";
            // 
            // comment1
            // 
            this.comment1.BackColor = System.Drawing.SystemColors.Control;
            this.comment1.ChildItemCount = 0;
            this.comment1.CurrentNode = null;
            this.comment1.FlipForBidi = true;
            this.comment1.HasBeenFlipped = false;
            resources.ApplyResources(this.comment1, "comment1");
            this.comment1.Name = "comment1";
            this.comment1.Tag = "pn_sso_site";
            this.comment1.XPathToParent = ".";
            // 
            // m_txtWidgets
            // 
            resources.ApplyResources(this.m_txtWidgets, "m_txtWidgets");
            this.m_txtWidgets.Name = "m_txtWidgets";
            this.m_txtWidgets.ReadOnly = true;
            this.m_txtWidgets.Tag = "ct_widgets";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_lblAccessProfileVersion
            // 
            resources.ApplyResources(this.m_lblAccessProfileVersion, "m_lblAccessProfileVersion");
            this.m_lblAccessProfileVersion.Name = "m_lblAccessProfileVersion";
            // 
            // textBoxVersion
            // 
            resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.Tag = "ct_sso_site_version";
            //
            // StateSupportMainForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textBoxVersion);
            this.Controls.Add(this.m_lblAccessProfileVersion);
            this.Controls.Add(this.m_txtWidgets);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comment1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.m_lblAuthServices);
            this.Controls.Add(this.signatureListBox1);
            this.Controls.Add(this.advancedOptionsStateSupportMainForm1);
            this.Controls.Add(this.sesInfoOptions1);
            this.Controls.Add(this.m_lblSiteSignatures);
            this.Controls.Add(this.m_lblAdvancedType);
            this.Controls.Add(this.m_lblAccessProfileId);
            this.Controls.Add(this.textBox2);
            this.Name = "StateSupportMainForm";
            this.Tag = "pn_sso_site";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
