/*
 * Hosts the form editor for account data item templates on the inherited form editor tab page.
 * InitializeComponent creates the editor, so the constructor must call it before putting the
 * editor in m_dTabContents slot 0 and registering this container as its observer.
 * GetReadOnlyViewSig supplies two element names.
 */
using System.Collections;

namespace GalmeTia
{
	public class AsObsTabContainerAccountDataItemTemplate : AsObsTabContainer
	{
		private AsFormEditorAccountDataItemTemplate m_asFormEditorAccountDataItemTemplate;
		private System.ComponentModel.Container components = null;

		public AsObsTabContainerAccountDataItemTemplate()
		{
			// This call is required by the Windows Form Designer
			InitializeComponent();

			m_dTabContents[0] = m_asFormEditorAccountDataItemTemplate;
			m_asFormEditorAccountDataItemTemplate.SetObserver(this);
		}

		
		/// <summary>
		/// Fills a new list with two names in a fixed order: the plural name first, then the
		/// singular.
		/// </summary>
		public override void GetReadOnlyViewSig(out ArrayList arlOut)
		{
			arlOut = new ArrayList();

			arlOut.Add("account_data_item_templates");
			arlOut.Add("account_data_item_template");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerAccountDataItemTemplate));
			this.m_asFormEditorAccountDataItemTemplate = new GalmeTia.AsFormEditorAccountDataItemTemplate();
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
			this.m_tpFormEditor.Controls.Add(this.m_asFormEditorAccountDataItemTemplate);
			resources.ApplyResources(this.m_asFormEditorAccountDataItemTemplate, "m_asFormEditorAccountDataItemTemplate");
			this.m_asFormEditorAccountDataItemTemplate.Name = "m_asFormEditorAccountDataItemTemplate";
			// 
			// AsObsTabContainerAccountDataItemTemplate
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "AsObsTabContainerAccountDataItemTemplate";
			this.Tag = "pn_acc_data_item_tab_container";
			this.m_tabControl.ResumeLayout(false);
			this.m_tpFormEditor.ResumeLayout(false);
			this.m_tpXMLEditor.ResumeLayout(false);
			this.m_tpXMLViewer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
