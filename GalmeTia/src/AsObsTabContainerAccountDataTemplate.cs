/*
 * Hosts the form editor for account data templates on the inherited form editor tab page.
 * InitializeComponent creates the editor, so the constructor calls it first, then stores the
 * editor in m_dTabContents slot 0 and registers this container as its observer. GetReadOnlyViewSig
 * supplies two element names.
 */
using System.Collections;

namespace GalmeTia
{
	public class AsObsTabContainerAccountDataTemplate : AsObsTabContainer
	{
		private AsFormEditorAccountDataTemplate m_asFormEditorAccountDataTemplate;
		private System.ComponentModel.Container components = null;

		public AsObsTabContainerAccountDataTemplate()
		{
			// This call is required by the Windows Form Designer
			InitializeComponent();

			m_dTabContents[0] = m_asFormEditorAccountDataTemplate;
			m_asFormEditorAccountDataTemplate.SetObserver(this);
		}

		/// <summary>
		/// Fills a new list with two names, plural before singular.
		/// </summary>
		public override void GetReadOnlyViewSig(out ArrayList arlOut)
		{
			arlOut = new ArrayList();

			arlOut.Add("account_data_templates");
			arlOut.Add("account_data_template");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerAccountDataTemplate));
			this.m_asFormEditorAccountDataTemplate = new GalmeTia.AsFormEditorAccountDataTemplate();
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
			this.m_tpFormEditor.Controls.Add(this.m_asFormEditorAccountDataTemplate);
			resources.ApplyResources(this.m_asFormEditorAccountDataTemplate, "m_asFormEditorAccountDataTemplate");
			this.m_asFormEditorAccountDataTemplate.Name = "m_asFormEditorAccountDataTemplate";
			// 
			// AsObsTabContainerAccountDataTemplate
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "AsObsTabContainerAccountDataTemplate";
			this.Tag = "pn_acc_data_tab_container";
			this.m_tabControl.ResumeLayout(false);
			this.m_tpFormEditor.ResumeLayout(false);
			this.m_tpXMLEditor.ResumeLayout(false);
			this.m_tpXMLViewer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
