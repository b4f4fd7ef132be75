using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Base pane of the data transfer items that point at a control by its signature; the
	/// signature element sits directly under the item element the pane edits.
	/// </summary>
	public class UC_base_data_transfer_item_with_sig : BasePaneWithSubjectAndXMLEditUI
	{
		protected System.Windows.Forms.Label m_lblSignature;
		protected SingleSignatureControl m_ssSignature;

		private System.ComponentModel.Container components = null;

		public UC_base_data_transfer_item_with_sig()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Makes sure the item has its signature element.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}
			XmlNode xnSig;
			DataUtils.CheckAndAppendElement(xnIn, "signature", out xnSig);
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			m_ssSignature.Signature = "";
			m_ssSignature.ImageSignature = "";
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadSignatureXmlNode(m_ssSignature, xnIn, "signature");
			return 1;
		}

		/// <summary>
		/// The signature element is always written, an empty one too.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			return SaveSignatureXmlNode(m_ssSignature, xnIn, ".", "signature", null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_data_transfer_item_with_sig));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_ssSignature = new GalmeTia.SingleSignatureControl();
			this.SuspendLayout();
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_ssSignature
			// 
			this.m_ssSignature.ImageSignature = null;
			resources.ApplyResources(this.m_ssSignature, "m_ssSignature");
			this.m_ssSignature.Name = "m_ssSignature";
			this.m_ssSignature.Signature = "";
			this.m_ssSignature.Tag = "ct_signature";
			// 
			// UC_base_data_transfer_item_with_sig
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_ssSignature);
			this.Controls.Add(this.m_lblSignature);
			this.Name = "UC_base_data_transfer_item_with_sig";
			this.Tag = "pn_base_data_transfer_item_with_sig";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
