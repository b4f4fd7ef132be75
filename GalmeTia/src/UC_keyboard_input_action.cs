/*
 * Builds the editor panel for a keyboard input action. The panel holds a yes/no drop list, a
 * signature control and two nested panels, with localized layout applied from resources.
 * ClearFormEditor resets the drop list and the signature. LoadFormEditor and SaveFormEditor copy
 * those two values between the controls and elements under the first child of the given XML node.
 * Each of these three methods finishes by calling the base class version.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
    public class UC_keyboard_input_action : GalmeTia.BaseAction
    {
        #region Lables
        private System.Windows.Forms.Label m_lblSignature;
        #endregion

        #region UC_SignatureType
        private SingleSignatureControl singleSignatureControl1;
        #endregion

        /// <summary>
        /// Drop list kept in step with the click_before_input element of the command node, and
        /// reset to the default item "1" on clear.
        /// </summary>
        private YesNoComboBox m_ynClickFirst;
        private System.Windows.Forms.Label m_lblClickFirst;
        private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
        private KeyboardInputs keyboardInputs1;
        private System.ComponentModel.Container components = null;

        public UC_keyboard_input_action()
        {
            InitializeComponent();
            // Runs after InitializeComponent because singleSignatureControl1 is only created
            // there, so calling it earlier would hit a null field.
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_keyboard_input_action));
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.m_ynClickFirst = new GalmeTia.YesNoComboBox();
            this.m_lblClickFirst = new System.Windows.Forms.Label();
            this.advancedOptionsWithAutoLogonCheck1 = new GalmeTia.AdvancedOptionsWithAutoLogonCheck();
            this.keyboardInputs1 = new GalmeTia.KeyboardInputs();
            this.SuspendLayout();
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
            // m_ynClickFirst
            // 
            this.m_ynClickFirst.DefaultItem = "";
            this.m_ynClickFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_ynClickFirst, "m_ynClickFirst");
            this.m_ynClickFirst.Name = "m_ynClickFirst";
            this.m_ynClickFirst.SelectedItem = "";
            this.m_ynClickFirst.Tag = "ct_click_first";
            // 
            // m_lblClickFirst
            // 
            resources.ApplyResources(this.m_lblClickFirst, "m_lblClickFirst");
            this.m_lblClickFirst.Name = "m_lblClickFirst";
            // 
            // advancedOptionsWithAutoLogonCheck1
            // 
            this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
            resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
            this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
            this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_keyboard_input_action";
            // 
            // keyboardInputs1
            // 
            this.keyboardInputs1.ChildItemCount = 0;
            resources.ApplyResources(this.keyboardInputs1, "keyboardInputs1");
            this.keyboardInputs1.Name = "keyboardInputs1";
            this.keyboardInputs1.Tag = "pn_keys";
            // 
            // UC_keyboard_input_action
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.keyboardInputs1);
            this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
            this.Controls.Add(this.m_lblClickFirst);
            this.Controls.Add(this.m_ynClickFirst);
            this.Controls.Add(this.m_lblSignature);
            this.Controls.Add(this.singleSignatureControl1);
            this.DescriptionTopLocation = 360;
            this.Name = "UC_keyboard_input_action";
            this.Tag = "pn_keyboard_input_action";
            this.Load += new System.EventHandler(this.UC_keyboard_input_action_Load);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.m_ynClickFirst, 0);
            this.Controls.SetChildIndex(this.m_lblClickFirst, 0);
            this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
            this.Controls.SetChildIndex(this.keyboardInputs1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Command Form Editor functions
        public override void ClearFormEditor(XmlNode xn)
        {
            //set editable components to default values
            singleSignatureControl1.Signature = "";
            m_ynClickFirst.DefaultItem = "1";
            // Called after DefaultItem changes so that the combo box shows the new default.
            m_ynClickFirst.RefreshView();

            //always call base class on the way out
            base.ClearFormEditor(xn);
        }


        /// <summary>
        /// XPath "./child::*" selects xnIn's first child element, so both values are read from
        /// beneath the command element. "1" is given to the drop list loader, the same value
        /// ClearFormEditor uses as the default. The return value is whatever the base class
        /// returns.
        /// </summary>
        public override int LoadFormEditor(XmlNode xnIn)
        {
            //inputs
            LoadBaseDropListWithXmlNode(m_ynClickFirst, xnIn, "./child::*/click_before_input", "1");

            //outputs
            LoadSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*/signature" );

            //always call base class on the way out
            return base.LoadFormEditor(xnIn);
        }

        /// <summary>
        /// Writes click_before_input and signature beneath the command element. The signature
        /// helper is given "" as its extra argument.
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
        {
            //inputs
            SaveBaseDropListWithXmlElem(m_ynClickFirst, xnIn, "./child::*", "click_before_input");

            //outputs
            SaveSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*", "signature", "");

            //always call base class on the way out
            return base.SaveFormEditor(xnIn);
        }
        #endregion

        private void UC_keyboard_input_action_Load(object sender, System.EventArgs e)
        {

        }
    }
}
