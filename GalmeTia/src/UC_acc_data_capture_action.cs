using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_acc_data_capture_action.
	/// </summary>
	public class UC_acc_data_capture_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblAccDataBagId;
		private AccDataBagComboBox m_adbcBagId;
		private GalmeTia.AdvancedOptionsAccDataCaptureAction advancedOptionsAccDataCaptureAction1;
		private GalmeTia.AuthInfo authInfo1;
		private GalmeTia.Params ssoItems1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shows the bag choice, sign-in details and capture fields; the direct-auth group stays
		/// hidden until a caller turns it on.
		/// </summary>
		public UC_acc_data_capture_action()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// hide authentication-info groupbox by default
			authInfo1.ShowDirectAuthGroupInfo = false;
		}

		/// <summary>
		/// Runs after the base loads its texts, so the capture-fields heading replaces the base's
		/// parameters heading.
		/// </summary>
		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			// base.LoadLocalizedResources() will automatically load the 'Parameters' text,
			// but we want to display 'Capture Fields' instead:
			this.ssoItems1.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_CaptureFields"));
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_acc_data_capture_action));
			this.m_lblAccDataBagId = new System.Windows.Forms.Label();
			this.m_adbcBagId = new GalmeTia.AccDataBagComboBox();
			this.advancedOptionsAccDataCaptureAction1 = new GalmeTia.AdvancedOptionsAccDataCaptureAction();
			this.authInfo1 = new GalmeTia.AuthInfo();
			this.ssoItems1 = new GalmeTia.Params();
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
			// advancedOptionsAccDataCaptureAction1
			// 
			this.advancedOptionsAccDataCaptureAction1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsAccDataCaptureAction1, "advancedOptionsAccDataCaptureAction1");
			this.advancedOptionsAccDataCaptureAction1.Name = "advancedOptionsAccDataCaptureAction1";
			this.advancedOptionsAccDataCaptureAction1.Tag = "pn_acc_data_capture_action";
			// 
			// authInfo1
			// 
			this.authInfo1.ChildItemCount = 0;
			resources.ApplyResources(this.authInfo1, "authInfo1");
			this.authInfo1.Name = "authInfo1";
			this.authInfo1.Tag = "pn_auth_info";
			// 
			// ssoItems1
			// 
			this.ssoItems1.ChildItemCount = 0;
			resources.ApplyResources(this.ssoItems1, "ssoItems1");
			this.ssoItems1.Name = "ssoItems1";
			this.ssoItems1.Tag = "pn_sso_items";
			// 
			// UC_acc_data_capture_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.ssoItems1);
			this.Controls.Add(this.authInfo1);
			this.Controls.Add(this.advancedOptionsAccDataCaptureAction1);
			this.Controls.Add(this.m_adbcBagId);
			this.Controls.Add(this.m_lblAccDataBagId);
			this.DescriptionTopLocation = 152;
			this.Name = "UC_acc_data_capture_action";
			this.Tag = "pn_acc_data_capture_action";
			this.Controls.SetChildIndex(this.m_lblAccDataBagId, 0);
			this.Controls.SetChildIndex(this.m_adbcBagId, 0);
			this.Controls.SetChildIndex(this.advancedOptionsAccDataCaptureAction1, 0);
			this.Controls.SetChildIndex(this.authInfo1, 0);
			this.Controls.SetChildIndex(this.ssoItems1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Returns 1 on success and 0 on failure; a node with no element child fails, since the bag
		/// id lives under that child.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int iRetVal = base.CheckAndNormalizeXml(xnIn);
			if (1 != iRetVal)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Base's call failed");
				return 0;
			}

			// Move the relevant data into the "generic" child type
			XmlNode child = null;
			// Only the first element child is checked, and the acc_data_bag element and its id
			// attribute are appended there if absent.
			XmlNode xnChild = xnIn.SelectSingleNode("child::*");
			if (null == xnChild)
			{
				return 0;
			}

			// Checks/Appends
			DataUtils.CheckAndAppendElement(xnChild, "acc_data_bag", out child);
			XmlAttribute newAttrib;
			DataUtils.CheckAndAppendAttribute(child, "id", out newAttrib);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// The list is refreshed before selecting, so the default bag entry is present when it
			// is chosen.
			m_adbcBagId.RefreshView();
			m_adbcBagId.SelectedItem = "default_capture_bag";

			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// Note that xpath "ct_bag_id/@id" doesnt work here because the id is in the 
			// child_os child
			LoadBaseDropListWithXmlNode(this.m_adbcBagId, xnIn, @"./child::*/acc_data_bag/@id", "default_capture_bag");

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Note that xpath "ct_bag_id/@id" doesnt work here because the id is in the 
			// child_os child
			SaveBaseDropListWithXmlAttrib(m_adbcBagId, xnIn, @"./child::*/acc_data_bag", "id");

			return base.SaveFormEditor(xnIn);
		}

		// The location of the "Auth Info" group box.
		// Setter also moves the advanced options below it.
		public int AuthInfoTopLocation
		{
			get
			{
				return this.authInfo1.Top;
			}
			set
			{
				// set location for auth-info group box
				this.authInfo1.Top = value;

				// also update the advanced-options that are below it
				this.advancedOptionsAccDataCaptureAction1.Top = authInfo1.Top + 31;
			}
		}

		/// <summary>
		/// Shows or hides the capture-fields list; hiding it does not change what is loaded or
		/// saved.
		/// </summary>
		public bool ShowAddSsoItemsOption
		{
			get
			{
				return this.ssoItems1.Visible;
			}
			set
			{
				this.ssoItems1.Visible = value;
			}
		}

		public bool ShowAuthInfoOption
		{
			get
			{
				return this.authInfo1.Visible;
			}
			set
			{
				this.authInfo1.Visible = value;
			}
		}
	}
}
