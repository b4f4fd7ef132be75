/*
 * Edits the signature, the yes/no save-captured-data flag and the icon path of one capture-action
 * XML node, adding these fields to the base editor's own. ClearFormEditor, LoadFormEditor and
 * SaveFormEditor each handle this control's three fields first and then hand the same node to the
 * base class. Load reads, and save writes, elements named signature, save and image_rel_path under
 * the node's child elements, so the two stay symmetric. The Browse button fills the icon text box
 * from a file dialog, and the next save writes that text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;


namespace GalmeTia
{
    public class UC_observer_dlg_capture_action : UC_acc_data_capture_action
    {
        private System.Windows.Forms.Label m_lblSaveCapturedData;
        protected SingleSignatureControl singleSignatureControl1;
        private System.Windows.Forms.Label m_lblSignatureParent;
        private YesNoComboBox yesNoComboBox1;
        private System.Windows.Forms.Button m_oBrowse;
        private System.Windows.Forms.Label m_lblDialogIcon;
        private System.Windows.Forms.TextBox m_txtDialogIcon;
        private System.Windows.Forms.OpenFileDialog m_oOpenDlg;
   
        private System.ComponentModel.Container components;

        /// <summary>
        /// Constructor
        /// </summary>
        public UC_observer_dlg_capture_action()
        {
            InitializeComponent();
            singleSignatureControl1.SetTypes(false, false, false, true, false, false);
            singleSignatureControl1.ModalOnRootWnd = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            m_txtDialogIcon.Clear();
            singleSignatureControl1.Signature = "";
            // Reset to "0", the same default LoadFormEditor passes for a missing save element, so
            // a cleared form and a node without that element show the same choice.
            yesNoComboBox1.DefaultItem = "0";
            yesNoComboBox1.RefreshView();
            
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // The "./child::*" prefix matches every element child of xnIn, so these values come
            // from elements one level below the node, not from direct children.
            LoadSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*/signature");
            LoadBaseDropListWithXmlNode(yesNoComboBox1, xnIn, "./child::*/save", "0");
            LoadTextBoxWithXmlNode(m_txtDialogIcon, xnIn, "./child::*/image_rel_path");
            
            // Only the base result is returned; the three loads above do not change it.
            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            SaveSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*", "signature", "");
            SaveBaseDropListWithXmlElem(yesNoComboBox1, xnIn, "./child::*", "save");
            SaveTextBoxWithXmlNode(m_txtDialogIcon, xnIn, "./child::*", "image_rel_path", "");
            return base.SaveFormEditor(xnIn);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalmeTia.UC_observer_dlg_capture_action));
            this.m_lblSaveCapturedData = new System.Windows.Forms.Label();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.m_lblSignatureParent = new System.Windows.Forms.Label();
            this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
            this.m_oBrowse = new System.Windows.Forms.Button();
            this.m_lblDialogIcon = new System.Windows.Forms.Label();
            this.m_txtDialogIcon = new System.Windows.Forms.TextBox();
            this.m_oOpenDlg = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // m_lblSaveCapturedData
            // 
            resources.ApplyResources(this.m_lblSaveCapturedData, "m_lblSaveCapturedData");
            this.m_lblSaveCapturedData.Name = "m_lblSaveCapturedData";
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.FlipForBidi = true;
            this.singleSignatureControl1.HasBeenFlipped = false;
            this.singleSignatureControl1.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // m_lblSignatureParent
            // 
            resources.ApplyResources(this.m_lblSignatureParent, "m_lblSignatureParent");
            this.m_lblSignatureParent.Name = "m_lblSignatureParent";
            // 
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "";
            this.yesNoComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Tag = "ct_save_captured_data";
            // 
            // m_oBrowse
            // 
            resources.ApplyResources(this.m_oBrowse, "m_oBrowse");
            this.m_oBrowse.Name = "m_oBrowse";
            this.m_oBrowse.UseVisualStyleBackColor = true;
            this.m_oBrowse.Click += new System.EventHandler(this.m_oBrowse_Click);
            // 
            // m_lblDialogIcon
            // 
            resources.ApplyResources(this.m_lblDialogIcon, "m_lblDialogIcon");
            this.m_lblDialogIcon.Name = "m_lblDialogIcon";
            // 
            // m_txtDialogIcon
            // 
            resources.ApplyResources(this.m_txtDialogIcon, "m_txtDialogIcon");
            this.m_txtDialogIcon.Name = "m_txtDialogIcon";
            this.m_txtDialogIcon.Tag = "ct_dialog_icon";
            // 
            // UC_observer_dlg_capture_action
            // 
            this.AuthInfoTopLocation = 395;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_txtDialogIcon);
            this.Controls.Add(this.m_lblDialogIcon);
            this.Controls.Add(this.m_oBrowse);
            this.Controls.Add(this.yesNoComboBox1);
            this.Controls.Add(this.m_lblSignatureParent);
            this.Controls.Add(this.singleSignatureControl1);
            this.Controls.Add(this.m_lblSaveCapturedData);
            this.DescriptionTopLocation = 456;
            this.Name = "UC_observer_dlg_capture_action";
            this.ShowAddSsoItemsOption = false;
            this.Controls.SetChildIndex(this.m_lblSaveCapturedData, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignatureParent, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_oBrowse, 0);
            this.Controls.SetChildIndex(this.m_lblDialogIcon, 0);
            this.Controls.SetChildIndex(this.m_txtDialogIcon, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void m_oBrowse_Click(object sender, System.EventArgs e)
        {
            m_oOpenDlg.Filter = "Icon files (*.ico)|*.ico|All files (*.*)|*.*";
            DialogResult result = m_oOpenDlg.ShowDialog(this);
            // A cancelled dialog leaves the existing icon path unchanged.
            if (result == DialogResult.OK)
            {
                m_txtDialogIcon.Text = m_oOpenDlg.FileName.ToString();
            }
        }
    }
}
