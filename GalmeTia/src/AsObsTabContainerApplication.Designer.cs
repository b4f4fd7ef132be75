namespace GalmeTia
{
	partial class AsObsTabContainerApplication
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerApplication));
			this.m_asFormEditorApplication = new AsFormEditorApplication();
			this.m_tabControl.SuspendLayout();
			this.m_tpFormEditor.SuspendLayout();
			this.m_tpXMLEditor.SuspendLayout();
			this.m_tpXMLViewer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Tag = "pn_tab_ctrl";
			// 
			// m_tpFormEditor
			// 
			this.m_tpFormEditor.Controls.Add(this.m_asFormEditorApplication);
			// 
			// m_asFormEditorApplication
			// 
			resources.ApplyResources(this.m_asFormEditorApplication, "m_asFormEditorApplication");
			this.m_asFormEditorApplication.Name = "m_asFormEditorApplication";
			// 
			// AsObsTabContainerApplication
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "AsObsTabContainerApplication";
			this.Tag = "pn_app_tab_container";
			this.m_tabControl.ResumeLayout(false);
			this.m_tpFormEditor.ResumeLayout(false);
			this.m_tpXMLEditor.ResumeLayout(false);
			this.m_tpXMLViewer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private AsFormEditorApplication m_asFormEditorApplication;
	}
}
