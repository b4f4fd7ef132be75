using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// A data transfer item pane with a signature and a regular expression.
	/// </summary>
	public class UC_base_dti_with_sig_rex : GalmeTia.UC_base_data_transfer_item_with_sig
	{
		#region CONTROLS
		protected System.Windows.Forms.TextBox m_txtRegex;
		protected System.Windows.Forms.Label m_lblRegex;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_base_dti_with_sig_rex()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_dti_with_sig_rex));
			this.m_txtRegex = new System.Windows.Forms.TextBox();
			this.m_lblRegex = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_txtRegex
			// 
			resources.ApplyResources(this.m_txtRegex, "m_txtRegex");
			this.m_txtRegex.Name = "m_txtRegex";
			this.m_txtRegex.Tag = "ct_regex";
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			this.m_lblRegex.Name = "m_lblRegex";
			// 
			// UC_base_dti_with_sig_rex
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblRegex);
			this.Controls.Add(this.m_txtRegex);
			this.Name = "UC_base_dti_with_sig_rex";
			this.Tag = "pn_base_data_transfer_item_with_sig";
			this.Controls.SetChildIndex(this.m_txtRegex, 0);
			this.Controls.SetChildIndex(this.m_ssSignature, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Member Functions
		/// <summary>
		/// Empties the regex box before the base clears the signature and the shared controls.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtRegex.Clear();
			base.ClearFormEditor (xn);
		}

		/// <summary>
		///  Load the form from the xml document
		/// </summary>
		/// <param name="xnIn">XML node that should be checked</param>
		/// <returns>0 - operation error, 1 - operation success</returns>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// regex
			LoadTextBoxWithXmlNode (m_txtRegex,
				xnIn,
				@"regex");

			
			// Load the base items
			return base.LoadFormEditor (xnIn);
		}

		/// <summary>
		///  Save the form
		/// </summary>
		/// <param name="xnIn">XML node that should be checked</param>
		/// <returns>0 - operation error, 1 - operation success</returns>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// regex
			SaveTextBoxWithXmlNode(m_txtRegex, xnIn, ".", "regex", "");

			// Save the base items
			return base.SaveFormEditor (xnIn);
		}
		#endregion

	}
}
