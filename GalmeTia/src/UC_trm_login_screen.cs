/*
 * An editor pane for a terminal login screen: the user arranges ordered injection items in a
 * UCTrmInjItemSelector and picks an authenticator from a data combo box. The XML node passed in
 * holds a trm_login_screen child. CheckAndNormalizeXml creates the trm_injection_items, auth_info,
 * direct_auth and auth_id elements when they are missing, LoadFormEditor fills the controls from
 * them, and SaveFormEditor writes the controls back. ClearFormEditor resets the pane to a default
 * sequence taken from a shared static list. Each XML method returns 1 on success, or logs and
 * returns 0 when a required node is absent.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	public class UC_trm_login_screen : BasePaneWithSubjectAndXMLEditUI
	{
		private AsDataComboBox asDataComboBox1;
		private System.Windows.Forms.Label labelAuth;

		private System.ComponentModel.Container components = null;
		private GalmeTia.UCTrmInjItemSelector ucInjItemSelector1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		
		/// <summary>
		/// Holds initial items in the injection item selector
		/// </summary>
		static private System.Collections.ArrayList arlInitialItems;
		
		/// <summary>
		/// Runs once for the type and builds the four-item default sequence: two account data
		/// items, each followed by an "enter" control character.
		/// </summary>
		static UC_trm_login_screen()
		{
			arlInitialItems = new System.Collections.ArrayList();
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "aditi_ciuser"));
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, "enter"));
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_cspwd"));
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, "enter"));
		}

		public UC_trm_login_screen()
		{
			InitializeComponent();

			this.asDataComboBox1.SetSelectionXPath(".\u0007uthenticator");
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAuth = new System.Windows.Forms.Label();
			this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
			this.ucInjItemSelector1 = new GalmeTia.UCTrmInjItemSelector();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelAuth
			// 
			this.labelAuth.AccessibleName = "next_state_id_label";
			this.labelAuth.ForeColor = System.Drawing.Color.Black;
			this.labelAuth.Location = new System.Drawing.Point(15, 237);
			this.labelAuth.Name = "labelAuth";
			this.labelAuth.Size = new System.Drawing.Size(182, 16);
			this.labelAuth.TabIndex = 128;
			this.labelAuth.Text = "* Use this authentication service";
			this.labelAuth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// asDataComboBox1
			// 
			this.asDataComboBox1.DefaultItem = "";
			this.asDataComboBox1.Location = new System.Drawing.Point(40, 256);
			this.asDataComboBox1.Name = "asDataComboBox1";
			this.asDataComboBox1.SelectedIndex = -1;
			this.asDataComboBox1.SelectedItem = "";
			this.asDataComboBox1.Size = new System.Drawing.Size(237, 24);
			this.asDataComboBox1.TabIndex = 133;
			this.asDataComboBox1.Tag = "ct_authenticator_id";
			// 
			// ucInjItemSelector1
			// 
			this.ucInjItemSelector1.Location = new System.Drawing.Point(7, 45);
			this.ucInjItemSelector1.Name = "ucInjItemSelector1";
			this.ucInjItemSelector1.Size = new System.Drawing.Size(530, 179);
			this.ucInjItemSelector1.TabIndex = 0;
			this.ucInjItemSelector1.Tag = "ct_trm_injection_items";
			// 
			// label1
			// 
			this.label1.AccessibleName = "next_state_id_label";
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(-12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(455, 15);
			this.label1.TabIndex = 160;
			this.label1.Text = "* Select a set of actions and arrange them in the correct order for logon to the application.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label2
			// 
			this.label2.AccessibleName = "next_state_id_label";
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(-9, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(373, 21);
			this.label2.TabIndex = 161;
			this.label2.Text = "You may modify the list of actions already selected or change the order.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// UC_trm_login_screen
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ucInjItemSelector1);
			this.Controls.Add(this.asDataComboBox1);
			this.Controls.Add(this.labelAuth);
			this.Name = "UC_trm_login_screen";
			this.Size = new System.Drawing.Size(540, 365);
			this.Tag = "pn_trm_login_screen";
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Points the authenticator combo box at the current all-data document and its
		/// authenticator nodes, then refreshes it. It then clears the selector (which also resets
		/// its mode inputs) and fills it with a clone of each default item rather than the shared
		/// objects.
		/// </summary>
		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			this.asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
			this.asDataComboBox1.SetSelectionXPath("/all_data/authenticator");

			this.asDataComboBox1.RefreshView();

			this.ucInjItemSelector1.Clear();
			foreach(AsListBoxItem item in arlInitialItems)
			{
				ucInjItemSelector1.Items.Add(item.Clone());
			}
			this.ucInjItemSelector1.Refresh();

		}
		/// <summary>
		/// Rewrites the injection items first, then creates direct_auth and auth_id under auth_info
		/// where they are missing, and stores the selected authenticator as the auth_id text.
		/// </summary>
		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
		{
			if(null == xnIn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			System.Xml.XmlNode xn = xnIn.SelectSingleNode("trm_login_screen");

			if(null == xn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen xml node is null");
				return 0;
			}

			System.Xml.XmlDocument dom = xn.OwnerDocument;

			System.Xml.XmlNode xnInjItems = xn.SelectSingleNode("trm_injection_items");

			// A missing trm_injection_items node is only logged inside PopulateInjItemsNode; the
			// save still goes on to write the authenticator.
			this.PopulateInjItemsNode(xnInjItems);

			// Write the values for the direct authenticator selection
			System.Xml.XmlNode xnAuthInfo = xn.SelectSingleNode("auth_info");
			System.Xml.XmlNode xnDirectAuth = xnAuthInfo.SelectSingleNode("direct_auth");

			if(null == xnDirectAuth)
			{
				xnDirectAuth = dom.CreateElement("direct_auth");
				// AppendChild returns the node now in the tree, and that node is kept so the
				// auth_id lookup below runs under it.
				xnDirectAuth = xnAuthInfo.AppendChild(xnDirectAuth);
			}

			System.Xml.XmlNode xnAuthId = xnDirectAuth.SelectSingleNode("auth_id");
			if(null == xnAuthId)
			{
				xnAuthId = dom.CreateElement("auth_id");
				xnAuthId = xnDirectAuth.AppendChild(xnAuthId);
			}

			xnAuthId.InnerText = this.asDataComboBox1.SelectedItem;
			return 1;
		}
		/// <summary>
		/// Replaces all content of the node with one element per list item, in list order;
		/// RemoveAll drops attributes too. Each item's XML text is parsed through one reused
		/// fragment. Appending its FirstChild moves that node out of the fragment, so the fragment
		/// is empty again for the next item, and only the first top-level node of each item's XML
		/// is kept.
		/// </summary>
		private int PopulateInjItemsNode(System.Xml.XmlNode xnInjItems)
		{
			if(null == xnInjItems)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "Input xml node is null");
				return 0;
			}

			// Clear away existing data
			xnInjItems.RemoveAll();

			System.Xml.XmlDocument dom = xnInjItems.OwnerDocument;

			System.Xml.XmlDocumentFragment xdf = dom.CreateDocumentFragment();

			System.Windows.Forms.ListBox.ObjectCollection col = this.ucInjItemSelector1.Items;
			foreach(AsListBoxItem alb in col)
			{
				xdf.InnerXml = GalmeTia.Wizard.TermHostBasedScreen.GetXmlRepOfInjectionItem(alb, false);
				xnInjItems.AppendChild(xdf.FirstChild);
			}
			return 1;
		}

		/// <summary>
		/// Reads the same layout that SaveFormEditor writes. If auth_id is missing, the current
		/// authenticator selection is left as it is.
		/// </summary>
		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
			if(null == xnIn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			System.Xml.XmlNode xn = xnIn.SelectSingleNode("./trm_login_screen");

			if(null == xn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen node is null");
				return 0;
			}

			// Load items into the injection item selector
			System.Xml.XmlNode xnInjItems = xn.SelectSingleNode("trm_injection_items");
			this.LoadInjItems(xnInjItems);

			System.Xml.XmlNode xnAuth = xn.SelectSingleNode("auth_info/direct_auth/auth_id");
			if(null!=xnAuth)
			{
				this.asDataComboBox1.SelectedItem = xnAuth.InnerText;
			}
			return 1;
		}

		/// <summary>
		/// Clears the list, then adds an item for each trm_injection_item child that AsLbiFactory
		/// can convert; children it rejects are skipped without a message.
		/// </summary>
		private void LoadInjItems(System.Xml.XmlNode xnInjItems)
		{
			System.Windows.Forms.ListBox.ObjectCollection col = ucInjItemSelector1.Items;

			// Remove all items
			col.Clear();

			System.Xml.XmlNodeList xnlInjItems = xnInjItems.SelectNodes("trm_injection_item");

			AsListBoxItem lbi;
			foreach(System.Xml.XmlNode xn2 in xnlInjItems)
			{
				if(AsLbiFactory.CreateListBoxItem(xn2, out lbi))
				{
					col.Add(lbi);
				}
			}
		}

		// Based upon the information present in the the xml passed in
		// create all the empty nodes needed for the screen to display
		// in the editor. If there is any thing wrong (that cannot be corrected
		// easily) then return 0.
		public override int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
		{
			if(null == xnIn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xmlnode is null");
				return 0;
			}

			System.Xml.XmlNode xnLoginScreen = xnIn.SelectSingleNode("./trm_login_screen");

			if(null == xnLoginScreen)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the login_screen node");
				return 0;
			}

			System.Xml.XmlNode xnInjItems;
			this.CheckAndAppendElement(ref xnLoginScreen, "trm_injection_items", out xnInjItems);
			if(null == xnInjItems)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the mf_injection_items node");
				return 0;
			}

			System.Xml.XmlNode xnAuthInfo;
			CheckAndAppendElement(ref xnLoginScreen, "auth_info", out xnAuthInfo);
			if(null == xnAuthInfo)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the auth_info node");
				return 0;
			}
			
			System.Xml.XmlNode xnDirectAuth;
			// direct_auth is appended only when absent. It is then looked up again below, so
			// xnDirectAuth refers to the node in the document whichever branch ran.
			if(null==xnAuthInfo.SelectSingleNode("direct_auth"))
			{
				CheckAndAppendElement(ref xnAuthInfo, "direct_auth", out xnDirectAuth);
				if(null == xnDirectAuth)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the direct_auth node");
					return 0;
				}
			}
			xnDirectAuth = xnAuthInfo.SelectSingleNode("direct_auth");
			if(null!=xnDirectAuth)
			{
				CheckAndAppendElement(ref xnDirectAuth, "auth_id", out xnInjItems);
			}
			return 1;
		}
	}
}
