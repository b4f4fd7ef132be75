/*
 * Window for authenticator group links. It sets a localized title, creates its list view and tab
 * container in InitControls, and reports which data kinds it modifies and which it watches.
 */
using System.Collections.Generic;
using static GalmeTia.DataUtils;
using GalmeTia;
using MdiWindowAuthenticationGroupLink.ListView;

namespace GalmeTia
{
	public partial class AuthenticatorGroupLinks : MdiWindowBase
	{
		public AuthenticatorGroupLinks()
		{
			this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServiceGroupLinks");
		}

		//Code specific to auth. group link



		public override List<DataUtils.ModifiedDataHints>  GetInterestingData()
		{
			List<DataUtils.ModifiedDataHints> arlHints;

			// Starts from this window's own modified-data hint, so the watched list holds three
			// entries: link, authenticator and authenticator group.
			GetModifiedDataHint(out arlHints);

			arlHints.Add(ModifiedDataHints.mdh_authenticator);
			arlHints.Add(ModifiedDataHints.mdh_authenticator_group);

			return arlHints;
		}

		public override void GetModifiedDataHint(out System.Collections.Generic.List<DataUtils.ModifiedDataHints> arlHint)
		{
			// A new list is built on each call, so GetInterestingData can add to its copy without
			// changing later results.
			arlHint = new List<ModifiedDataHints>();
			arlHint.Add(ModifiedDataHints.mdh_authenticator_group_link);
			return;
		}

		public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc)
		{
			teb = new DataListViewAuthGroupLink();
			otc = new AsObsTabContainerAuthenticatorGroupLink();
		}
	}
}
