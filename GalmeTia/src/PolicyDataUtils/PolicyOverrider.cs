using System;
using System.Xml;
using GalmeTia;

namespace PolicyDataUtils
{
	/// <summary>
	/// Reads and writes the policy objects of the all_data document. A policy object holds one
	/// policy value for one policy id, and for an application or an authentication service also
	/// the item it applies to:
	/// &lt;policy_object ...&gt;&lt;storage_template_policy_id_app&gt;&lt;id&gt;pid&lt;/id&gt;
	/// &lt;eiid_app&gt;item&lt;/eiid_app&gt;&lt;value&gt;v&lt;/value&gt;&lt;/storage_template_policy_id_app&gt;&lt;/policy_object&gt;
	/// (storage_template_policy_id_auth with eiid_auth, or storage_template_policy_id alone for
	/// generic policies), as DataUtils finds the dependent policies.
	/// </summary>
	public class PolicyOverrider
	{
		private static string GetPolicyIdElemName(PolicyType ptIn)
		{
			switch (ptIn)
			{
				case PolicyType.Application:
					return "storage_template_policy_id_app";
				case PolicyType.AuthenticationService:
					return "storage_template_policy_id_auth";
				default:
					return "storage_template_policy_id";
			}
		}

		private static string GetItemIdElemName(PolicyType ptIn)
		{
			switch (ptIn)
			{
				case PolicyType.Application:
					return "eiid_app";
				case PolicyType.AuthenticationService:
					return "eiid_auth";
				default:
					return "";
			}
		}

		/// <summary>
		/// Whether sValue is a value of the given kind.
		/// </summary>
		private static bool IsValueOfType(PolicyValueType pvtIn, string sValue)
		{
			int nValue;
			if (sValue == null || !Int32.TryParse(sValue.Trim(), out nValue))
			{
				return false;
			}
			switch (pvtIn)
			{
				case PolicyValueType.PositiveInteger:
					return nValue > 0;
				case PolicyValueType.NonNegativeInteger:
					return nValue >= 0;
				default:
					return nValue == 0 || nValue == 1;
			}
		}

		/// <summary>
		/// The policy object of sPolicyId for sItemId (ignored for generic policies), or null.
		/// </summary>
		public static XmlNode GetPolicyObject(XmlDocument xdAllData, PolicyType ptIn, string sPolicyId, string sItemId)
		{
			if (xdAllData == null || sPolicyId == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed document or policy id is null");
				return null;
			}
			string sCondition = "id='" + sPolicyId + "'";
			string sItemElem = GetItemIdElemName(ptIn);
			if (sItemElem.Length > 0)
			{
				sCondition += " and " + sItemElem + "='" + sItemId + "'";
			}
			return xdAllData.SelectSingleNode("/all_data/policy_object[" + GetPolicyIdElemName(ptIn) + "[" + sCondition + "]]");
		}

		/// <summary>
		/// Reads the value of a policy object. Returns 1 with the value, or 0 when the object has
		/// no value of the given kind.
		/// </summary>
		public static int GetPolicyObjectValue(XmlNode xnPolicy, PolicyType ptIn, string sPolicyId, string sItemId,
			PolicyValueType pvtIn, out string sValue)
		{
			sValue = "";
			if (xnPolicy == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed policy object is null");
				return 0;
			}
			XmlNode xnValue = xnPolicy.SelectSingleNode(GetPolicyIdElemName(ptIn) + "/value");
			if (xnValue == null || !IsValueOfType(pvtIn, xnValue.InnerText))
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Policy object of policy-id = " + sPolicyId + " has no valid value");
				return 0;
			}
			sValue = xnValue.InnerText.Trim();
			return 1;
		}

		/// <summary>
		/// Sets the value of the policy, adding the policy object to all_data when there is none
		/// yet. Returns 1, or 0 when the value is not of the given kind or there is no all_data.
		/// </summary>
		public static int SetPolicyObject(XmlDocument xdAllData, PolicyType ptIn, string sPolicyId, string sItemId,
			PolicyValueType pvtIn, string sValue)
		{
			if (!IsValueOfType(pvtIn, sValue))
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Value = " + sValue + " is not valid for policy-id = " + sPolicyId);
				return 0;
			}
			XmlNode xnPolicy = GetPolicyObject(xdAllData, ptIn, sPolicyId, sItemId);
			if (xnPolicy != null)
			{
				XmlNode xnIdElem = xnPolicy.SelectSingleNode(GetPolicyIdElemName(ptIn));
				XmlNode xnValue;
				DataUtils.CheckAndAppendElement(xnIdElem, "value", out xnValue);
				xnValue.InnerText = sValue.Trim();
				return 1;
			}

			XmlNode xnAllData = (xdAllData == null) ? null : xdAllData.SelectSingleNode("all_data");
			if (xnAllData == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No all_data to add the policy object to");
				return 0;
			}
			XmlDocumentFragment xdf = xdAllData.CreateDocumentFragment();
			xdf.InnerXml = GetPolicyObjectXml(ptIn, sPolicyId, sItemId, sValue.Trim());
			xnAllData.AppendChild(xdf);
			return 1;
		}

		/// <summary>
		/// The policy object giving the wallet logoff action of an application.
		/// </summary>
		public static string GetAppLogoffXML(string sAppId, string sValue)
		{
			return GetPolicyObjectXml(PolicyType.Application, "pid_app_wallet_logoff_action", sAppId, sValue);
		}

		/// <summary>
		/// A new policy object made in AccessStudio, with the attributes the other objects of
		/// all_data carry.
		/// </summary>
		private static string GetPolicyObjectXml(PolicyType ptIn, string sPolicyId, string sItemId, string sValue)
		{
			string sIdElem = GetPolicyIdElemName(ptIn);
			string sItemElem = GetItemIdElemName(ptIn);
			string sXml = "<policy_object creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " +
				DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio) + ">";
			sXml += "<" + sIdElem + "><id>" + sPolicyId + "</id>";
			if (sItemElem.Length > 0)
			{
				sXml += "<" + sItemElem + ">" + sItemId + "</" + sItemElem + ">";
			}
			sXml += "<value>" + sValue + "</value></" + sIdElem + "></policy_object>";
			return sXml;
		}
	}
}
