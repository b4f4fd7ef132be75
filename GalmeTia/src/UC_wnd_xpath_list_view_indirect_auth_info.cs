/*
 * An editor for list-view indirect authentication that adds two settings to the base signature,
 * regex and auth-group fields. The first is a yes/no choice stored as the use_selected_item_only
 * attribute, and the second is a column number stored as a column_num element. Both sit under the
 * first child element of the node passed in. Each load, save and clear handles these two fields
 * first and then hands off to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class UC_wnd_xpath_list_view_indirect_auth_info : UC_base_auth_info_with_auth_groups_sig
	{
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblUseSelectedItem;
		private YesNoComboBox yesNoUseSelectedItem;
		private System.Windows.Forms.Label m_lblColumnNumber;
		private System.Windows.Forms.TextBox textBox2;
		private LabelAdvanced labelAdvanced1;
		private System.ComponentModel.Container components = null;

        public UC_wnd_xpath_list_view_indirect_auth_info()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Of the six flags, only the fourth is enabled for this editor's signature control.
			singleSignatureControl1.SetTypes(false, false, false, true, false, false);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_list_view_indirect_auth_info));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblUseSelectedItem = new System.Windows.Forms.Label();
			this.yesNoUseSelectedItem = new GalmeTia.YesNoComboBox();
			this.m_lblColumnNumber = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			// 
			// authGroupsSelector1
			// 
			resources.ApplyResources(this.authGroupsSelector1, "authGroupsSelector1");
			this.authGroupsSelector1.SelectedAuthGroups = ((System.Collections.ArrayList)(resources.GetObject("authGroupsSelector1.SelectedAuthGroups")));
			// 
			// m_lblAuthGroups
			// 
			resources.ApplyResources(this.m_lblAuthGroups, "m_lblAuthGroups");
			// 
			// txtRegex
			// 
			resources.ApplyResources(this.txtRegex, "txtRegex");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_lblUseSelectedItem
			// 
			resources.ApplyResources(this.m_lblUseSelectedItem, "m_lblUseSelectedItem");
			this.m_lblUseSelectedItem.Name = "m_lblUseSelectedItem";
			// 
			// yesNoUseSelectedItem
			// 
			this.yesNoUseSelectedItem.DefaultItem = "";
			this.yesNoUseSelectedItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.yesNoUseSelectedItem, "yesNoUseSelectedItem");
			this.yesNoUseSelectedItem.Name = "yesNoUseSelectedItem";
			this.yesNoUseSelectedItem.SelectedItem = "";
			this.yesNoUseSelectedItem.Tag = "ct_use_selected_item";
			// 
			// m_lblColumnNumber
			// 
			resources.ApplyResources(this.m_lblColumnNumber, "m_lblColumnNumber");
			this.m_lblColumnNumber.Name = "m_lblColumnNumber";
			// 
			// textBox2
			// 
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			this.textBox2.Tag = "ct_column";
			// 
			// labelAdvanced1
			// 
			resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
			this.labelAdvanced1.Name = "labelAdvanced1";
			// 
			// UC_wnd_xpath_list_view_indirect_auth_info
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAdvanced1);
			this.Controls.Add(this.m_lblColumnNumber);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.m_lblUseSelectedItem);
			this.Controls.Add(this.yesNoUseSelectedItem);
			this.Controls.Add(this.m_lblSignature);
			this.Name = "UC_wnd_xpath_list_view_indirect_auth_info";
			this.Tag = "pn_base_auth_info_with_auth_groups_sig";
			this.Controls.SetChildIndex(this.txtRegex, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.authGroupsSelector1, 0);
			this.Controls.SetChildIndex(this.m_lblAuthGroups, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.yesNoUseSelectedItem, 0);
			this.Controls.SetChildIndex(this.m_lblUseSelectedItem, 0);
			this.Controls.SetChildIndex(this.textBox2, 0);
			this.Controls.SetChildIndex(this.m_lblColumnNumber, 0);
			this.Controls.SetChildIndex(this.labelAdvanced1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region UC_Auth Form Methods
		/// <summary>
		/// Resets to the defaults "0" and column "1", and RefreshView makes the combo show the new
		/// default.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			yesNoUseSelectedItem.DefaultItem = "0";
			yesNoUseSelectedItem.RefreshView();

			textBox2.Text = "1";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// When the attribute is missing, "0" is used.
			LoadBaseDropListWithXmlNode(yesNoUseSelectedItem, xnIn, "./child::*/@use_selected_item_only", "0");
			LoadTextBoxWithXmlNode(textBox2, xnIn, "./child::*/column_num");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Written as an attribute, while the column number below goes in a child element, so
			// the paths here must match the ones in LoadFormEditor.
			SaveBaseDropListWithXmlAttrib(yesNoUseSelectedItem, xnIn, "./child::*", "use_selected_item_only");
			SaveTextBoxWithXmlNode(textBox2, xnIn, "./child::*", "column_num", "");
			return base.SaveFormEditor(xnIn);
		}
		#endregion
	}
}
