/*
 * Hosts one designer-built list view in a form shared through GetInstance, which creates the form
 * on the first call and returns that same form afterwards, so callers using it reach one list
 * view.
 */
namespace GalmeTia.MdiWindowSSOSite.ProfileListView
{
    internal partial class ProfileListViewContainer : AsFormWithDocHandling
    {
        private static ProfileListViewContainer m_sInst = null;

        public ProfileListViewContainer()
        {
            InitializeComponent();
        }

        public static ProfileListViewContainer GetInstance()
        {
            if (null == ProfileListViewContainer.m_sInst)
            {
                ProfileListViewContainer.m_sInst = new ProfileListViewContainer();
            }

            return ProfileListViewContainer.m_sInst;
        }

        public DataListViewSSOSite InnerProfilesListView
        {
            get
            {
                // Assigned by InitializeComponent in the constructor, so it is non-null once
                // construction finishes.
                return m_lvProfiles;
            }
        }
    }
}
