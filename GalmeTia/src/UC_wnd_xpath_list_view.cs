/*
 * A WinForms editor panel that adds a column-number text box to the signature-based data-transfer
 * item editor and moves that value to and from a "column_num" child of the item's XML node. Load
 * and save handle the column first, then pass the node to the base class for the shared fields.
 */
namespace GalmeTia{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml; 
	

	public class UC_wnd_xpath_list_view : UC_base_data_transfer_item_with_sig
	{
		private System.Windows.Forms.Label		m_lblColumnNumber;
		private System.Windows.Forms.TextBox	m_txtColumnNumber;
		private System.ComponentModel.Container components = null;

		public UC_wnd_xpath_list_view()
		{
			InitializeComponent();
			
			m_ssSignature.SetTypes(false, false, false, true, false, false);
		} // end constructor

		public override int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
		{
			XmlNode xnCol;

			DataUtils.CheckAndAppendElement(xnIn, "column_num", out xnCol);

			return 1;
		} // end func

		public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
			// Clearing sets the column to "1" rather than leaving it empty, and ignores xn.
			m_txtColumnNumber.Text = "1";
		} // end func

		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
			LoadTextBoxWithXmlNode(m_txtColumnNumber, xnIn, "column_num");

			// The column is read before the base fields, and SaveFormEditor keeps the same order.
			base.LoadFormEditor(xnIn);

			return 1;
		} // end func

		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
		{			
			SaveTextBoxWithXmlNode(m_txtColumnNumber, xnIn, ".", "column_num", "");

			base.SaveFormEditor(xnIn);

			return 1;
		} // end func

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			} // end if disposing

			base.Dispose(disposing);
		} // end func

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_list_view));
			this.m_lblColumnNumber = new System.Windows.Forms.Label();
			this.m_txtColumnNumber = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_ssSignature
			// 
			resources.ApplyResources(this.m_ssSignature, "m_ssSignature");
			// 
			// m_lblColumnNumber
			// 
			resources.ApplyResources(this.m_lblColumnNumber, "m_lblColumnNumber");
			this.m_lblColumnNumber.Name = "m_lblColumnNumber";
			// 
			// m_txtColumnNumber
			// 
			resources.ApplyResources(this.m_txtColumnNumber, "m_txtColumnNumber");
			this.m_txtColumnNumber.Name = "m_txtColumnNumber";
			this.m_txtColumnNumber.Tag = "ct_column";
			// 
			// UC_wnd_xpath_list_view
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblColumnNumber);
			this.Controls.Add(this.m_txtColumnNumber);
			this.Name = "UC_wnd_xpath_list_view";
			this.Tag = "pn_base_data_transfer_item_with_sig";
			this.Controls.SetChildIndex(this.m_ssSignature, 0);
			this.Controls.SetChildIndex(this.m_txtColumnNumber, 0);
			this.Controls.SetChildIndex(this.m_lblColumnNumber, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	} // end class
} // end namespace
