namespace GalmeTia
{
	partial class AuthenticatorGroupLinks
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticatorGroupLinks));
			this.SuspendLayout();
			// 
			// m_oDataListView
			// 
			resources.ApplyResources(this.m_oDataListView, "m_oDataListView");
			// 
			// AuthenticatorGroupLinks
			// 
			resources.ApplyResources(this, "$this");
			this.HelpButton = false;
			this.Name = "AuthenticatorGroupLinks";
			this.ResumeLayout(false);
		}
	}
}
