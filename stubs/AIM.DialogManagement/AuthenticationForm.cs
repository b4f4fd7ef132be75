// Stand-in for the shared dialog library AIM.DialogManagement, of which the studio uses only the
// icon indexes AuthenticationForm.AFormDisplayIndex (A/ListItemData.cs). They index the image list
// of the studio's list views (A/DataListViewBase.cs: application, authentication service, simple
// profile, advanced profile, widget), the same numbers the list views' GetDisplayImageIndex give.
namespace AIM.DialogManagement
{
    public class AuthenticationForm
    {
        public enum AFormDisplayIndex
        {
            Application = 0,
            Authenticator = 1,
            SSOSiteSimple = 2,
            SSOSiteSaml = 3,
            SSOSitePwApp = 4
        }
    }
}
