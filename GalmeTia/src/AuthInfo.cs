/*
 * Defines the authentication-info section as a collapsible collection that offers one add-menu
 * entry per authentication kind and creates the matching editor when an entry is chosen.
 * LoadLocalizedResources builds the map from signature string to localized label, and
 * GetControlBySignature turns the same signature strings back into editor controls, so the two
 * sets of keys must stay in step. The overrides near the end tell the base class where the
 * children sit in the XML (any child element, at most one) and which collector node name to use.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	public class AuthInfo : CollectionCollapsibleControl
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Decides whether the direct authentication group entry appears in the add menu; it is
		/// read only in LoadLocalizedResources.
		/// </summary>
		private bool m_bShowDirectAuthGroupInfo = true;

		public AuthInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Write-only; a change shows up only the next time LoadLocalizedResources rebuilds the add
		/// list.
		/// </summary>
		public bool ShowDirectAuthGroupInfo
		{
			set	{ m_bShowDirectAuthGroupInfo = value; }
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();

			AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddAuthInfo");
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AuthInfo"));

			// Keys are the signatures handed back to GetControlBySignature; values are the labels
			// shown to the user.
			System.Collections.Generic.Dictionary<string,string> o_dict = new System.Collections.Generic.Dictionary<string,string>();
			o_dict["direct_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_DirectAuthenticationService");
			o_dict["wnd_xpath_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWindowControl");
			o_dict["web_url_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWebURL");
			o_dict["keyboard_input_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectKeyboardInput");
			o_dict["wnd_xpath_combo_box_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWindowsComboBox");
			o_dict["wnd_xpath_list_box_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWindowsListBox");
			o_dict["wnd_xpath_list_view_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectWindowsListView");
			o_dict["mf_screen_output_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectMainframeScreenOutput");
			o_dict["jwnd_xpath_indirect_auth_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_IndirectJavaWindow");

			// Hiding this entry only removes it from the add list; GetControlBySignature still
			// builds DirectAuthGroupInfo for the signature.
			if(m_bShowDirectAuthGroupInfo)
				o_dict["direct_auth_group_info"]=ASResourceProvider.GetInstance().GetString("AS_RES_DirectAuthenticationServiceGroup");

			// Called after the dictionary is complete, so the conditional group entry is included
			// when enabled.
			SetAddItemPairs(o_dict);
		}

		protected override string XPathImmediateParentLocation	{ get{ return "child::*"; } }
		/// <summary>
		/// False means the collection holds a single authentication child, not several.
		/// </summary>
		protected override bool   AllowMultipleChildren			{ get{ return false; } }

		/// <summary>
		/// Matching is exact and case-sensitive; an unknown signature returns null, and a null sSig
		/// would throw at the first Equals call.
		/// </summary>
		protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
		{
			if (sSig.Equals("direct_auth_info", StringComparison.InvariantCulture))
				return new DirectAuthInfo(); 
			if (sSig.Equals("wnd_xpath_indirect_auth_info", StringComparison.InvariantCulture))
				return new WndXpathIndirectAuthInfo(); 
			if (sSig.Equals("web_url_indirect_auth_info", StringComparison.InvariantCulture))
				return new WebUrlIndirectAuthInfo(); 
			if (sSig.Equals("keyboard_input_indirect_auth_info", StringComparison.InvariantCulture))
				return new KeyboadInpuIndirectAuthInfo(); 
			if (sSig.Equals("wnd_xpath_combo_box_indirect_auth_info", StringComparison.InvariantCulture))
				return new WndXpathComboBoxIndirectAuthInfo(); 
			if (sSig.Equals("wnd_xpath_list_box_indirect_auth_info", StringComparison.InvariantCulture))
				return new WndXpathListBoxIndirectAuthInfo();
			if (sSig.Equals("wnd_xpath_list_view_indirect_auth_info", StringComparison.InvariantCulture))
				return new WndXpathListViewIndirectAuthInfo();
			if (sSig.Equals("direct_auth_group_info", StringComparison.InvariantCulture))
				return new DirectAuthGroupInfo();
			if (sSig.Equals("mf_screen_output_indirect_auth_info", StringComparison.InvariantCulture))
				return new MfScreenOutputIndirectAuthInfo();   
			if (sSig.Equals("jwnd_xpath_indirect_auth_info", StringComparison.InvariantCulture))
				return new JWndXpathIndirectAuthInfo(); 

			return null;
		}

		/// <summary>
		/// Name of the XML node that this collection's content is stored under.
		/// </summary>
		protected override string CollectorNodeName  { get{ return "auth_info"; } }
		#region Component Designer generated code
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
			// Runs whether or not disposing is true, so the base class always gets its cleanup.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cbSelection
			// 
			this.m_cbSelection.Tag = "ct_add_auth_info";
			// 
			// AuthInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "AuthInfo";
			this.Tag = "pn_auth_info";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
