/*
 * Hosts a DataListViewSSOSite that fills the whole form and is exposed through
 * InnerProfilesListView. GetInstance creates one shared window on its first call and returns that
 * same instance afterwards, while the public constructor still allows separate instances.
 */
using System.Windows.Forms;
using System.Drawing;
using GalmeTia;

namespace MdiWindowSSOSite.ProfileListView
{
	/// <summary>
	/// Window hosting the profiles list view.
	/// </summary>
	class ProfileListViewContainer : GalmeTia.AsFormWithDocHandling
	{
		GalmeTia.DataListViewSSOSite m_lvProfiles;
		static ProfileListViewContainer m_sInst;
		public ProfileListViewContainer()
		{
			InitializeComponent();
		}
		public static ProfileListViewContainer GetInstance()
		{
			if(null == m_sInst)
			{
				m_sInst = new ProfileListViewContainer();
			}
			return m_sInst;
		}
		private void InitializeComponent()
		{
			this.m_lvProfiles = new GalmeTia.DataListViewSSOSite();
			this.SuspendLayout();
			// 
			// m_lvProfiles
			// 
			this.m_lvProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lvProfiles.Location = new System.Drawing.Point(0, 0);
			this.m_lvProfiles.Name = "m_lvProfiles";
			this.m_lvProfiles.Size = new System.Drawing.Size(292, 266);
			this.m_lvProfiles.TabIndex = 0;
			// 
			// ProfileListViewContainer
			// 
			this.ClientSize =new System.Drawing.Size(292, 266);
			this.Controls.Add(this.m_lvProfiles);
			this.Name = "ProfileListViewContainer";
			this.ResumeLayout(false);

		}
		public GalmeTia.DataListViewSSOSite InnerProfilesListView
		{
			get{return this.m_lvProfiles;}
		}
	}
}
