using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Windows.Forms.Design;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for DirectAuthInfo.
	/// </summary>
	public class DirectAuthInfo : CollapsibleControlWithRemoveButton
	{
		private System.ComponentModel.IContainer components;
		private GalmeTia.UC_direct_auth_info uC_direct_auth_info1;

		public DirectAuthInfo()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources ();

			// Set the localized titles
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_DirectAuthenticationService"));
		}

		/// <summary>
		/// Returns a direct_auth_info element that holds one empty auth_id element.
		/// </summary>
		public override string DefaultXml
		{
			// What snippet of XML will be added to the XML document when the user clicks OK?
			get
			{
				string strXml = "<direct_auth_info><auth_id>";
				strXml += "</auth_id></direct_auth_info>";
				return strXml;
			}
		}

		/// <summary>
		/// The wrapped pane builds its paths from the first child of the node it is given, so this
		/// section passes in the parent of its own node. Load and clear do the same.
		/// </summary>
		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
		{
            // THis will save the parent to the internal
			return this.uC_direct_auth_info1.SaveFormEditor(xnIn.ParentNode);
		}

		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
			// THis will load the parent into the internal
			return this.uC_direct_auth_info1.LoadFormEditor(xnIn.ParentNode);
		}

		/// <summary>
		/// Clearing also passes in the parent node, so the wrapped pane's path handling stays the
		/// same as for load and save.
		/// </summary>
		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			// THis will clear the internal using the parent
			this.uC_direct_auth_info1.ClearFormEditor(xn.ParentNode);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DirectAuthInfo));
			this.uC_direct_auth_info1 = new GalmeTia.UC_direct_auth_info();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// uC_direct_auth_info1
			// 
			resources.ApplyResources(this.uC_direct_auth_info1, "uC_direct_auth_info1");
			this.uC_direct_auth_info1.Name = "uC_direct_auth_info1";
			this.uC_direct_auth_info1.Tag = "pn_direct_auth_info";
			// 
			// DirectAuthInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.uC_direct_auth_info1);
			this.Name = "DirectAuthInfo";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.uC_direct_auth_info1, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
 	}
}
