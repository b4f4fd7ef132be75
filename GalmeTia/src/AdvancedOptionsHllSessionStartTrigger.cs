/*
 * Lets the user edit a trigger's short name, picked from a drop-list, and long name, typed in a
 * text box, stored as short_name and long_name elements under the trigger node's child element.
 * ClearFormEditor fills the drop-list's items and blanks both fields. LoadFormEditor and
 * SaveFormEditor move the values between the controls and the XML, and each then defers to the
 * base class for the inherited controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace GalmeTia
{
	/// Summary description for AdvancedOptionsHllSessionStartTrigger.
	public class AdvancedOptionsHllSessionStartTrigger : AdvancedOptionsTriggerBase
	{

		/// Required designer variable.
        private System.ComponentModel.Container components = null;
        private AsciiDropListComboBox comboBoxSName;
        private System.Windows.Forms.Label m_lblLong;
        private System.Windows.Forms.Label m_lblShort;
        private System.Windows.Forms.TextBox textBoxLName;

		public AdvancedOptionsHllSessionStartTrigger()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }


		public override void ClearFormEditor(XmlNode xn)
		{
			// Both bounds are 42, so this adds a single code ahead of the letters A through Z
			// added next.
			comboBoxSName.AddAsciiRange(42, 42);
			comboBoxSName.AddAlphaRange('A', 'Z');
			comboBoxSName.RefreshView();
			// An index of -1 leaves no entry selected after the refresh, so the short name starts
			// empty.
			comboBoxSName.SelectedIndex = -1;
			textBoxLName.Clear();
			base.ClearFormEditor(xn);
		}


		public override int LoadFormEditor( XmlNode xnIn )
		{
            // The empty fallback matches the list's DefaultItem of "" set in InitializeComponent.
            LoadBaseDropListWithXmlNode( comboBoxSName, xnIn, "./child::*/short_name", "" );
			LoadTextBoxWithXmlNode( textBoxLName, xnIn, "./child::*/long_name" );

			return base.LoadFormEditor(xnIn);
        }


		public override int SaveFormEditor( XmlNode xnIn )
		{
			SaveBaseDropListWithXmlElem( comboBoxSName, xnIn, "./child::*", "short_name" );
			SaveTextBoxWithXmlNode( textBoxLName, xnIn, "./child::*", "long_name", "" );

			return base.SaveFormEditor(xnIn);
		}


        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


		//**************************************************************
		//						Windows Form Designer generated code
		//**************************************************************
		#region Windows Form Designer generated code
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsHllSessionStartTrigger));
			this.comboBoxSName = new GalmeTia.AsciiDropListComboBox();
			this.m_lblLong = new System.Windows.Forms.Label();
			this.m_lblShort = new System.Windows.Forms.Label();
			this.textBoxLName = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// yesNoComboBox1
			// 
			resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// comboBoxSName
			// 
			this.comboBoxSName.DefaultItem = "";
			this.comboBoxSName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxSName, "comboBoxSName");
			this.comboBoxSName.Name = "comboBoxSName";
			this.comboBoxSName.SelectedItem = "";
			this.comboBoxSName.Tag = "ct_short_name";
			// 
			// m_lblLong
			// 
			resources.ApplyResources(this.m_lblLong, "m_lblLong");
			this.m_lblLong.Name = "m_lblLong";
			// 
			// m_lblShort
			// 
			resources.ApplyResources(this.m_lblShort, "m_lblShort");
			this.m_lblShort.Name = "m_lblShort";
			// 
			// textBoxLName
			// 
			resources.ApplyResources(this.textBoxLName, "textBoxLName");
			this.textBoxLName.Name = "textBoxLName";
			this.textBoxLName.Tag = "ct_long_name";
			// 
			// AdvancedOptionsHllSessionStartTrigger
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.comboBoxSName);
			this.Controls.Add(this.m_lblLong);
			this.Controls.Add(this.m_lblShort);
			this.Controls.Add(this.textBoxLName);
			this.Name = "AdvancedOptionsHllSessionStartTrigger";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.textBoxLName, 0);
			this.Controls.SetChildIndex(this.m_lblShort, 0);
			this.Controls.SetChildIndex(this.m_lblLong, 0);
			this.Controls.SetChildIndex(this.comboBoxSName, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
    }
}
