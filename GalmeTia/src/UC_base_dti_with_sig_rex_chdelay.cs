using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// A data transfer item pane with a signature, a regular expression and a character delay.
	/// </summary>
	public class UC_base_dti_with_sig_rex_chdelay : GalmeTia.UC_base_dti_with_sig_rex
	{
		#region CONTROLS
		private System.Windows.Forms.TextBox m_txtCharDelay;
		private System.Windows.Forms.Label m_lblDelay;
		private System.Windows.Forms.Label m_lblDefaultDelay;
		  #endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_base_dti_with_sig_rex_chdelay()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_dti_with_sig_rex_chdelay));
			this.m_txtCharDelay = new System.Windows.Forms.TextBox();
			this.m_lblDelay = new System.Windows.Forms.Label();
			this.m_lblDefaultDelay = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_txtRegex
			// 
			resources.ApplyResources(this.m_txtRegex, "m_txtRegex");
			// 
			// m_txtCharDelay
			// 
			resources.ApplyResources(this.m_txtCharDelay, "m_txtCharDelay");
			this.m_txtCharDelay.Name = "m_txtCharDelay";
			this.m_txtCharDelay.Tag = "ct_char_delay";
			// 
			// m_lblDelay
			// 
			resources.ApplyResources(this.m_lblDelay, "m_lblDelay");
			this.m_lblDelay.Name = "m_lblDelay";
			// 
			// m_lblDefaultDelay
			// 
			resources.ApplyResources(this.m_lblDefaultDelay, "m_lblDefaultDelay");
			this.m_lblDefaultDelay.Name = "m_lblDefaultDelay";
			// 
			// UC_base_dti_with_sig_rex_chdelay
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblDefaultDelay);
			this.Controls.Add(this.m_lblDelay);
			this.Controls.Add(this.m_txtCharDelay);
			this.Name = "UC_base_dti_with_sig_rex_chdelay";
			this.Tag = "pn_base_dti_with_sig_rex";
			this.Controls.SetChildIndex(this.m_txtRegex, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.m_ssSignature, 0);
			this.Controls.SetChildIndex(this.m_txtCharDelay, 0);
			this.Controls.SetChildIndex(this.m_lblDelay, 0);
			this.Controls.SetChildIndex(this.m_lblDefaultDelay, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Member Functions
		/// <summary>
		/// A cleared pane shows a delay of "0", which is the same default written on save.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtCharDelay.Text = "0";
			base.ClearFormEditor (xn);
		}

		/// <summary>
		///  Load the form from the xml document
		/// </summary>
		/// <param name="xnIn">XML node that should be checked</param>
		/// <returns>0 - operation error, 1 - operation success</returns>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			// char delay
			LoadDecimalTextBoxWithXmlNode (m_txtCharDelay,
				xnIn,
				@"char_delay");

			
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
			// char delay
			SaveTextBoxWithDecimalXmlNode (m_txtCharDelay,
				xnIn,
				".",
				"char_delay",
				"0");

			// Save the base items
			return base.SaveFormEditor (xnIn);
		}
		#endregion

	}
}
