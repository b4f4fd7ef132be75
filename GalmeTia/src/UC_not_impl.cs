using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Pane shown for the nodes that have no form of their own (the site, the states collection,
	/// the sso_items collection ...): it only says that the node is edited in the XML editor. It
	/// loads and saves nothing, so the node is left as it is.
	/// </summary>
	public class UC_not_impl : BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label m_lblNotImpl;
		private System.ComponentModel.Container components = null;

		public UC_not_impl()
		{
			InitializeComponent();
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_not_impl));
			this.m_lblNotImpl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblNotImpl
			// 
			resources.ApplyResources(this.m_lblNotImpl, "m_lblNotImpl");
			this.m_lblNotImpl.Name = "m_lblNotImpl";
			// 
			// UC_not_impl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblNotImpl);
			this.Name = "UC_not_impl";
			this.Tag = "pn_not_impl";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
