/*
 * Edits a login screen: an ordered list of injection items in a UCInjItemSelector and an
 * authentication service chosen from a combo box. ClearFormEditor fills the combo from the
 * authenticator elements of the shared all-data document and resets the list to copies of a static
 * default set. LoadFormEditor and SaveFormEditor map the controls to the mf_login_screen child of
 * the node they receive: the list to mf_injection_items and the combo to
 * auth_info/direct_auth/auth_id. SaveFormEditor reads auth_info without creating it, while
 * CheckAndNormalizeXml creates it along with the other elements that save and load use.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;		//for XmlDocument, XmlNode, XmlNodeList, XmlException
using System.IO;		//for Stream
using System.Text;		//for Encoding
using System.Xml.Schema;	//for XmlSchema, XmlSchemaCollection

using LogUtils;
using GalmeTia.Wizard;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_mf_login_screen.
	/// </summary>
	public class UC_mf_login_screen : BasePaneWithSubjectAndXMLEditUI
	{
		private AsDataComboBox asDataComboBox1;
		private System.Windows.Forms.Label labelAuth;
		private GalmeTia.UCInjItemSelector ucInjItemSelector1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		//Default set of injection items shown when the editor is cleared
		private static ArrayList arlInitialItems;

		/// <summary>
		/// Runs once for the type. The default list holds three items in this order: an AditID
		/// item, a tab control character and a second AditID item.
		/// </summary>
		static UC_mf_login_screen()
		{
			arlInitialItems = new ArrayList();
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "dradavel_ciuser"));
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, "tab"));
			arlInitialItems.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, "dradavel_cspwd"));
		}

		public UC_mf_login_screen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			asDataComboBox1.SetSelectionXPath(".\u0007uthenticator");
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
            this.labelAuth = new System.Windows.Forms.Label();
            this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
            this.ucInjItemSelector1 = new GalmeTia.UCInjItemSelector();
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
            this.labelAuth.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.ucInjItemSelector1.Size = new System.Drawing.Size(535, 182);
            this.ucInjItemSelector1.TabIndex = 134;
            this.ucInjItemSelector1.Tag = "uc_mf_login_injection_items";
            // 
            // label1
            // 
            this.label1.AccessibleName = "next_state_id_label";
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(-12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(455, 15);
            this.label1.TabIndex = 161;
            this.label1.Text = "* Select a set of actions and arrange them in the correct order for logon to the " +
                "application.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // label2
            // 
            this.label2.AccessibleName = "next_state_id_label";
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(-9, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(373, 21);
            this.label2.TabIndex = 162;
            this.label2.Text = "You may modify the list of actions already selected or change the order.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // UC_mf_login_screen
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucInjItemSelector1);
            this.Controls.Add(this.asDataComboBox1);
            this.Controls.Add(this.labelAuth);
            this.Name = "UC_mf_login_screen";
            this.Size = new System.Drawing.Size(540, 365);
            this.Tag = "pn_mf_login_screen";
            this.ResumeLayout(false);

		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			//Populate the authenticator combobox
			asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
			// The selection path points at the authenticator elements of the shared document
			// before RefreshView, so the combo offers the authenticators defined there.
			asDataComboBox1.SetSelectionXPath("/all_data/authenticator");
			asDataComboBox1.RefreshView();

			// Clones are added so that the selector holds its own copies rather than the shared
			// static default objects.
			ucInjItemSelector1.Items.Clear();
			foreach (AsListBoxItem oItem in arlInitialItems)
			{
				ucInjItemSelector1.Items.Add( oItem.Clone());
			}
			ucInjItemSelector1.Refresh();
		}
		#region Save-Load handling
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Returns 0 without writing anything when the input node or its mf_login_screen child
			// is missing.
			if (xnIn == null)
			{
				Log.Write(Log.ll_low, "Input xml node is null");
				return 0;
			}
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("mf_login_screen");

			if (xnLoginScreen == null)
			{
				Log.Write(Log.ll_low, "Login screen xml node is null");
				return 0;
			}
            XmlDocument xdOwnerDoc = xnLoginScreen.OwnerDocument;

			//Save the mf_injection_items
			XmlNode xnInjItems = xnLoginScreen.SelectSingleNode("mf_injection_items");
			PopulateInjItemsNode(xnInjItems);

			XmlNode xnAuthInfo = xnLoginScreen.SelectSingleNode("auth_info");
			// auth_info must already exist here; direct_auth and auth_id are created beneath it on
			// demand, as CheckAndNormalizeXml also does.
			XmlNode xnDirAuth = xnAuthInfo.SelectSingleNode("direct_auth");
			if (xnDirAuth == null)
			{
                xnDirAuth = xdOwnerDoc.CreateElement("direct_auth");
				xnDirAuth = xnAuthInfo.AppendChild(xnDirAuth);
			}
			XmlNode xnAuthId = xnDirAuth.SelectSingleNode("auth_id");
			if (xnAuthId == null)
			{
                xnAuthId = xdOwnerDoc.CreateElement("auth_id");
				xnAuthId = xnDirAuth.AppendChild(xnAuthId);
			}
			// The combo's selected text becomes the text of auth_id, replacing any earlier value.
			xnAuthId.InnerText = asDataComboBox1.SelectedItem;

			return 1;
		}
		private int PopulateInjItemsNode(XmlNode xnInjItems)
		{
			if (xnInjItems == null)
			{
				Log.Write(Log.ll_medium, "Input xml node is null");
				return 0;
			}
			// RemoveAll clears the old children and any attributes, so the saved list matches the
			// selector's items in their current order.
			xnInjItems.RemoveAll();	//Remove existing items
			XmlDocument xdOwnerDocument = xnInjItems.OwnerDocument;
			// One fragment is reused. Each item's XML replaces its content, and appending
			// FirstChild moves that node into mf_injection_items, so only the first top-level node
			// of each item's XML is kept.
			XmlDocumentFragment xdf = xdOwnerDocument.CreateDocumentFragment();
			
			ListBox.ObjectCollection objItems = ucInjItemSelector1.Items;
			foreach (AsListBoxItem item in objItems)
			{
				xdf.InnerXml =  MFLoginScreen.GetXmlRepOfInjectionItem( item);
				xnInjItems.AppendChild(xdf.FirstChild);
			}
			return 1;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				Log.Write(Log.ll_low, "Input xml node is null");
				return 0;
			}
			// Like save, load needs the mf_login_screen child and returns 0 without it.
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("./mf_login_screen");
			if (xnLoginScreen == null)
			{
				Log.Write(Log.ll_low, "Login screen node is null");
				return 0;
			}

			XmlNode xnInjItems = xnLoginScreen.SelectSingleNode("mf_injection_items");
			LoadInjItems(xnInjItems);
			// If auth_id is missing, the combo keeps its current selection, such as whatever
			// ClearFormEditor left.
			XmlNode xnAuthInfo = xnLoginScreen.SelectSingleNode("auth_info/direct_auth/auth_id");
			if (xnAuthInfo != null)
			{
				asDataComboBox1.SelectedItem = xnAuthInfo.InnerText;
			}
			return 1;
		}

		private void LoadInjItems(XmlNode xnInjItems)
		{
			ListBox.ObjectCollection objItems = ucInjItemSelector1.Items;
			objItems.Clear();
			// Only mf_injection_item children are read. Nodes that the factory cannot turn into an
			// item are skipped, so the list may be shorter than the XML.
			XmlNodeList xnlInjItems = xnInjItems.SelectNodes("mf_injection_item");
			AsListBoxItem item; //temporary
			foreach (XmlNode node in xnlInjItems)
			{
				if (AsLbiFactory.CreateListBoxItem(node, out item))
				{
					objItems.Add(item);
				}
			}
		}
		#endregion

		// <summary>
		// This function takes in an XML node, examines it for the expected children nodes
		// and appends them if they don't exist
		// </summary>
		// <param name="xnIn">The XML node that we are checking and appending if required</param>
		// <returns>
		//	1 on success and the xnIn node has the xml that is expected for this pane's functioning
		//	0 on error and xnIn is unusable
		// </returns>
		public override int  CheckAndNormalizeXml(XmlNode xnIn)
		{
			// Normalization fails with 0 when the input node or its mf_login_screen child is
			// absent; nothing is created at that level.
			if (xnIn == null)
			{
				Log.Write(Log.ll_low, "Input xmlnode is null");
				return 0;
			}
			XmlNode xnLoginScreen = xnIn.SelectSingleNode("./mf_login_screen");
			if (xnLoginScreen == null)
			{
				Log.Write(Log.ll_low, "Did not find the login_screen node");
				return 0;
			}
			XmlNode xn;
			// Each required child is created when absent. A null result means it could neither be
			// found nor appended, and 0 is returned.
			CheckAndAppendElement(ref xnLoginScreen, "match_sections", out xn);
			if (xn == null)
			{
				Log.Write(Log.ll_low, "Did not find the match_sections node");
				return 0;
			}
            CheckAndAppendElement(ref xnLoginScreen, "mf_injection_items", out xn);
			if (xn == null)
			{
				Log.Write(Log.ll_low, "Did not find the mf_injection_items node");
				return 0;
			}
            CheckAndAppendElement(ref xnLoginScreen, "auth_info", out xn);
			if (xn == null)
			{
				Log.Write(Log.ll_low, "Did not find the auth_info node");
				return 0;
			}
			//Check for direct_auth node
			XmlNode xnDirectAuth;
			// direct_auth is appended only when missing and is then looked up again, so the same
			// variable holds it whether it was new or already there; auth_id is added under it
			// last.
			if (xn.SelectSingleNode("direct_auth") == null)
			{
                CheckAndAppendElement(ref xn, "direct_auth", out xnDirectAuth);
				if (xnDirectAuth == null)
				{
					Log.Write(Log.ll_low, "Did not find the direct_auth node");
					return 0;
				}
			}
            xnDirectAuth = xn.SelectSingleNode("direct_auth");
            if (xnDirectAuth != null)
            {
                CheckAndAppendElement(ref xnDirectAuth, "auth_id", out xn);
            }

			return 1;
		}
	}
}
