/*
 * Builds the editor panel for a menu click action. The menu path is a text box; the signature
 * control comes from the base class. CheckAndNormalizeXml lets the base class validate the XML
 * first, then makes sure a menu_path element exists under the command element. ClearFormEditor,
 * LoadFormEditor and SaveFormEditor move the menu path text between the text box and that element,
 * each ending with a call to the base version.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
    public class UC_menu_click_action : GalmeTia.UC_base_action_with_autologon_check_and_sig
    {
        #region Lables
        private System.Windows.Forms.Label m_lblSignature;
        /// <summary>
        /// Holds the text stored in the command's menu_path element.
        /// </summary>
        private System.Windows.Forms.TextBox m_txtMenuPath;
        private System.Windows.Forms.Label m_lblMenuPath;
        #endregion

        private GalmeTia.AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
        private System.ComponentModel.Container components = null;

        public UC_menu_click_action()
        {
            InitializeComponent();
            // singleSignatureControl1 is not declared in this class, so it is inherited. It is
            // configured here, after InitializeComponent has applied its resources.
            singleSignatureControl1.SetTypes(false, false, false, true, false, false);
        }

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

        #region Command functions
        /// <summary>
        /// Returns 1 on success and 0 on failure, so callers can test for exactly 1.
        /// </summary>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            XmlNode xnPara = null;

            int nRetVal = base.CheckAndNormalizeXml(xnIn);
            // Any base result other than 1 counts as failure. The method then returns 0 without
            // adding elements.
            if (nRetVal != 1)
            {
                //error message logged in base class, so just return
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Base call failed");
                return 0;
            }

            // The command element is xnIn's first child element. If it has no menu_path child, one
            // is appended; the out node is not used afterwards.
            XmlNode xnCommand = xnIn.SelectSingleNode("child::*");

            // add all child elements if missing
            //<menu_path />
            DataUtils.CheckAndAppendElement(xnCommand, "menu_path", out xnPara);

            return 1;
        }

        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_menu_click_action));
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.m_txtMenuPath = new System.Windows.Forms.TextBox();
            this.m_lblMenuPath = new System.Windows.Forms.Label();
            this.advancedOptionsWithAutoLogonCheck1 = new GalmeTia.AdvancedOptionsWithAutoLogonCheck();
            this.SuspendLayout();
            // 
            // singleSignatureControl1
            // 
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            // 
            // m_lblSignature
            // 
            resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
            this.m_lblSignature.Name = "m_lblSignature";
            // 
            // m_txtMenuPath
            // 
            resources.ApplyResources(this.m_txtMenuPath, "m_txtMenuPath");
            this.m_txtMenuPath.Name = "m_txtMenuPath";
            this.m_txtMenuPath.Tag = "ct_menu_path";
            // 
            // m_lblMenuPath
            // 
            resources.ApplyResources(this.m_lblMenuPath, "m_lblMenuPath");
            this.m_lblMenuPath.Name = "m_lblMenuPath";
            // 
            // advancedOptionsWithAutoLogonCheck1
            // 
            this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
            resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
            this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
            this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_menu_click_action";
            // 
            // UC_menu_click_action
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
            this.Controls.Add(this.m_lblMenuPath);
            this.Controls.Add(this.m_txtMenuPath);
            this.Controls.Add(this.m_lblSignature);
            this.DescriptionTopLocation = 335;
            this.Name = "UC_menu_click_action";
            this.Tag = "pn_menu_click_action";
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.m_txtMenuPath, 0);
            this.Controls.SetChildIndex(this.m_lblMenuPath, 0);
            this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Command Form Editor functions
        public override void ClearFormEditor(XmlNode xn)
        {
            //set editable components to default values
            m_txtMenuPath.Text = "";

            //always call base class on the way out
            base.ClearFormEditor(xn);
        }



        public override int LoadFormEditor(XmlNode xnIn)
        {
            //inputs
            LoadTextBoxWithXmlNode(m_txtMenuPath, xnIn, "./child::*/menu_path");

            //always call base class on the way out
            return base.LoadFormEditor(xnIn);
        }

        /// <summary>
        /// Null is passed as the extra argument, whereas the keyboard panel passes "" for its
        /// signature.
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
        {
            //inputs
            SaveTextBoxWithXmlNode(m_txtMenuPath, xnIn, "./child::*", "menu_path", null);

            //always call base class on the way out
            return base.SaveFormEditor(xnIn);
        }
        #endregion
    }
}
