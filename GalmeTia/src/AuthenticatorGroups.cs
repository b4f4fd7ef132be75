/*
 * Window for authenticator groups. It sets a localized title, creates its list view and tab
 * container in InitControls, and reports only the authenticator-group kind as the data it
 * modifies.
 */
using System.Collections.Generic;
using static GalmeTia.DataUtils;
using GalmeTia;
using MdiWindowAuthenticationGroup.ListView;

namespace GalmeTia
{
	public partial class AuthenticatorGroups : MdiWindowBase
	{
		
		public AuthenticatorGroups()
		{
			this.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AuthenticationServiceGroups");
		}

		//Code specific to auth. groups

		public override void GetModifiedDataHint(out System.Collections.Generic.List<DataUtils.ModifiedDataHints> arlHint)
		{
			// A fresh one-entry list is returned on each call, so callers may extend it.
			arlHint = new List<ModifiedDataHints>();
			arlHint.Add(ModifiedDataHints.mdh_authenticator_group);
			return;
		}

		public override void InitControls(out DataListViewBase teb, out UserControlWithObserverTabChild otc)
		{
			teb = new DataListViewAuthGroup();
			otc = new AsObsTabContainerAuthenticatorGroup();
		}
	}
}
