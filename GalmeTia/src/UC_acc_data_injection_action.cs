using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that injects account data into the application: the bag the data comes
	/// from (acc_data_bag/@id), whether the data is fetched through the injection dialog
	/// (show_injection_dlg), the injection fields (sso_items), the random password fields
	/// (random_sso_items) and the authentication service information (auth_info); the advanced
	/// options hold the bag's use_local_bag and empty_acc_data_bag_first and the re-logon check.
	/// </summary>
	public class UC_acc_data_injection_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private AccDataBagComboBox m_adbcBagId;
		private System.Windows.Forms.Label m_lblFetchFromWallet;
		private YesNoComboBox m_ynFetchFromWallet;
		private GalmeTia.Params ssoItems1;
		private GalmeTia.RandomSSOItems randomSSOItems1;
		private GalmeTia.AuthInfo authInfo1;
		private GalmeTia.AdvancedOptionsAccDataCaptureAction advancedOptionsAccDataCaptureAction1;
		private GalmeTia.AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_acc_data_injection_action()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Runs after the base loads its texts, so the injection-fields heading replaces the base's
		/// parameters heading.
		/// </summary>
		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			this.ssoItems1.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_InjectionFields"));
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_acc_data_injection_action));
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcBagId = new GalmeTia.AccDataBagComboBox();
			this.m_lblFetchFromWallet = new System.Windows.Forms.Label();
			this.m_ynFetchFromWallet = new GalmeTia.YesNoComboBox();
			this.ssoItems1 = new GalmeTia.Params();
			this.randomSSOItems1 = new GalmeTia.RandomSSOItems();
			this.authInfo1 = new GalmeTia.AuthInfo();
			this.advancedOptionsAccDataCaptureAction1 = new GalmeTia.AdvancedOptionsAccDataCaptureAction();
			this.advancedOptionsWithAutoLogonCheck1 = new GalmeTia.AdvancedOptionsWithAutoLogonCheck();
			this.SuspendLayout();
			// 
			// m_lblAccDataBagId
			// 
			resources.ApplyResources(this.m_lblAccDataBagId, "m_lblAccDataBagId");
			this.m_lblAccDataBagId.Name = "m_lblAccDataBagId";
			// 
			// m_adbcBagId
			// 
			this.m_adbcBagId.DefaultItem = "";
			resources.ApplyResources(this.m_adbcBagId, "m_adbcBagId");
			this.m_adbcBagId.Name = "m_adbcBagId";
			this.m_adbcBagId.SelectedIndex = -1;
			this.m_adbcBagId.SelectedItem = "";
			this.m_adbcBagId.Tag = "ct_acc_data_bag_id";
			// 
			// m_lblFetchFromWallet
			// 
			resources.ApplyResources(this.m_lblFetchFromWallet, "m_lblFetchFromWallet");
			this.m_lblFetchFromWallet.Name = "m_lblFetchFromWallet";
			// 
			// m_ynFetchFromWallet
			// 
			this.m_ynFetchFromWallet.DefaultItem = "0";
			this.m_ynFetchFromWallet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_ynFetchFromWallet, "m_ynFetchFromWallet");
			this.m_ynFetchFromWallet.Name = "m_ynFetchFromWallet";
			this.m_ynFetchFromWallet.SelectedItem = "";
			this.m_ynFetchFromWallet.Tag = "ct_show_injection_dlg";
			// 
			// ssoItems1
			// 
			this.ssoItems1.ChildItemCount = 0;
			resources.ApplyResources(this.ssoItems1, "ssoItems1");
			this.ssoItems1.Name = "ssoItems1";
			this.ssoItems1.Tag = "pn_sso_items";
			// 
			// randomSSOItems1
			// 
			this.randomSSOItems1.ChildItemCount = 0;
			resources.ApplyResources(this.randomSSOItems1, "randomSSOItems1");
			this.randomSSOItems1.Name = "randomSSOItems1";
			this.randomSSOItems1.Tag = "pn_random_sso_items";
			// 
			// authInfo1
			// 
			this.authInfo1.ChildItemCount = 0;
			resources.ApplyResources(this.authInfo1, "authInfo1");
			this.authInfo1.Name = "authInfo1";
			this.authInfo1.Tag = "pn_auth_info";
			// 
			// advancedOptionsAccDataCaptureAction1
			// 
			this.advancedOptionsAccDataCaptureAction1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsAccDataCaptureAction1, "advancedOptionsAccDataCaptureAction1");
			this.advancedOptionsAccDataCaptureAction1.Name = "advancedOptionsAccDataCaptureAction1";
			this.advancedOptionsAccDataCaptureAction1.Tag = "pn_acc_data_inject_action";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_acc_data_inject_action";
			// 
			// UC_acc_data_injection_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.advancedOptionsAccDataCaptureAction1);
			this.Controls.Add(this.authInfo1);
			this.Controls.Add(this.randomSSOItems1);
			this.Controls.Add(this.ssoItems1);
			this.Controls.Add(this.m_ynFetchFromWallet);
			this.Controls.Add(this.m_lblFetchFromWallet);
			this.Controls.Add(this.m_adbcBagId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.DescriptionTopLocation = 397;
			this.Name = "UC_acc_data_injection_action";
			this.Tag = "pn_acc_data_inject_action";
			this.Controls.SetChildIndex(this.m_lblAccDataBagId, 0);
			this.Controls.SetChildIndex(this.m_adbcBagId, 0);
			this.Controls.SetChildIndex(this.m_lblFetchFromWallet, 0);
			this.Controls.SetChildIndex(this.m_ynFetchFromWallet, 0);
			this.Controls.SetChildIndex(this.ssoItems1, 0);
			this.Controls.SetChildIndex(this.randomSSOItems1, 0);
			this.Controls.SetChildIndex(this.authInfo1, 0);
			this.Controls.SetChildIndex(this.advancedOptionsAccDataCaptureAction1, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns 1 on success and 0 on failure; a node with no element child fails, since the bag
		/// lives under that child.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int iRetVal = base.CheckAndNormalizeXml(xnIn);
			if (1 != iRetVal)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Base's call failed");
				return 0;
			}

			XmlNode xnChild = xnIn.SelectSingleNode("child::*");
			if (null == xnChild)
			{
				return 0;
			}

			XmlNode child;
			DataUtils.CheckAndAppendElement(xnChild, "acc_data_bag", out child);
			XmlAttribute newAttrib;
			DataUtils.CheckAndAppendAttribute(child, "id", out newAttrib);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// The list is refreshed before selecting, so the bag entry is shown when it is chosen.
			m_adbcBagId.RefreshView();
			m_adbcBagId.SelectedItem = "default_injection_bag";
			m_ynFetchFromWallet.RefreshView();

			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(this.m_adbcBagId, xnIn, @"./child::*/acc_data_bag/@id", "default_injection_bag");
			LoadBaseDropListWithXmlNode(this.m_ynFetchFromWallet, xnIn, @"./child::*/show_injection_dlg", "0");

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveBaseDropListWithXmlAttrib(m_adbcBagId, xnIn, @"./child::*/acc_data_bag", "id");
			SaveBaseDropListWithXmlElem(m_ynFetchFromWallet, xnIn, @"./child::*", "show_injection_dlg");

			return base.SaveFormEditor(xnIn);
		}
	}
}
