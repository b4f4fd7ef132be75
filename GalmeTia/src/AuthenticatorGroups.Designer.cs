namespace GalmeTia
{
	partial class AuthenticatorGroups
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticatorGroups));
			this.SuspendLayout();
			// 
			// m_oDataListView
			// 
			resources.ApplyResources(this.m_oDataListView, "m_oDataListView");
			// 
			// AuthenticatorGroups
			// 
			resources.ApplyResources(this, "$this");
			this.HelpButton = false;
			this.Name = "AuthenticatorGroups";
			this.ResumeLayout(false);
		}
	}
}
