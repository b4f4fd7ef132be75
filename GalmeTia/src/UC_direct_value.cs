using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// A data transfer item that is a value typed in: the value is the text of the direct_value
	/// element the pane edits.
	/// </summary>
	public class UC_direct_value : GalmeTia.BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label m_lblValue;
		private System.Windows.Forms.TextBox m_txtValue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_direct_value()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_direct_value));
			this.m_lblValue = new System.Windows.Forms.Label();
			this.m_txtValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_lblValue
			// 
			resources.ApplyResources(this.m_lblValue, "m_lblValue");
			this.m_lblValue.Name = "m_lblValue";
			// 
			// m_txtValue
			// 
			resources.ApplyResources(this.m_txtValue, "m_txtValue");
			this.m_txtValue.Name = "m_txtValue";
			this.m_txtValue.Tag = "ct_direct_value";
			// 
			// UC_direct_value
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_txtValue);
			this.Controls.Add(this.m_lblValue);
			this.Name = "UC_direct_value";
			this.Tag = "pn_direct_value";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtValue.Text = "";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadTextBoxWithXmlNode(m_txtValue, xnIn, ".");
			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// The text is written as typed; the element stays, empty, when the box is empty.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			if (xnIn.InnerText != m_txtValue.Text)
				xnIn.InnerText = m_txtValue.Text;
			return base.SaveFormEditor(xnIn);
		}
	}
}
