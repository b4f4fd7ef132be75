using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// The authentication service named directly: auth_id holds the id of one of the profile's
	/// authentication services (the authenticator records of the current document).
	/// </summary>
	public class UC_direct_auth_info : BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label m_lblAuthId;
		private AsDataComboBox asDataComboBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_direct_auth_info()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.asDataComboBox1.SetSelectionXPath("/all_data/authenticator");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_direct_auth_info));
			this.m_lblAuthId = new System.Windows.Forms.Label();
			this.asDataComboBox1 = new GalmeTia.AsDataComboBox();
			this.SuspendLayout();
			// 
			// m_lblAuthId
			// 
			resources.ApplyResources(this.m_lblAuthId, "m_lblAuthId");
			this.m_lblAuthId.Name = "m_lblAuthId";
			// 
			// asDataComboBox1
			// 
			this.asDataComboBox1.DefaultItem = "";
			this.asDataComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.asDataComboBox1, "asDataComboBox1");
			this.asDataComboBox1.Name = "asDataComboBox1";
			this.asDataComboBox1.SelectedItem = "";
			this.asDataComboBox1.Tag = "ct_auth_id";
			// 
			// UC_direct_auth_info
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.asDataComboBox1);
			this.Controls.Add(this.m_lblAuthId);
			this.Name = "UC_direct_auth_info";
			this.Tag = "pn_direct_auth_info";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The list is rebound to the document that is current now, so it shows the authentication
		/// services of the profile being edited.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			this.asDataComboBox1.SetAllDataDoc(AsAllDataSubject.GetInstance().CurrentXmlDoc);
			this.asDataComboBox1.RefreshView();
			base.ClearFormEditor(xn);
		}

		/// <summary>
		/// Paths are relative to the first child element of the node passed in (the auth_info
		/// element's direct_auth_info).
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(this.asDataComboBox1, xnIn, "./child::*/auth_id", "");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveBaseDropListWithXmlElem(this.asDataComboBox1, xnIn, "./child::*", "auth_id");
			return base.SaveFormEditor(xnIn);
		}
	}
}
