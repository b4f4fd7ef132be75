/*
 * Edits a single windows list-view item entry inside a collapsible panel that has a remove button,
 * with fields for regex, column number, data-item template id and signature. Load and Save read
 * and write those fields as elements of the item node's first child element, then pass on to the
 * base class. DefaultXml gives the skeleton for a new item, and CheckAndNormalizeXml adds the
 * signature and column_num elements when they are missing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class UC_wnd_xpath_list_view_sso_item : CollapsibleControlWithRemoveButton
	{
        #region Controls

        private Label m_lblSignature;		
		private AsADITComboBox asADITComboBox1;
		private Label m_lblAccDataItemTemplateId;
        protected SingleSignatureControl singleSignatureControl1;
		private Label m_lblRegex;
		private TextBox textBox1;
		private TextBox textBox2;
		private Label m_lblColNumber;
		private LabelAdvanced labelAdvanced1;
		private System.ComponentModel.Container components = null;
        #endregion

		public UC_wnd_xpath_list_view_sso_item()
		{
			InitializeComponent();

            // Runs after InitializeComponent, because the signature control only exists once that
            // method has created it.
            singleSignatureControl1.SetTypes(false, false, false, true, false, false);
		}

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            // Heading text comes from the localized resource provider, so it follows the UI
            // language.
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListViewControl"));
        }

		protected override void Dispose( bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_list_view_sso_item));
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.asADITComboBox1 = new GalmeTia.AsADITComboBox();
            this.m_lblAccDataItemTemplateId = new System.Windows.Forms.Label();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.m_lblRegex = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.m_lblColNumber = new System.Windows.Forms.Label();
            this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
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
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            // 
            // asADITComboBox1
            // 
            this.asADITComboBox1.DefaultItem = "";
            this.asADITComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.asADITComboBox1, "asADITComboBox1");
            this.asADITComboBox1.Name = "asADITComboBox1";
            this.asADITComboBox1.SelectedItem = "";
            this.asADITComboBox1.Tag = "ct_acc_data_item_templ_id";
            // 
            // m_lblAccDataItemTemplateId
            // 
            resources.ApplyResources(this.m_lblAccDataItemTemplateId, "m_lblAccDataItemTemplateId");
            this.m_lblAccDataItemTemplateId.Name = "m_lblAccDataItemTemplateId";
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // m_lblRegex
            // 
            resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
            this.m_lblRegex.Name = "m_lblRegex";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Tag = "ct_regex";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Tag = "ct_column";
            // 
            // m_lblColNumber
            // 
            resources.ApplyResources(this.m_lblColNumber, "m_lblColNumber");
            this.m_lblColNumber.Name = "m_lblColNumber";
            // 
            // labelAdvanced1
            // 
            resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
            this.labelAdvanced1.Name = "labelAdvanced1";
            // 
            // UC_wnd_xpath_list_view_sso_item
            // 
            this.Controls.Add(this.labelAdvanced1);
            this.Controls.Add(this.m_lblColNumber);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.m_lblRegex);
            this.Controls.Add(this.singleSignatureControl1);
            this.Controls.Add(this.asADITComboBox1);
            this.Controls.Add(this.m_lblAccDataItemTemplateId);
            this.Controls.Add(this.m_lblSignature);
            this.Name = "UC_wnd_xpath_list_view_sso_item";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_wnd_xpath_list_box_sso_item";
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.m_lblAccDataItemTemplateId, 0);
            this.Controls.SetChildIndex(this.asADITComboBox1, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblRegex, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.m_lblColNumber, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.labelAdvanced1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        public override string DefaultXml
        {
            get
            {
                // The skeleton has empty acc_data_item_id and signature elements but no regex or
                // column_num; CheckAndNormalizeXml adds column_num.
                string szDefXml = "<sso_item><wnd_xpath_list_view_sso_item><acc_data_item_id>";

				szDefXml += "</acc_data_item_id><signature></signature>";

                szDefXml += "</wnd_xpath_list_view_sso_item></sso_item>";

                return szDefXml;
            }
        }

		/// <summary>
		/// Returns 0 if the base check fails or the node has no child element. In the default XML,
		/// child::* finds wnd_xpath_list_view_sso_item, which receives the appended elements.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
            int n = base.CheckAndNormalizeXml(xnIn);

            if (n != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Base's call failed");
                return 0;
            }

            XmlNode xnNew;
            XmlNode xnChild = xnIn.SelectSingleNode("child::*");

            if (xnChild == null)
            {                
                return 0;
            }

            DataUtils.CheckAndAppendElement(xnChild, "signature", out xnNew);
            DataUtils.CheckAndAppendElement(xnChild, "column_num", out xnNew);

			return 1;
		}

		// this override clears all the controls on pane
		public override void ClearFormEditor(XmlNode xn)
		{
			textBox1.Clear();
            // A cleared form shows column "1" rather than an empty field.
            textBox2.Text = "1";
            asADITComboBox1.RefreshView();
            singleSignatureControl1.Signature = "";
            base.ClearFormEditor(xn);
		}

		// this override loads the controls on pane with info from the given
		// xmlnode.
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// All paths go through ./child::*, so values are read from the first child element,
			// not from sso_item itself.
			LoadTextBoxWithXmlNode(textBox1, xnIn, "./child::*/"
				+ "regex");

			LoadTextBoxWithXmlNode(textBox2, xnIn, "./child::*/"
				+ "column_num");

			LoadBaseDropListWithXmlNode((BaseDropListComboBox)asADITComboBox1, xnIn,
				"./child::*/"+ "acc_data_item_id", null);
            
            LoadSignatureXmlNode(singleSignatureControl1, xnIn,
                "./child::*/" + "signature");

            // The base load runs last, and its result becomes this method's result.
            return base.LoadFormEditor(xnIn);
		}

		// this override saves the form's fields to the given xml node.
		public override int SaveFormEditor(XmlNode xnIn)
		{
            // Writes each field under the first child element, and the base save's result is
            // returned.
            SaveTextBoxWithXmlNode(textBox1, xnIn, "./child::*",
				"regex", "");

            SaveTextBoxWithXmlNode(textBox2, xnIn, "./child::*",
				"column_num", "");

            SaveBaseDropListWithXmlElem(asADITComboBox1, xnIn, 
				"./child::*", "acc_data_item_id");

            SaveSignatureXmlNode(singleSignatureControl1, xnIn,
                "./child::*", "signature", null);
            
            return base.SaveFormEditor(xnIn);
		}
	}
}
