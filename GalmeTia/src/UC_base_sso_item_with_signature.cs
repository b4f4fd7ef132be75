/*
 * Edits an SSO item that names an account data item and the signature of a control.
 * CheckAndNormalizeXml makes sure the item's child holds the required elements. LoadFormEditor and
 * SaveFormEditor then move the id, signature, regex and append flag between that child and the
 * controls. AdvancedOptionsTopLine lets the regex and append rows be moved as one block.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Base pane of the SSO items that point at a control by its signature. The pane edits the
	/// sso_item element; the fields live in its first child (e.g. web_xpath_acc_data_sso_item):
	/// acc_data_item_id, signature, regex and the append attribute.
	/// </summary>
	public class UC_base_sso_item_with_signature : BasePaneWithSubjectAndXMLEditUI
	{
		protected System.Windows.Forms.Label m_lblAccDataTemplateId;
		protected AsADITComboBox asADITComboBox1;
		protected SingleSignatureControl singleSignatureControl1;
		protected System.Windows.Forms.Label m_lblRegex;
		protected System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.Label m_lblAppendToExisting;
		protected YesNoComboBox yesNoComboBox1;

		private System.ComponentModel.Container components = null;

		public UC_base_sso_item_with_signature()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Top of the advanced options (regex and append); setting it moves them together.
		/// </summary>
		public int AdvancedOptionsTopLine
		{
			get { return GetAdvancedOptionsTop(); }
			set
			{
				// Example: with rows at tops 120, 120, 150 and 150, the top line is 120. Setting
				// 200 gives a delta of 80 and tops of 200, 200, 230 and 230, so the rows keep
				// their spacing.
				int nDelta = value - GetAdvancedOptionsTop();
				foreach (Control c in AdvancedOptionControls)
					c.Top += nDelta;
			}
		}

		private Control[] AdvancedOptionControls
		{
			get { return new Control[] { m_lblRegex, textBox1, m_lblAppendToExisting, yesNoComboBox1 }; }
		}

		private int GetAdvancedOptionsTop()
		{
			// Int32.MaxValue is only a starting point for the minimum; the array always has four
			// controls, so it is never returned.
			int nTop = Int32.MaxValue;
			foreach (Control c in AdvancedOptionControls)
				nTop = Math.Min(nTop, c.Top);
			return nTop;
		}

		/// <summary>
		/// Makes sure the item's first child has acc_data_item_id and signature.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			XmlNode xnChild = (xnIn == null) ? null : xnIn.SelectSingleNode("child::*");
			if (xnChild == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the child node of the sso item");
				// Returns 0 for a null node or one with no child element, else 1.
				return 0;
			}
			XmlNode xnNew;
			DataUtils.CheckAndAppendElement(xnChild, "acc_data_item_id", out xnNew);
			DataUtils.CheckAndAppendElement(xnChild, "signature", out xnNew);
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			asADITComboBox1.RefreshView();
			// Both the text and the image signature are emptied, so no image from the previous
			// item remains.
			singleSignatureControl1.Signature = "";
			singleSignatureControl1.ImageSignature = "";
			textBox1.Clear();
			// Values are not appended unless the attribute says so.
			yesNoComboBox1.DefaultItem = "0";
			yesNoComboBox1.RefreshView();
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadBaseDropListWithXmlNode(asADITComboBox1, xnIn, "./child::*/acc_data_item_id", "");
			LoadSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*/signature");
			LoadTextBoxWithXmlNode(textBox1, xnIn, "./child::*/regex");
			// append is an attribute of the child, not an element, and a missing one loads as 0.
			LoadBaseDropListWithXmlNode(yesNoComboBox1, xnIn, "./child::*/@append", "0");
			return 1;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveBaseDropListWithXmlElem(asADITComboBox1, xnIn, "./child::*", "acc_data_item_id");
			SaveSignatureXmlNode(singleSignatureControl1, xnIn, "./child::*", "signature", null);
			SaveTextBoxWithXmlNode(textBox1, xnIn, "./child::*", "regex", "");
			// append is written back as an attribute, in the same place LoadFormEditor reads it
			// from.
			SaveBaseDropListWithXmlAttrib(yesNoComboBox1, xnIn, "./child::*", "append");
			return 1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_sso_item_with_signature));
			this.m_lblAccDataTemplateId = new System.Windows.Forms.Label();
			this.asADITComboBox1 = new GalmeTia.AsADITComboBox();
			this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
			this.m_lblRegex = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.m_lblAppendToExisting = new System.Windows.Forms.Label();
			this.yesNoComboBox1 = new GalmeTia.YesNoComboBox();
			this.SuspendLayout();
			// 
			// m_lblAccDataTemplateId
			// 
			resources.ApplyResources(this.m_lblAccDataTemplateId, "m_lblAccDataTemplateId");
			this.m_lblAccDataTemplateId.Name = "m_lblAccDataTemplateId";
			// 
			// asADITComboBox1
			// 
			this.asADITComboBox1.DefaultItem = "";
			resources.ApplyResources(this.asADITComboBox1, "asADITComboBox1");
			this.asADITComboBox1.Name = "asADITComboBox1";
			this.asADITComboBox1.SelectedIndex = -1;
			this.asADITComboBox1.SelectedItem = "";
			this.asADITComboBox1.Tag = "ct_acc_data_item_id";
			// 
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.ImageSignature = null;
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			this.singleSignatureControl1.Name = "singleSignatureControl1";
			this.singleSignatureControl1.Signature = "";
			this.singleSignatureControl1.Tag = "ct_signature";
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			this.m_lblRegex.Name = "m_lblRegex";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.Tag = "ct_regex";
			// 
			// m_lblAppendToExisting
			// 
			resources.ApplyResources(this.m_lblAppendToExisting, "m_lblAppendToExisting");
			this.m_lblAppendToExisting.Name = "m_lblAppendToExisting";
			// 
			// yesNoComboBox1
			// 
			this.yesNoComboBox1.DefaultItem = "";
			resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
			this.yesNoComboBox1.Name = "yesNoComboBox1";
			this.yesNoComboBox1.SelectedIndex = -1;
			this.yesNoComboBox1.SelectedItem = "";
			this.yesNoComboBox1.Tag = "ct_append";
			// 
			// UC_base_sso_item_with_signature
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.yesNoComboBox1);
			this.Controls.Add(this.m_lblAppendToExisting);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.m_lblRegex);
			this.Controls.Add(this.singleSignatureControl1);
			this.Controls.Add(this.asADITComboBox1);
			this.Controls.Add(this.m_lblAccDataTemplateId);
			this.Name = "UC_base_sso_item_with_signature";
			this.Tag = "pn_base_sso_item";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
