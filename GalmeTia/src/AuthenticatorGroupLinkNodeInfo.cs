/*
 * Builds a link node's id from the group_id and auth_id children of
 * storage_template_group_auth_link, joined by "::". It always returns 1, even when both values are
 * missing.
 */
using System;
using System.Xml;

using GalmeTia;

namespace GalmeTia
{
	public class AuthenticatorGroupLinkNodeInfo : BaseDataTypeNodeInfo
	{
		protected override int GetId(XmlNode xn, out String sId)
		{
			sId = "";

			String sGroupId = "";
			String sAuthId = "";
			XmlNode xnRet = xn.SelectSingleNode("./storage_template_group_auth_link/group_id");
			if (xnRet != null)
			{
				sGroupId = xnRet.InnerText;
			}

			xnRet = xn.SelectSingleNode("./storage_template_group_auth_link/auth_id");

			if (xnRet != null)
			{
				sAuthId = xnRet.InnerText;
			}

			
			// A missing node leaves its part empty, so group "g1" with no auth_id gives "g1::",
			// and neither found gives "::".
			sId = sGroupId + "::" + sAuthId;
			return 1;
		}
	}
}
