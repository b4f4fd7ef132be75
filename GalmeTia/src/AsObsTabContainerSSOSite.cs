/*
 * Hosts a tabbed editor with a form editor page, an XML editor page and an XML viewer page. The
 * constructor rebuilds the inherited tab control in that order and fills m_dTabContents with the
 * matching content at the same indices. It then registers itself as the form editor's observer.
 */
using System.Collections;
using System.Windows.Forms;

namespace GalmeTia
{
	public class AsObsTabContainerSSOSite : AsObsTabContainer
	{
		AsFormEditorSSOSite m_asFormEditorSSOSite;
		private System.ComponentModel.Container components;

		public override void    SwitchToFormEditor()
		{
			this.m_tabControl.SelectTab("m_tpFormEditor");
		}		
		public void    SwitchToOverview()
		{
		}

		public  void SwitchToOverviewFromFormEditor()
		{
			// Acts only while the form editor page is the selected tab.
			if((this.m_tabControl.SelectedTab == this.m_tpFormEditor))
				SwitchToOverview();
		}

		public void    SwitchToFormEditorFromOverview()
		{
		}

		public AsObsTabContainerSSOSite()
		{
			InitializeComponent();

			// Arrange tabs here
			m_tabControl.Controls.Clear();
			m_tabControl.Controls.Add(m_tpFormEditor);
			m_tabControl.Controls.Add(m_tpXMLEditor);
			m_tabControl.Controls.Add(m_tpXMLViewer);

			// Indices 0 to 2 follow the page order added above, so both lists must change
			// together.
			m_dTabContents[0]	= m_asFormEditorSSOSite;
			m_dTabContents[1]	= m_asObsXMLEditor;
			m_dTabContents[2]	= m_asObsXMLViewer;

			m_asFormEditorSSOSite.SetObserver(this);

		}

		public override void GetReadOnlyViewSig(out ArrayList arlOut)
		{
			arlOut = new ArrayList();
			arlOut.Add("sso_sites");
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

		public override void GetTabNumsWithDelayedRefresh( out ArrayList arTabs )
		{
			arTabs = new ArrayList();
			// Index 2 is the XML viewer page, the last one added in the constructor.
			arTabs.Add(2);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsObsTabContainerSSOSite));
			this.m_asFormEditorSSOSite = new GalmeTia.AsFormEditorSSOSite();
			this.m_tabControl.SuspendLayout();
			this.m_tpFormEditor.SuspendLayout();
			this.m_tpXMLEditor.SuspendLayout();
			this.m_tpXMLViewer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			resources.ApplyResources(this.m_tabControl, "m_tabControl");
			this.m_tabControl.Tag = "pn_sso_site_tab_control";
			// 
			// m_tpFormEditor
			// 
			this.m_tpFormEditor.Controls.Add(this.m_asFormEditorSSOSite);
			resources.ApplyResources(this.m_tpFormEditor, "m_tpFormEditor");
			this.m_tpFormEditor.UseVisualStyleBackColor = true;		
			// 
			// m_tpXMLEditor
			// 
			this.m_tpXMLEditor.UseVisualStyleBackColor = true;		
			// 
			// m_tpXMLViewer
			// 
			this.m_tpXMLViewer.UseVisualStyleBackColor = true;		
			// 
			// m_asFormEditorSSOSite
			// 
			resources.ApplyResources(this.m_asFormEditorSSOSite, "m_asFormEditorSSOSite");
			this.m_asFormEditorSSOSite.Name = "m_asFormEditorSSOSite";
			// 
			// AsObsTabContainerSSOSite
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "AsObsTabContainerSSOSite";
			this.Tag = "pn_tab_container";
			this.m_tabControl.ResumeLayout(false);
			this.m_tpFormEditor.ResumeLayout(false);
			this.m_tpXMLEditor.ResumeLayout(false);
			this.m_tpXMLViewer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
