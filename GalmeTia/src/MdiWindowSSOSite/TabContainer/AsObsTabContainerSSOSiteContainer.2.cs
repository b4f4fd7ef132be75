/*
 * Hosts a single AsObsTabContainerSSOSite that fills the whole form. GetInstance hands out one
 * lazily created shared instance of that form.
 */
using System.Windows.Forms;

using DotNetMagic.Controls.Docking;
using GalmeTia;

namespace MdiWindowSSOSite.TabContainer
{
	internal class AsObsTabContainerSSOSiteContainer : AsFormWithDocHandling
	{
		#region Constructors

		public AsObsTabContainerSSOSiteContainer()
		{
			InitializeComponent();
		}

		public static AsObsTabContainerSSOSiteContainer GetInstance()
		{
			// The form is created on the first request and reused afterwards, so every caller gets
			// the same form and the same inner tab container.
			if (AsObsTabContainerSSOSiteContainer.m_sInst == null)
			{
				AsObsTabContainerSSOSiteContainer.m_sInst = new AsObsTabContainerSSOSiteContainer();
			}

			return AsObsTabContainerSSOSiteContainer.m_sInst;
		}
		#endregion
		
		#region Properties
		public AsObsTabContainerSSOSite InnerTabContainerSSOSite
		{
			get { return m_asTabContainerSSOSite; }
		}
		#endregion

		private static AsObsTabContainerSSOSiteContainer m_sInst = null;

		private GalmeTia.AsObsTabContainerSSOSite m_asTabContainerSSOSite = null;

	#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			m_asTabContainerSSOSite = new GalmeTia.AsObsTabContainerSSOSite();
			this.SuspendLayout();
			// 
			// m_asTabContainerSSOSite
			// 
			m_asTabContainerSSOSite.Dock = System.Windows.Forms.DockStyle.Fill;
			m_asTabContainerSSOSite.Location = new System.Drawing.Point(0, 0);
			m_asTabContainerSSOSite.Name = "m_asTabContainerSSOSite";
			m_asTabContainerSSOSite.Size = new System.Drawing.Size(292, 266);
			m_asTabContainerSSOSite.TabIndex = 0;
			m_asTabContainerSSOSite.Tag = "pn_tab_container";
			// 
			// AsObsTabContainerSSOSiteContainer
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(m_asTabContainerSSOSite);
			this.Name = "AsObsTabContainerSSOSiteContainer";
			this.ResumeLayout(false);

		}
	#endregion
	}
}
