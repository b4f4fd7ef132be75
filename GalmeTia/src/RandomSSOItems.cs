/*
 * Adds a yes/no drop-down to the random-password-field editor panel and keeps it in step with a
 * random_sso_items XML element. On load, the generate_random_new attribute is read into the combo
 * when that element exists. On save, the element is created or reused when at least one
 * collapsible child control is present and the combo value is written back; otherwise the element
 * is deleted. Each path then hands over to the base class, and ClearFormEditor resets the combo to
 * "0" first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
	public class RandomSSOItems : Params
	{
        private System.ComponentModel.IContainer components;
        private Label m_lblGenerateNewPwd;

        private YesNoComboBox yesNoComboBox1;
        public RandomSSOItems()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Puts the add-field label line at the combo's bottom edge, which relies on
            // InitializeComponent having already created and placed the combo.
            SetAddLabelTopLine(yesNoComboBox1.Bottom);
		}


        protected override string CollectorNodeName
        {
            get
            {
                return "random_sso_items";
            }
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddFieldOfType");
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_RandomPasswordFields"));
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            yesNoComboBox1.DefaultItem = "0";
            yesNoComboBox1.RefreshView();
            base.ClearFormEditor(xn);
        }

        /// <summary>
        /// Only direct children in Controls are scanned, so collapsible controls nested deeper are
        /// not counted.
        /// </summary>
        private int GetChildCount()
        {
            int nCount = 0;
            foreach (Control c in Controls)
            {
                if (c is CollapsibleControlWithRemoveButton)
                {
                    nCount++;
                }
            }
            return nCount;

        }
        public override int SaveFormEditor(XmlNode xnIn)
        {
            // Both the lookup and any created element sit under the first child element of the
            // passed node, not under the node itself.
            XmlNode xn = xnIn.SelectSingleNode("child::*[1]");
            XmlNode xnRSSOItems = xn.SelectSingleNode("random_sso_items");
            
            if (GetChildCount() > 0)
            {

                // A return other than 1 is only written to debug output, and saving continues with
                // the node the out parameter gave back.
                if (DataUtils.CheckAndAppendElement(xn, "random_sso_items", out xnRSSOItems) != 1)
                    System.Diagnostics.Debug.WriteLine("RSSOItems Node not created");

                // The "." path targets the random_sso_items element itself, so the choice becomes
                // its generate_random_new attribute.
                SaveBaseDropListWithXmlAttrib(yesNoComboBox1, xnRSSOItems, ".", "generate_random_new");

            }
            else
            {
                DeleteChildNode(xn, "random_sso_items");
            }

            return base.SaveFormEditor(xnIn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // Searches all descendants; when the element is absent, the combo keeps its current
            // value instead of taking the "0" default.
            XmlNode xnRSSOItems = xnIn.SelectSingleNode(".//random_sso_items");
            if (xnRSSOItems != null)
            {
                LoadBaseDropListWithXmlNode(yesNoComboBox1, xnRSSOItems, "@generate_random_new", "0");
            }
            


            return base.LoadFormEditor(xnIn);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RandomSSOItems));
            this.m_lblGenerateNewPwd = new System.Windows.Forms.Label();
            this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cbSelection
            // 
            this.m_cbSelection.Items.AddRange(new object[] {
            resources.GetString("m_cbSelection.Items"),
            resources.GetString("m_cbSelection.Items1"),
            resources.GetString("m_cbSelection.Items2"),
            resources.GetString("m_cbSelection.Items3"),
            resources.GetString("m_cbSelection.Items4"),
            resources.GetString("m_cbSelection.Items5"),
            resources.GetString("m_cbSelection.Items6"),
            resources.GetString("m_cbSelection.Items7"),
            resources.GetString("m_cbSelection.Items8"),
            resources.GetString("m_cbSelection.Items9"),
            resources.GetString("m_cbSelection.Items10"),
            resources.GetString("m_cbSelection.Items11"),
            resources.GetString("m_cbSelection.Items12"),
            resources.GetString("m_cbSelection.Items13"),
            resources.GetString("m_cbSelection.Items14"),
            resources.GetString("m_cbSelection.Items15"),
            resources.GetString("m_cbSelection.Items16"),
            resources.GetString("m_cbSelection.Items17")});
            resources.ApplyResources(this.m_cbSelection, "m_cbSelection");
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_lblGenerateNewPwd
            // 
            resources.ApplyResources(this.m_lblGenerateNewPwd, "m_lblGenerateNewPwd");
            this.m_lblGenerateNewPwd.Name = "m_lblGenerateNewPwd";
            // 
            // yesNoComboBox1
            // 
            this.yesNoComboBox1.DefaultItem = "";
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            this.yesNoComboBox1.Name = "yesNoComboBox1";
            this.yesNoComboBox1.SelectedIndex = -1;
            this.yesNoComboBox1.SelectedItem = "";
            this.yesNoComboBox1.Tag = "ct_generate_random_new";
            // 
            // RandomSSOItems
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.yesNoComboBox1);
            this.Controls.Add(this.m_lblGenerateNewPwd);
            this.Name = "RandomSSOItems";
            this.Controls.SetChildIndex(this.m_cbSelection, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblGenerateNewPwd, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


	}
}
