/*
 * Edits a regex and a set of auth groups stored under the first child element of the node each
 * method receives. Load reads both values through the base XPath helpers, Save writes them back
 * and Clear resets the controls, and each then calls the base implementation.
 */
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_base_auth_info_with_auth_groups_no_ns.
	/// </summary>
	public class UC_base_auth_info_with_auth_groups_no_ns : BasePaneWithSubjectAndXMLEditUI
	{
		private System.ComponentModel.Container components = null;

		protected System.Windows.Forms.Label m_lblRegex;
		protected GalmeTia.AuthGroupsSelector authGroupsSelector1;
		protected System.Windows.Forms.Label m_lblAuthGroups;
		protected System.Windows.Forms.TextBox txtRegex;

		public UC_base_auth_info_with_auth_groups_no_ns()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_base_auth_info_with_auth_groups_no_ns));
			this.txtRegex = new System.Windows.Forms.TextBox();
			this.m_lblRegex = new System.Windows.Forms.Label();
			this.authGroupsSelector1 = new GalmeTia.AuthGroupsSelector();
			this.m_lblAuthGroups = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtRegex
			// 
			resources.ApplyResources(this.txtRegex, "txtRegex");
			this.txtRegex.Name = "txtRegex";
			this.txtRegex.Tag = "ct_regex";
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			this.m_lblRegex.Name = "m_lblRegex";
			// 
			// authGroupsSelector1
			// 
			resources.ApplyResources(this.authGroupsSelector1, "authGroupsSelector1");
			this.authGroupsSelector1.Name = "authGroupsSelector1";
			this.authGroupsSelector1.SelectedAuthGroups = ((System.Collections.ArrayList)(resources.GetObject("authGroupsSelector1.SelectedAuthGroups")));
			this.authGroupsSelector1.Tag = "ct_auth_group_list";
			// 
			// m_lblAuthGroups
			// 
			resources.ApplyResources(this.m_lblAuthGroups, "m_lblAuthGroups");
			this.m_lblAuthGroups.Name = "m_lblAuthGroups";
			// 
			// UC_base_auth_info_with_auth_groups_no_ns
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblAuthGroups);
			this.Controls.Add(this.authGroupsSelector1);
			this.Controls.Add(this.m_lblRegex);
			this.Controls.Add(this.txtRegex);
			this.Name = "UC_base_auth_info_with_auth_groups_no_ns";
			this.Tag = "pn_base_auth_info_with_auth_groups_no_ns";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			// clear the internal stuff <quickly>
			this.txtRegex.Text = "";
			// The selector is pointed at the current document before refreshing, so its choices
			// come from that document and not from whatever it showed before.
			this.authGroupsSelector1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
			this.authGroupsSelector1.RefreshView();

			base.ClearFormEditor (xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// This call will load the appropriate XML data into the user interface controls

			base.LoadTextBoxWithXmlNode(this.txtRegex, xnIn, "./child::*/regex");
			// Group ids are read from the id attribute of each auth_group element under
			// auth_groups.
			base.LoadAuthGroupSelectorWithXmlNode(this.authGroupsSelector1, xnIn, "./child::*/auth_groups/auth_group/@id");

			return base.LoadFormEditor (xnIn);;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// This call will save the user interface controls to the appropriate XML nodes

			base.SaveTextBoxWithXmlNode(this.txtRegex, xnIn, "./child::*", "regex", "");
			
			XmlNode xmlNodeAuthGroups;
			if (authGroupsSelector1.SelectedAuthGroups.Count > 0)
			{
				XmlNode xmlNodeInternal = xnIn.SelectSingleNode("./child::*");
				// The auth_groups element under the first child is handed back through the out
				// parameter, and the selected groups are then written into it.
				DataUtils.CheckAndAppendElement(xmlNodeInternal, "auth_groups", out xmlNodeAuthGroups);
				base.SaveAuthGroupsSelectorToXmlAttrib(authGroupsSelector1, xmlNodeAuthGroups, "auth_group", "id");
			}
			else
			{
				// With no groups selected, an existing auth_groups element is removed rather than
				// left empty, so an empty selection leaves no auth_groups element behind.
				xmlNodeAuthGroups = xnIn.SelectSingleNode("./child::*/auth_groups");
				if (xmlNodeAuthGroups != null) 
				{
					xmlNodeAuthGroups.ParentNode.RemoveChild(xmlNodeAuthGroups);
				}
			}

			return base.SaveFormEditor(xnIn);
		}
	}
}
