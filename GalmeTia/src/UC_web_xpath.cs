using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// A data transfer item that is a web control, found by its web signature; the signature and
	/// the regular expression come from the base class.
	/// </summary>
	public class UC_web_xpath : UC_base_dti_with_sig_rex
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_xpath()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Only the web element signature type is offered, as on the other web panels.
			m_ssSignature.SetTypes(false, false, true, false, false, false);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_xpath));
			this.SuspendLayout();
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			// 
			// m_ssSignature
			// 
			resources.ApplyResources(this.m_ssSignature, "m_ssSignature");
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			// 
			// m_txtRegex
			// 
			resources.ApplyResources(this.m_txtRegex, "m_txtRegex");
			// 
			// UC_web_xpath
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UC_web_xpath";
			this.Tag = "pn_base_dti_with_sig_rex";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
