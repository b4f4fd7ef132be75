using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_base_auth_info_with_auth_groups_sig.
	/// </summary>
	public class UC_base_auth_info_with_auth_groups_sig : UC_base_auth_info_with_auth_groups
	{
		protected GalmeTia.SingleSignatureControl singleSignatureControl1;
		private System.ComponentModel.Container components = null;

		public UC_base_auth_info_with_auth_groups_sig()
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UC_base_auth_info_with_auth_groups_sig));
			this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
			this.SuspendLayout();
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
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.ImageSignature = null;
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			this.singleSignatureControl1.Name = "singleSignatureControl1";
			this.singleSignatureControl1.Signature = "";
			this.singleSignatureControl1.Tag = "ct_signature";
			// 
			// UC_base_auth_info_with_auth_groups_sig
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.singleSignatureControl1);
			this.Name = "UC_base_auth_info_with_auth_groups_sig";
			this.Controls.SetChildIndex(this.txtRegex, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.authGroupsSelector1, 0);
			this.Controls.SetChildIndex(this.m_lblAuthGroups, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Runs the base check first and reports 0 whenever the base does not return 1. On success
		/// it makes sure the first child element has a signature element. It returns 1 only when
		/// both steps have run.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int nRet;
			XmlNode xmlNodeInternal;

			// First call the base class
			nRet = base.CheckAndNormalizeXml(xnIn);
			// Any base result other than 1 is folded into 0, so callers never see the base's own
			// failure code.
			if (nRet != 1) 
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Base call failed");
				return 0;
			}

			// Now process this principle's node
			xmlNodeInternal = xnIn.SelectSingleNode("./child::*");

			// The node written to here is not used further; the call is made only so that a
			// signature element exists under the first child.
			XmlNode xmlNodeSignature;
			DataUtils.CheckAndAppendElement(xmlNodeInternal, "signature", out xmlNodeSignature);

			// everything looks fine
			return 1;
		}

		/// <summary>
		/// The signature is cleared before the base clears the pattern and the group selection, so
		/// the whole pane is reset by one call.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			// first clear the internal elements
			this.singleSignatureControl1.Signature = "";
			
			base.ClearFormEditor(xn);
		}

		/// <summary>
		/// The signature is read from the signature element under the first child of the node
		/// passed in. The base then loads the pattern and the groups.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// This call will load the appropriate XML data into the user interface controls
			base.LoadSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*/signature");

			return base.LoadFormEditor (xnIn);;
		}

		/// <summary>
		/// The signature is written as a signature element under the first child. The base then
		/// writes the pattern and the auth_groups list.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// This call will save the user interface controls to the appropriate XML nodes
			base.SaveSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*", "signature", null);

			return base.SaveFormEditor(xnIn);
		}
	}
}
