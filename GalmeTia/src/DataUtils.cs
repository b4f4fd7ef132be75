/*
 * Static helpers for the XML data tree rooted at all_data. They compute node signatures, stamp and
 * read the origin attribute, escape and unescape text, and insert or renew ids for states,
 * widgets, triggers and actions. Dependency collection starts from an sso_site node: GetAuthIDs
 * gathers authenticator ids from the site's support XPaths and, through GetAuthGroupDepData, from
 * group links. GetAuthDepData, GetAppDepData and GetWidgetDepData then turn those ids into the
 * matching all_data nodes and policy objects, optionally filtered by a registry setting. Uploads
 * and deletions send stripped clones through SyncWrapper and restamp the original nodes' origin
 * only once the call succeeds. The shared state is static: two lookup tables, the origin strings,
 * a scratch document for escaping and a running counter.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using System.Xml;
using System.Xml.Xsl;
using System.Management;

using Microsoft.Win32;
using System.Threading;

namespace GalmeTia
{
    /// <summary>
    /// this class is mainly for helper functions that deal 
    /// w/ various data format in Access Studio.
    /// </summary>
    /// 
    public sealed class DataUtils
    {
        /// <summary>
        /// Context-menu text table. InitContextMenuText replaces it with a new empty Hashtable, and
        /// nothing else in this class reads or fills it.
        /// </summary>
        public static System.Collections.Hashtable ms_hsContextMenuText;
        /// <summary>
        /// Help table keyed by node signature, the strings GetSignature produces, holding
        /// PerNodeTaskInfo values. GetNodeHelpDescAndTaskTitle only reads it and returns 0 while it
        /// is still null.
        /// </summary>
        public static System.Collections.Hashtable ms_hsNodeHelp;

        /// <summary>
        /// Strings written into the origin attribute of data nodes. GetOriginAttribType and
        /// GetOriginAttribStr translate between them and the Origin enum, so each string here must
        /// stay paired with one Origin value.
        /// </summary>
        public static String ms_sOriginIMS = "ims";
        public static String ms_sOriginWallet = "wallet";
        public static String ms_sOriginFile = "file";
        public static String ms_sOriginAccessStudio = "a_s";
        public static String ms_sOriginRepository = "repo";
        /// <summary>
        /// Name of the attribute that carries the origin string. StampDataWithOrigin,
        /// SetNodeOriginType, GetNodeOriginType and RemoveNodeOriginType all read or write it
        /// through this field or GetOriginAttribName.
        /// </summary>
        public static String ms_sOriginAttr = "_origin";
        /// <summary>
        /// Success and failure codes of the helpers here, as the callers compare them.
        /// </summary>
        public const int nRetOK = 1;
        public const int nRetFAIL = 0;
        /// <summary>
        /// Scratch document that Normalize uses only as a factory for text nodes. Those nodes are
        /// never inserted, so the document itself stays empty.
        /// </summary>
        public static XmlDocument xmlNorDoc = new XmlDocument();
        /// <summary>
        /// Reads the dependent-policy switch from the AccessStudio subkey under the ECSS key in
        /// HKLM. Registry.GetValue returns the default 1 when the value is missing and null when
        /// the key is missing. A null or non-integer value makes the int cast throw, which the
        /// catch turns into true, so only an integer value of zero turns resolving off.
        /// </summary>
        private static bool IsDependentPolicyResolvingEnabled()
        {
            const String ktDependentPolicyResolvingEnabled = "DependentPolicyResolvingEnabled";
            String soft_app_name = "AccessStudio";
            try
            {
                return (((int)Registry.GetValue(Registry.LocalMachine.Name + "\\" + ASConfig.GetECSSRegKey() + "\\" +
                    soft_app_name, ktDependentPolicyResolvingEnabled, 1)) != 0);
            }
            catch (Exception)
            {
                return true;
            }
        }
        /// <summary>
        /// Numeric form of the origin strings above. The mapping is one to one, except that unknown
        /// strings read back as or_file and unknown values write out as an empty string.
        /// </summary>
        public enum Origin
        {
            or_ims = 1,
            or_file = 2,
            or_wallet = 3,
            or_access_studio = 4,
            or_repository = 5,
        }
        /// <summary>
        /// Kinds of data that a change touched. Merge builds the union of two lists of these
        /// without adding duplicates.
        /// </summary>
        public enum ModifiedDataHints
        {
            mdh_sso_site = 1,
            mdh_authenticator = 2,
            mdh_application = 3,
            mdh_authenticator_group = 4,
            mdh_account_data_template = 5,
            mdh_account_data_item_template = 6,
            mdh_authenticator_group_link = 7
        }

        /// <summary>
        /// Builds a fresh NumberFormatInfo on every get, with culture-independent defaults and '.'
        /// as the decimal separator. A caller may therefore change the returned object without
        /// affecting any other caller.
        /// </summary>
        public static System.Globalization.NumberFormatInfo GenericNumberFormatInfo
        {
            get
            {
                NumberFormatInfo ret = new NumberFormatInfo() ;
                ret.NumberDecimalSeparator = "." ;
                return ret;
            }
        }

        /// <summary>
        /// Private constructor: the class only holds static members and is never instantiated.
        /// </summary>
        private DataUtils()
        {
        }

        /// <summary>
        /// True only for the exact signature "state". GetSignature returns that for a state
        /// element, since the name has no special case there.
        /// </summary>
        public static bool IsSigOfStateType(String sSig)
        {
            if (sSig == "state")
                return true;
            return false;
        }
        /// <summary>
        /// True when the signature starts with "trigger/" and has at least one more character,
        /// which is the form GetSignature builds for a trigger element from its first child, e.g.
        /// "trigger/x". The bare "trigger/" gives false.
        /// </summary>
        public static bool IsSigofTriggerType(String sSig)
        {
            if (sSig.Length > "trigger/".Length &&
                    sSig.Substring(0, "trigger/".Length) == "trigger/")
                return true;
            return false;
        }

        /// <summary>
        /// Turns a decimal written with '.' as separator into the current culture's form: the
        /// string is parsed under en-US and formatted with the caller's culture. Example: under a
        /// culture with ',' as decimal separator, " 1234.5 " is trimmed, parsed as 1234.5 and
        /// returned as "1234,5". Unparseable input, including an empty string, returns an empty
        /// string.
        /// </summary>
        public static String GetCultureSpecificDecimal(String sDec)
        {
            String ret = "";
            CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;

            try
            {
                sDec = sDec.Trim();
                // The culture is switched on the current thread so that Convert.ToDecimal reads
                // '.' as the decimal point and ',' as the group separator, whatever the user's
                // settings.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Decimal decVal = Convert.ToDecimal(sDec);
                // The old culture is restored before formatting, so NumberFormatInfo.CurrentInfo
                // on the next line is the caller's format rather than en-US.
                Thread.CurrentThread.CurrentCulture = oldCI;
                ret = decVal.ToString(NumberFormatInfo.CurrentInfo);
                return ret;
            }
            catch (InvalidCastException)
            {
                // Each handler restores the caller's culture before returning the empty string.
                // Without this, the thread would stay in en-US after a failed parse.
                Thread.CurrentThread.CurrentCulture = oldCI;
                return ret;
            }
            catch (FormatException)
            {
                // Recover from badly formatted strings.
                Thread.CurrentThread.CurrentCulture = oldCI;
                return ret;
            }
        }

        public static String GetOriginAttribName()
        {
            return ms_sOriginAttr;
        }
        /// <summary>
        /// Maps an origin string to Origin by exact, case-sensitive comparison. Any other string,
        /// null included, keeps the initial value or_file.
        /// </summary>
        public static Origin GetOriginAttribType(String sType)
        {
            Origin ret = Origin.or_file;
            if (sType == ms_sOriginFile)
                ret = Origin.or_file;
            else if (sType == ms_sOriginIMS)
                ret = Origin.or_ims;
            else if (sType == ms_sOriginWallet)
                ret = Origin.or_wallet;
            else if (sType == ms_sOriginAccessStudio)
                ret = Origin.or_access_studio;
            else if (sType == ms_sOriginRepository)
                ret = Origin.or_repository;
            return ret;
        }

        /// <summary>
        /// Inverse of GetOriginAttribType. An Origin value outside the five listed ones yields an
        /// empty string.
        /// </summary>
        public static String GetOriginAttribStr(Origin orType)
        {
            String ret = "";
            if (orType == Origin.or_file)
                ret = ms_sOriginFile;
            else if (orType == Origin.or_ims)
                ret = ms_sOriginIMS;
            else if (orType == Origin.or_wallet)
                ret = ms_sOriginWallet;
            else if (orType == Origin.or_access_studio)
                ret = ms_sOriginAccessStudio;
            else if (orType == Origin.or_repository)
                ret = ms_sOriginRepository;
            return ret;
        }

        /// <summary>
        /// Builds the attribute as XML source text; for example, or_wallet gives _origin="wallet".
        /// </summary>
        public static String GetOriginAttribPair(Origin orType)
        {
            return ms_sOriginAttr + "=\"" + GetOriginAttribStr(orType) + "\"";
        }

        /// <summary>
        /// Stamps every direct element child of xnIn with the given origin, but not xnIn itself or
        /// deeper descendants. An existing origin attribute is removed and a new one appended, so
        /// it ends up as the last attribute of each child. Returns 1, or 0 for a null node.
        /// </summary>
        public static int StampDataWithOrigin(XmlNode xnIn, Origin oType)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Incoming xml node is null");
                return 0;
            }
            String sOr = GetOriginAttribStr(oType);
            XmlNodeList xnlChildren;
            // child::* selects element children only, so text and comment nodes are never stamped.
            xnlChildren = xnIn.SelectNodes("./child::*");
            foreach (XmlNode xnCur in xnlChildren)
            {
                XmlAttribute xaCur = xnCur.Attributes[ms_sOriginAttr];
                if (xaCur != null)
                    xnCur.Attributes.Remove(xaCur);
                // The attribute is created by xnIn's owner document so that it can be appended to
                // the child, which belongs to the same document.
                XmlAttribute xaNew = xnIn.OwnerDocument.CreateAttribute(ms_sOriginAttr);
                xaNew.Value = sOr;
                xnCur.Attributes.Append(xaNew);
            }
            return 1;
        }

        /// <summary>
        /// Resets the context-menu table to a new empty Hashtable, dropping any earlier entries,
        /// and always returns 0.
        /// </summary>
        public static int InitContextMenuText()
        {
            ms_hsContextMenuText = new Hashtable();
            return 0;
        }

        /// <summary>
        /// Looks up the help of a node by its signature in ms_hsNodeHelp (PerNodeTaskInfo values).
        /// Returns 1 with the task title and description, or 0 with both empty when there is none.
        /// </summary>
        public static int GetNodeHelpDescAndTaskTitle(String sSignature, out String sDesc, out String sTitle)
        {
            sDesc = "";
            sTitle = "";
            // The null signature is checked before ContainsKey because a Hashtable throws on a
            // null key.
            if (ms_hsNodeHelp == null || sSignature == null || !ms_hsNodeHelp.ContainsKey(sSignature))
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "No node help for signature = " + sSignature);
                return 0;
            }
            PerNodeTaskInfo pnti = (PerNodeTaskInfo)ms_hsNodeHelp[sSignature];
            sDesc = pnti.m_sTaskDesc;
            sTitle = pnti.m_sTaskTitle;
            return 1;
        }

        /// <summary>
        /// Converts simple sso support into state-engine support by running an XSLT over files. The
        /// input is saved to a temp file, transformed into the configured generated-support path
        /// and reloaded. The result's root element is then imported under a new &lt;sso_support&gt;
        /// element in a fresh document, which gets state names and ids through
        /// InsertIdsInStateSupport. Returns 0 when the input is null, no stylesheet is configured
        /// or the transform throws.
        /// </summary>
        public static int ConvertSimpleToStateEngineSupport(XmlNode xnSimpleSupport, out XmlNode xnStateSupport)
        {
            xnStateSupport = null;
            if (xnSimpleSupport == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Simple support passed is null");
                return 0;
            }
            int iRetVal = 0;
            String sFirst;
            String tSupportFilePath;
            String tElemStateToStateXsltFile;
            // ASConfig reports success with 1. Any other value means there is no stylesheet path,
            // and the conversion stops before touching files.
            iRetVal = ASConfig.GetSimpleToStateSupportXslt(out tElemStateToStateXsltFile);
            if (iRetVal != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "SimpleToStateSupport xslt not found");
                return 0;
            }
            TempFilesManager.PersistXmlToTempFile(ref xnSimpleSupport, out sFirst);
            ASConfig.GetGenStateSupportFilePath(out tSupportFilePath);
            try
            {
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(tElemStateToStateXsltFile);
                // Both arguments are file paths, so the transform reads the temp copy and
                // overwrites the generated support file.
                xslt.Transform(sFirst, tSupportFilePath);

                XmlDocument xdInside;

                xdInside = new XmlDocument();
                xdInside.Load(tSupportFilePath);

                if (xdInside == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not load the transformed support");
                    return 0;
                }
                // SelectSingleNode(".") returns the root element itself.
                XmlNode xnRet = xdInside.DocumentElement.SelectSingleNode(".");
                XmlDocument xdLocal = new XmlDocument();
                xdLocal.LoadXml("<sso_support></sso_support>");
                XmlNode xnNewParent = xdLocal.DocumentElement;
                // ImportNode with deep set to true copies the whole subtree into xdLocal, since a
                // node from xdInside cannot be appended to another document. The returned node
                // therefore belongs to xdLocal, and callers must import it again to place it in
                // their own document.
                xnRet = xdLocal.ImportNode(xnRet, true) ;
                xnNewParent.AppendChild(xnRet);
                xnStateSupport = xnNewParent;
                // InsertIdsInStateSupport looks for state_engine_sso_support below the node it is
                // given, which is why the transformed root sits under the new <sso_support>
                // wrapper.
                InsertIdsInStateSupport(xnStateSupport);
            }
            catch (Exception exc3)
            {
                // Any exception from loading, transforming or inserting ids is logged and reported
                // as 0.
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed with exception = " + exc3.ToString());
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// Builds the regular expression sType + "/.+" without anchors or escaping. It therefore
        /// matches wherever sType, a slash and at least one more character occur in the signature.
        /// Example: "trigger" matches "trigger/x" and also "state/trigger/x".
        /// </summary>
        public static bool IsSignatureOfType(String sSignature, String sType)
        {
            String sRegExp = sType + "/.+";
            Regex re = new Regex(sRegExp);
            Match ma = re.Match(sSignature);
            if (ma == null || ma.Success == false)
                return false;
            return true;
        }

        /// <summary>
        /// Lists the sso sites that the given sso_site uses as widgets, comma separated, each
        /// distinct id once. Ids with no matching sso_site among the node's siblings get the
        /// localized not-loaded text. Example: widget ids A, A, B with only A present give "A, B
        /// (not-loaded text)". Returns an empty string for a null node or one without a parent.
        /// </summary>
        public static string GetWidgetsDisplayString(XmlNode xnCurSSOSite)
        {
            if (xnCurSSOSite == null || xnCurSSOSite.ParentNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed XmlNode is null or parent node is null");
                return "";
            }
            Dictionary<String, String> dctIds = new Dictionary<String, String>();
            XmlNodeList xnlTemp = xnCurSSOSite.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/widgets/widget/@sso_site_id");
            foreach (XmlNode xnCur in xnlTemp)
            {
                // The dictionary serves as a set: a repeated id overwrites the same key, so each
                // id is listed once.
                dctIds[xnCur.InnerText] = "1";
            }

            StringBuilder sb = new StringBuilder();
            foreach (String s in dctIds.Keys)
            {
                sb.Append(s);
                // The sibling lookup matches a storage_template_id_value_pair whose id element
                // equals the widget id. The id goes into the XPath literal as it stands.
                XmlNode xnApp = xnCurSSOSite.ParentNode.SelectSingleNode("sso_site/storage_template_id_value_pair[id=\"" + s + "\"]");
                if (xnApp == null)
                {
                    sb.Append(" (" + ASResourceProvider.GetInstance().GetString("AS_RES_NotLoaded") + ")");
                }
                sb.Append(", ");
            }
            // Drops the final ", " separator. With no ids the builder is empty and nothing is
            // removed.
            if (sb.Length > 2)
                sb.Remove(sb.Length - 2, 2);

            return sb.ToString();
        }

        /// <summary>
        /// Formats the authenticator ids of an sso_site with their display names, taken from
        /// GetAuthIdNameMap. Left-to-right output is "id (name), id2 (not-loaded text)". For a
        /// right-to-left installed language, the text starts with a left-to-right embedding mark.
        /// Each name then comes first in parentheses wrapped in left-to-right marks, followed by
        /// the id and an Arabic comma.
        /// </summary>
        public static string GetAuthIdNameDisplayString(XmlNode xnCurSSOSite)
        {
            Dictionary<string, string> dctPairs;

            DataUtils.GetAuthIdNameMap(xnCurSSOSite, out dctPairs);
            System.Collections.Generic.Dictionary<string, string>.Enumerator enmCur;

            enmCur = dctPairs.GetEnumerator();


            StringBuilder sb = new StringBuilder();
            if (ASConfig.InstalledLangIsRtl())
            {
                sb.Append("\u202A"); //LRE = Left to Right Embedding = Policy is an english resource embeded in RTL resource.
                                     // Now we are processing a list of policies that will be rendered horizontally = Left to Right.
                foreach (KeyValuePair<string, string> kvp in dctPairs)
                {
                    // Each LRM around the parentheses keeps them attached to the name when the
                    // surrounding text runs right to left. A null name concatenates as an empty
                    // string.
                    sb.Append("\u200E(\u200E" + kvp.Value + "\u200E)\u200E "); //LRM  Marking the policy ID as English (forcing it LTR).
                    sb.Append(kvp.Key);
                    // The separator is a space plus the Arabic comma. For a null name, the
                    // not-loaded text and ", " follow it.
                    sb.Append(" ،");
                    if (kvp.Value == null)
                    {
                        sb.Append(" (" + ASResourceProvider.GetInstance().GetString("AS_RES_NotLoaded") + "), ");
                    }

                }
                // Removes the last two characters of the whole text. After an entry with a name,
                // these are the trailing space and Arabic comma.
                if (dctPairs.Count > 0)
                    sb.Remove(sb.Length - 2, 2);
            }
            else
            {
                foreach (KeyValuePair<string, string> kvp in dctPairs)
                {
                    sb.Append(kvp.Key);
                    if (kvp.Value == null)
                    {
                        sb.Append(" (" + ASResourceProvider.GetInstance().GetString("AS_RES_NotLoaded") + "), ");
                    }
                    else
                    {
                        sb.Append(" (" + kvp.Value + "), ");
                    }
                }
                // Removes the trailing ", " left by the last entry. An empty map leaves the
                // builder empty.
                if (dctPairs.Count > 0)
                    sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps each authenticator id from GetAuthIDs to the disp_name of the matching
        /// authenticator among the sso_site's siblings, or to null when none is found. dctPairs is
        /// always a new dictionary, and it stays empty when the node has no parent.
        /// </summary>
        public static void GetAuthIdNameMap(XmlNode xnCurSSOSite, out Dictionary<string, string> dctPairs)
        {
            dctPairs = new Dictionary<string, string>();
            List<string> liTemp;

            DataUtils.GetAuthIDs(xnCurSSOSite, out liTemp);

            XmlNode xnFullData = xnCurSSOSite.ParentNode;

            if (xnFullData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Didn't find the all-data node");
                return;
            }
            foreach (String sId in liTemp)
            {
                // The authenticator is matched by its storage_template_id_value_pair id, and the
                // name is read from value/disp_name.
                XmlNode xnData = xnFullData.SelectSingleNode("authenticator/storage_template_id_value_pair[id='" + sId + "']/value/disp_name");
                if (xnData == null)
                {
                    dctPairs[sId] = null;
                }
                else
                {
                    dctPairs[sId] = xnData.InnerText;
                }
            }
        }
        /// <summary>
        /// Collects the distinct authenticator ids that an sso_site references. These come from
        /// direct auth ids in the simple support (also inside refresh_login_info) and from
        /// state-engine action auth info. Authenticator ids held by the group links that
        /// GetAuthGroupDepData finds for the site's groups are added too. Duplicates are dropped
        /// through a dictionary used as a set.
        /// </summary>
        public static void GetAuthIDs(XmlNode p_xnCurSsoSite, out List<string> lstAuthIds)
        {
            // In the simple-support paths, the three child::* steps skip three element levels
            // whatever their names, so the ids must sit at exactly that depth.
            String[] sXPathFromSite =
            {
                @"./storage_template_id_value_pair/value/sso_support/simple_sso_support/child::*/child::*/child::*/auth_info/direct_auth/auth_id",
                @"./storage_template_id_value_pair/value/sso_support/simple_sso_support/child::*/child::*/child::*/refresh_login_info/auth_info/direct_auth/auth_id",
                @"./storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state/triggers/trigger/child::*/actions/action/child::*/auth_info/direct_auth_info/auth_id",
            };

            Dictionary<String, int> dctTemp = new Dictionary<string, int>();
            lstAuthIds = new List<string>();
            foreach (String sTemp in sXPathFromSite)
            {
                XmlNodeList lstNptr = p_xnCurSsoSite.SelectNodes(sTemp);
                if (lstNptr != null && lstNptr.Count > 0)
                {
                    foreach (XmlNode xnTemp in lstNptr)
                    {
                        String sAuthId = xnTemp.InnerText;
                        if (sAuthId != null)
                        {
                            // InnerText of a matched element is never null, so every match is
                            // added, empty text included.
                            dctTemp[sAuthId] = 0;
                        }
                        else
                        {
                            LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find and upload application = " + sAuthId);
                        }
                    }
                }
            }

            // GetAuthGroupDepData fills this list with both group links and group nodes. Only
            // nodes that have storage_template_group_auth_link/auth_id, which are the links,
            // contribute an id.
            List<XmlNode> liPolicyObjectData = new List<XmlNode>();
            GetAuthGroupDepData(p_xnCurSsoSite, liPolicyObjectData);
            foreach (XmlNode xnData in liPolicyObjectData)
            {
                XmlNode xnAuth = xnData.SelectSingleNode("storage_template_group_auth_link/auth_id");
                if (xnAuth != null && xnAuth.InnerText != null && xnAuth.InnerText != "")
                {
                    dctTemp[xnAuth.InnerText] = 0;
                }
            }
            foreach (String s in dctTemp.Keys)
            {
                lstAuthIds.Add(s);
            }
        }
        /// <summary>
        /// Collects the distinct authenticator group ids from the id attribute of auth_group
        /// elements in state-engine actions, deduplicated the same way as GetAuthIDs.
        /// </summary>
        public static void GetAuthGroupIDs(XmlNode p_xnCurSsoSite, out List<string> lstAuthIds)
        {
            String[] sXPathFromSite =
            {
                @"./storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state/triggers/trigger/child::*/actions/action/child::*/auth_info/direct_auth_group_info/auth_groups/auth_group/@id",
            };

            Dictionary<String, int> dctTemp = new Dictionary<string, int>();
            lstAuthIds = new List<string>();
            foreach (String sTemp in sXPathFromSite)
            {
                XmlNodeList lstNptr = p_xnCurSsoSite.SelectNodes(sTemp);
                if (lstNptr != null && lstNptr.Count > 0)
                {
                    foreach (XmlNode xnTemp in lstNptr)
                    {
                        // The match is an attribute node, so Value gives its text directly.
                        String sAuthGroupId = xnTemp.Value;
                        if (sAuthGroupId != null)
                        {
                            dctTemp[sAuthGroupId] = 0;
                        }
                        else
                        {
                            LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find and upload authentication group = " + sAuthGroupId);
                        }
                    }
                }
            }
            foreach (String s in dctTemp.Keys)
            {
                lstAuthIds.Add(s);
            }
        }
        /// <summary>
        /// Returns the signature that keys help and type checks for a node. Container names map to
        /// plural kinds, e.g. access_profiles to "sso_sites". Wrapper elements such as trigger or
        /// screen combine their name with their first element child, e.g. a trigger holding element
        /// x gives "trigger/x". acc_data_bag and property_store_item get "_by_ref" appended when
        /// their by_ref attribute is "1". Any other name is returned as it is, and a wrapper
        /// without child elements gives an empty string.
        /// </summary>
        public static String GetSignature(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return "";
            }
            String sName;
            // Selecting "." returns the node itself.
            XmlNode xnHier = xnIn.SelectSingleNode(".");
            if (xnHier == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "Couldn't get child node of the xml");
                return "";
            }

            sName = xnHier.Name;
            LogUtils.Log.Write(LogUtils.Log.ll_medium, "Got node name = " + sName);
            if (sName == "access_profiles")
            {
                return "sso_sites";
            }
            else if (sName == "authentication_services")
            {
                return "authenticators";
            }
            else if (sName == "trigger" || sName == "sso_support" || sName == "screen"
                    || sName == "mf_screen" || sName == "trm_screen" || sName == "od_wnd_screen"
                    || sName == "action" || sName == "sso_item" || sName == "auth_info"
                    || sName == "success_indicator_screens" || sName == "ses_info_item"
                    || sName == "sso_support_info" || sName == "section"
                    || sName == "condition" || sName == "input_param")
            {
                XmlNode xnChild = xnHier.SelectSingleNode("./child::*");
                if (xnChild == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find any child node of " + sName);
                    return "";
                }
                return sName + "/" + xnChild.Name;
            }
            else if (sName == "acc_data_bag" || sName == "property_store_item")
            {
                // Only the exact text "1" counts. A missing attribute or any other value keeps the
                // plain name.
                XmlNode attrByRef = xnHier.SelectSingleNode("@by_ref");
                if ((attrByRef != null) && (attrByRef.InnerText == "1"))
                {
                    return sName + "_by_ref";
                }
                else
                {
                    return sName;
                }
            }
            return sName;
        }
        /// <summary>
        /// Adds to alFirst each hint of alSecond that it lacks, creating alFirst when it is null;
        /// this is why alFirst is passed by ref. A null or empty alSecond leaves alFirst untouched,
        /// even when alFirst is null. Hints already repeated in alFirst stay repeated. Example:
        /// [mdh_sso_site, mdh_authenticator] merged with [mdh_authenticator, mdh_application] gives
        /// all three once.
        /// </summary>
        public static void Merge(ref List<ModifiedDataHints> alFirst, List<ModifiedDataHints> alSecond)
        {
            if (alSecond == null || alSecond.Count == 0)
                return;

            if (alFirst == null)
                alFirst = new List<ModifiedDataHints>();
            foreach (ModifiedDataHints mdh in alSecond)
            {
                if (alFirst.Contains(mdh) == false)
                    alFirst.Add(mdh);
            }
        }
        /// <summary>
        /// Escapes a string for use as XML element text by serializing a text node, so
        /// "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c". Null returns null.
        /// </summary>
        public static String Normalize(String s)
        {
            if (s != null)
            {
                return DataUtils.xmlNorDoc.CreateTextNode(s).OuterXml;
            }
            return null;
        }

        /// <summary>
        /// Reverses the escaping of the five predefined XML entities. Numeric character references
        /// are left as they are. A null input gives an empty string, since a StringBuilder built
        /// from null starts empty.
        /// </summary>
        public static String DeNormalize(String sIn)
        {
            return UnEscapeXmlDelimiters(sIn);
        }
        private static String UnEscapeXmlDelimiters(String wstrVal)
        {
            StringBuilder wstrOut = new StringBuilder(wstrVal);
            wstrOut.Replace("&lt;", "<");
            wstrOut.Replace("&gt;", ">");
            wstrOut.Replace("&quot;", "\"");
            wstrOut.Replace("&apos;", "'");
            // "&amp;" has to be replaced last. If it went first, "&amp;lt;" would become "&lt;"
            // and then "<", unescaping twice.
            wstrOut.Replace("&amp;", "&");		//Must be the Last replacement!

            return wstrOut.ToString();
        }
        /// <summary>
        /// Reads an attribute of the node that strXPathToNode selects relative to xnParent. Returns
        /// strDefault when the parent, the node or the attribute is missing. An attribute that is
        /// present with an empty value returns the empty string, not the default.
        /// </summary>
        public static String GetAttribValue(XmlNode xnParent, String strXPathToNode, String strAttrName, String strDefault)
        {
            XmlNode nodeChild = null;
            if (xnParent == null)
            {
                return strDefault;
            }
            nodeChild = xnParent.SelectSingleNode(strXPathToNode);
            if (nodeChild == null)
            {
                return strDefault;
            }
            XmlNode nodeAttr = nodeChild.Attributes.GetNamedItem(strAttrName);
            if (nodeAttr == null)
            {
                return strDefault;
            }
            return nodeAttr.Value;
        }

        /// <summary>
        /// Turns a compact time stamp of the form yyyyMMddTHHmmss plus one trailing character into
        /// a long local date and a long local time joined by dateTimeSeparator. Any failure,
        /// including a shorter or differently shaped string, returns ds unchanged.
        /// </summary>
        public static String FormatTimeString(String ds, String dateTimeSeparator)
        {
            try
            {
                String tds = String.Copy(ds);
                // day in tds into a .net standsrd date/time string format
                tds = tds.Insert(4, "/");
                // Each insert shifts later positions by one. yyyyMMddTHHmmssZ becomes
                // yyyy/MMddTHHmmssZ, then yyyy/MM/ddTHHmmssZ. After T turns into a space, the
                // colons at 13 and 16 give yyyy/MM/dd HH:mm:ssZ.
                tds = tds.Insert(7, "/");
                tds = tds.Replace("T", " ");
                tds = tds.Insert(13, ":");
                tds = tds.Insert(16, ":");
                // Drops the trailing character, leaving yyyy/MM/dd HH:mm:ss for DateTime.Parse.
                tds = tds.Remove(tds.Length - 1, 1);
                DateTime m_tNow = DateTime.Parse(tds);
                // The parsed value has an unspecified kind, which ToLocalTime treats as UTC and
                // converts to the machine's time zone.
                m_tNow = m_tNow.ToLocalTime();
                return m_tNow.ToLongDateString() + dateTimeSeparator + m_tNow.ToLongTimeString();
            }
            catch (Exception)
            {
                return ds;
            }
        }

        /// <summary>
        /// Process-wide counter behind GetUniqueRunningId. The first call returns "1", the next
        /// "2", and so on.
        /// </summary>
        private static int m_snCounter = 0;
        internal static String GetUniqueRunningId()
        {
            m_snCounter += 1;
            return m_snCounter.ToString();
        }
        /// <summary>
        /// Builds an all-digit id from a new GUID. The dashes are dropped and digits 0-9 are kept,
        /// while each hex letter a-f becomes "1" followed by 0-5, so 'a' gives "10" and 'f' gives
        /// "15". Example: the characters "3f-a0" would give "315100". The result has 32 to 64
        /// characters.
        /// </summary>
        internal static String GetUniqueId()
        {
            StringBuilder sb = new StringBuilder();
            String s = System.Guid.NewGuid().ToString();
            foreach (char ch in s)
            {
                if (ch != '-')
                {
                    char curCh = ch;

                    // Guid.ToString returns lowercase hex, so only 'a' to 'f' reach this branch.
                    if (curCh >= 'a')
                    {
                        // 0x30 is the character '0', so adding ch - 'a' to it yields '0' for 'a'
                        // through '5' for 'f'.
                        curCh = (char)((0x30) + (ch - ('a')));
                        sb.Append('1');
                    }
                    sb.Append(curCh);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uploads the given nodes to IMS in one SyncWrapper call and shows a user message for the
        /// outcome. Each node is deep-cloned and the clone loses its origin attribute, so the sent
        /// XML carries no origin while the originals keep theirs. Only after success is every
        /// original stamped with "ims"; on failure the originals stay as they were.
        /// </summary>
        public static void UploadNodesToIms(System.Collections.Generic.List<XmlNode> xnlNodesToUpload, Boolean showFailureMessage)
        {
            ArrayList strCmd = new ArrayList();

            foreach(XmlNode xmlNode in xnlNodesToUpload)
            {
                XmlNode xClone = xmlNode.CloneNode(true);

                // Only the clone's own origin attribute is removed. Origin attributes on
                // descendants go out unchanged.
                RemoveNodeOriginType(ref xClone);
                strCmd.Add(xClone.OuterXml);
            }

            // UploadDataToIMS receives the serialized XML strings, unlike DeleteFromIMS, which
            // passes the clone nodes themselves.
            SyncWrapper.SyncWrapperRet eRet = SyncWrapper.GetInstance().UploadDataToIMS(strCmd);
            if (eRet != SyncWrapper.SyncWrapperRet.swr_ok)
            {
                UserMessages.UploadMultiDataToIMSGenericFailure();
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Got error from SynWrapper = " + eRet.ToString());
                return;
            }
            else
            {
                UserMessages.UploadMultiDataToIMSSuccess();
            }

            foreach (XmlNode xmlNode in xnlNodesToUpload)
            {
                //Update all uploaded data with "ims"
                SetNodeOriginType(xmlNode, Origin.or_ims);

            }
        }
        /// <summary>
        /// Removes the origin attribute of the node itself, if present. Descendants are untouched,
        /// and the ref parameter is never reassigned.
        /// </summary>
        public static void RemoveNodeOriginType(ref XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "input xml node is null");
                return;
            }
            XmlAttribute xaCur = (XmlAttribute)(xnIn.SelectSingleNode("@" + GetOriginAttribName()));
            if (xaCur != null)
                xnIn.Attributes.Remove(xaCur);
        }
        /// <summary>
        /// Creates the origin attribute if it is missing, then sets it to the string for orIn. An
        /// Origin without a string writes an empty value. Returns 1, or 0 for a null node.
        /// </summary>
        public static int SetNodeOriginType(XmlNode xnIn, Origin orIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "input xml node is null");
                return 0;
            }
            XmlAttribute xa = (XmlAttribute)(xnIn.SelectSingleNode("@" + GetOriginAttribName()));
            if (xa == null)
            {
                xa = xnIn.OwnerDocument.CreateAttribute(GetOriginAttribName());
                xa = xnIn.Attributes.Append(xa);
            }
            xa.Value = GetOriginAttribStr(orIn);
            return 1;
        }
        /// <summary>
        /// Reads the node's origin into orOut and returns 1 for any non-null node. A missing
        /// attribute gives or_access_studio, while a present but unknown string gives or_file
        /// through GetOriginAttribType.
        /// </summary>
        public static int GetNodeOriginType(XmlNode xnIn, out Origin orOut)
        {
            orOut = Origin.or_access_studio;
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "input xml node is null");
                return 0;
            }
            XmlNode xnOrigin = xnIn.SelectSingleNode("@" + GetOriginAttribName());
            if (xnOrigin != null)
            {
                String sOrigin = xnOrigin.Value;
                orOut = GetOriginAttribType(sOrigin);
            }
            return 1;
        }
        /// <summary>
        /// Sets the is_deleted attribute to "1" or "0", creating it first when absent. It is used
        /// only on the clones that DeleteFromIMS sends.
        /// </summary>
        private static void SetIsDeletedFlag(ref XmlNode xnIn, bool bValue)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "passed xml node is null");
                return;
            }
            XmlAttribute xa = (XmlAttribute)(xnIn.SelectSingleNode("@is_deleted"));
            if (xa == null)
            {
                xa = xnIn.OwnerDocument.CreateAttribute("is_deleted");
                xa = xnIn.Attributes.Append(xa);
            }
            if (bValue)
            {
                xa.Value = "1";
            }
            else
            {
                xa.Value = "0";
            }
        }
        /// <summary>
        /// Asks IMS to delete the given nodes by sending deep clones without origin and with
        /// is_deleted="1"; the originals never get the flag. On success, each original is restamped
        /// with "a_s", the user is told and 1 is returned. On failure, a message is shown, the
        /// originals are unchanged and 0 is returned.
        /// </summary>
        public static int DeleteFromIMS(System.Collections.Generic.List<XmlNode> xnlToDel)
        {
            if (xnlToDel == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The XmlNode list is null");
                return 0;
            }
            ArrayList strCmd = new ArrayList();

            foreach (XmlNode xmlNode in xnlToDel)
            {
                XmlNode xClone = xmlNode.CloneNode(true);

                RemoveNodeOriginType(ref xClone);
                SetIsDeletedFlag(ref xClone, true);
                strCmd.Add(xClone);
            }
            SyncWrapper.SyncWrapperRet eRet = SyncWrapper.GetInstance().UploadXmlNodesToIMS(strCmd);
            if (eRet != SyncWrapper.SyncWrapperRet.swr_ok)
            {
                UserMessages.DeleteFromIMSGenericFailure("data");
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Got error from SynWrapper = " + eRet.ToString());
                return 0;
            }

            foreach (XmlNode xmlNode in xnlToDel)
            {
                //Update all uploaded data with "a_s" (access studio)
                SetNodeOriginType(xmlNode, Origin.or_access_studio);

            }

            UserMessages.DeleteFromIMSSuccess("data");

            return 1;
        }


        /// <summary>
        /// Writes sStateId into every next_state_id at any depth below xnData. Assigning InnerXml
        /// parses the value as markup, so an id containing characters such as &lt; or &amp; would
        /// not be stored as plain text.
        /// </summary>
        internal static void SetNextStateId(XmlNode xnData, String sStateId)
        {
            if (xnData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed Xml data is null");
                return;
            }
            XmlNodeList xnlTemp = xnData.SelectNodes(".//next_state_id");
            foreach (XmlNode xnTemp in xnlTemp)
            {
                xnTemp.InnerXml = sStateId;
            }
        }
        /// <summary>
        /// Gives state-engine support unique numeric ids. Renaming runs only when no state has a
        /// state_name yet and some state has an id. Each state's old id is then kept in a new first
        /// child &lt;state_name&gt;, the id attribute gets a GetUniqueId value, and next_state_id
        /// references in triggers are rewritten through the old-to-new map. The state_name check
        /// makes a second call leave state ids alone. Next, each trigger's and action's first child
        /// that lacks a trigger_id or action_id gets one appended, so repeated calls add nothing
        /// new.
        /// </summary>
        internal static void InsertIdsInStateSupport(XmlNode xnStateSupport)
        {
            XmlNodeList xnlStateIds = xnStateSupport.SelectNodes("state_engine_sso_support/states/state[@id]");
            XmlNodeList xnlStateSaves = xnStateSupport.SelectNodes("state_engine_sso_support/states/state/state_name");
            if (xnlStateSaves.Count == 0 && xnlStateIds.Count > 0)
            {
                Dictionary<String, String> dctStates = new Dictionary<string, string>(xnlStateIds.Count);
                foreach (XmlNode xnState in xnlStateIds)
                {
                    String sUniqueId = GetUniqueId();
                    XmlDocumentFragment xdfTemp = xnStateSupport.OwnerDocument.CreateDocumentFragment();
                    XmlNode xnId = xnState.SelectSingleNode("@id");
                    // The old id is written into the fragment as raw XML text, so it must be valid
                    // element content.
                    xdfTemp.InnerXml = "<state_name>" + xnId.InnerText + "</state_name>";
                    dctStates[xnId.InnerText] = sUniqueId;
                    // InsertAfter with a null reference node places the fragment's content at the
                    // start of the state's children.
                    xnState.InsertAfter(xdfTemp, null);
                    xnId.InnerText = sUniqueId;
                }
                // Only next_state_id elements under the first child of each trigger are rewritten.
                // A value with no entry in the map keeps its old text.
                XmlNodeList xnlNextStateIds =
                                xnStateSupport.SelectNodes("state_engine_sso_support/states/state/triggers/trigger/child::*[1]/next_state_id");
                foreach (XmlNode xnTemp in xnlNextStateIds)
                {
                    if (dctStates.ContainsKey(xnTemp.InnerText))
                    {
                        xnTemp.InnerText = dctStates[xnTemp.InnerText];
                    }
                }
            }
            XmlNodeList xnlTriggers = xnStateSupport.SelectNodes("state_engine_sso_support/states/state/triggers/trigger/child::*[1]");
            foreach (XmlNode xnTemp in xnlTriggers)
            {
                if (xnTemp.SelectSingleNode("trigger_id") == null)
                {
                    // Appending through InnerXml re-parses the element's whole content, and the
                    // new trigger_id goes last.
                    xnTemp.InnerXml = xnTemp.InnerXml + "<trigger_id>" + GetUniqueId() + "</trigger_id>";
                }
            }
            XmlNodeList xnlActions = xnStateSupport.SelectNodes("state_engine_sso_support/states/state/triggers/trigger/child::*[1]/actions/action/child::*[1]");
            foreach (XmlNode xnTemp in xnlActions)
            {
                if (xnTemp.SelectSingleNode("action_id") == null)
                {
                    xnTemp.InnerXml = xnTemp.InnerXml + "<action_id>" + GetUniqueId() + "</action_id>";
                }
            }
            return;
        }
        /// <summary>
        /// Applies InsertIdsInStateSupport to the sso_support of every sso_site below the all-data
        /// node that has state-engine support.
        /// </summary>
        internal static void InsertTriggerActionIdsAndStateNames(XmlNode xnAllData)
        {
            XmlNodeList xnlData = xnAllData.SelectNodes(
                "sso_site/storage_template_id_value_pair/value/sso_support[./state_engine_sso_support]");
            foreach (XmlNode xnTemp in xnlData)
            {
                InsertIdsInStateSupport(xnTemp);
            }
        }
        /// <summary>
        /// Parses sNodeXml into a fragment that xd owns but that is not attached to it, then gives
        /// the fragment's states fresh ids. Returns null for a null document; malformed XML throws
        /// from the InnerXml assignment.
        /// </summary>
        internal static XmlDocumentFragment ReplaceStateIdsWithNewValues(XmlDocument xd, String sNodeXml)
        {
            if (xd == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed a null document");
                return null;
            }
            XmlDocumentFragment xdfRet = xd.CreateDocumentFragment();
            xdfRet.InnerXml = sNodeXml;
            ReplaceFragmentStateIdsWithNewValues(xdfRet);
            return xdfRet;
        }
        internal static void ReplaceFragmentStateIdsWithNewValues(XmlDocumentFragment xdfRet)
        {
            if (xdfRet == null)
                return;
            // Each state id is replaced in turn. Any next_state_id below a trigger's first child
            // that holds the same old id is set to the new value, so transitions keep pointing at
            // the renamed state. Empty ids are logged and skipped.
            XmlNodeList xnlStateIds = xdfRet.SelectNodes("//state/@id");
            foreach (XmlNode xnId in xnlStateIds)
            {
                String key = xnId.Value;
                if (key == null || key.Length == 0)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Got a null or empty state-id");
                    continue;
                }
                String newVal = GetUniqueId();
                xnId.Value = newVal;
                // The old id is placed inside single quotes in the XPath as it stands.
                XmlNodeList xnlNextIds = xdfRet.SelectNodes("//state/triggers/trigger/child::*[1]/next_state_id[.='" + key + "']");
                foreach (XmlNode node0 in xnlNextIds)
                {
                    node0.InnerText = newVal;
                }
            }
        }
        /// <summary>
        /// Same scheme as for states: every widget id gets a GetUniqueId value, and pinned_state
        /// widget_id attributes that held the old id follow it.
        /// </summary>
        internal static void ReplaceFragmentWidgetIdsWithNewValues(XmlDocumentFragment xdfRet)
        {
            XmlNodeList xnlWidgetIds = xdfRet.SelectNodes("//widget/@id");
            foreach (XmlNode xnId in xnlWidgetIds)
            {
                String key = xnId.Value;
                if (key == null || key.Length == 0)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Got a null or empty widget-id");
                    continue;
                }
                String newVal = GetUniqueId();
                xnId.Value = newVal;
                XmlNodeList xnlNextIds = xdfRet.SelectNodes("//state/pinned_states/pinned_state/@widget_id[.='" + key + "']");
                foreach (XmlNode node0 in xnlNextIds)
                {
                    node0.Value = newVal;
                }
            }
        }
        /// <summary>
        /// Parses sNodeXml into a fragment that xd owns but that is not attached, then renews its
        /// widget ids. Returns null for a null document.
        /// </summary>
        internal static XmlDocumentFragment ReplaceDocumentWidgetIdsWithNewValues(XmlDocument xd, String sNodeXml)
        {
            if (xd == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed a null document");
                return null;
            }
            XmlDocumentFragment xdfRet = xd.CreateDocumentFragment();
            xdfRet.InnerXml = sNodeXml;
            ReplaceFragmentWidgetIdsWithNewValues(xdfRet);
            return xdfRet;
        }
        /// <summary>
        /// Parses sNodeXml into an unattached fragment of xd and overwrites every trigger_id and
        /// action_id in it with new GetUniqueId values. State and widget ids are not touched.
        /// Returns null for a null document.
        /// </summary>
        internal static XmlDocumentFragment ReplaceIdsWithNewValues(XmlDocument xd, String sNodeXml)
        {
            if (xd == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed a null document");
                return null;
            }
            XmlDocumentFragment xdfRet = xd.CreateDocumentFragment();
            xdfRet.InnerXml = sNodeXml;
            XmlNodeList xnlTriggerIds = xdfRet.SelectNodes("//trigger/child::*/trigger_id");
            foreach (XmlNode node0 in xnlTriggerIds)
            {
                node0.InnerText = DataUtils.GetUniqueId(); ;
            }
            XmlNodeList xnlActionIds = xdfRet.SelectNodes("//action/child::*/action_id");
            foreach (XmlNode node0 in xnlActionIds)
            {
                node0.InnerText = DataUtils.GetUniqueId();
            }
            return xdfRet;
        }
        /// <summary>
        /// Returns the existing node at sXPath, or else appends an empty &lt;sElementName/&gt; to
        /// xnIn. Appending a fragment returns the first node it moved, so xnNew is the new
        /// element.
        /// </summary>
        public static int CheckAndAppendElementEx(XmlNode xnIn, String sXPath, String sElementName,
                                                        out XmlNode xnNew)
        {
            xnNew = null;
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input XmlNode is null");
                return 0;
            }
            if (sElementName == null || sElementName.Trim() == "")
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input string is null or empty");
                return 0;
            }
            // sXPath is evaluated relative to xnIn, so the node found may sit anywhere that
            // expression reaches, not only as a direct child. Either way 1 is returned.
            xnNew = xnIn.SelectSingleNode(sXPath);
            if (xnNew == null)
            {
                // The element name is written into markup, so it must be a valid XML name; the
                // empty element is built by parsing a fragment.
                XmlDocumentFragment xdf = xnIn.OwnerDocument.CreateDocumentFragment();
                xdf.InnerXml = "<" + sElementName + "/>";
                xnNew = xnIn.AppendChild(xdf);
            }
            return 1;
        }
        /// <summary>
        /// Uses the element name as its own XPath, so "x" finds a direct child named x or else
        /// appends &lt;x/&gt;.
        /// </summary>
        public static int CheckAndAppendElement(XmlNode xnIn, String sElement, out XmlNode xnNew)
        {
            return CheckAndAppendElementEx(xnIn, sElement, sElement, out xnNew);
        }
        /// <summary>
        /// Returns the node's attribute named sAttr, creating it with an empty value when absent.
        /// Returns 1 in both cases, or 0 with xaNew null for a null node or an empty name.
        /// </summary>
        public static int CheckAndAppendAttribute(XmlNode xnInOut, String sAttr, out XmlAttribute xaNew)
        {
            xaNew = null;
            if (xnInOut == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input XmlNode is null");
                return 0;
            }
            if (sAttr == null || sAttr == "")
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input string is null or empty");
                return 0;
            }
            xaNew = (XmlAttribute)xnInOut.SelectSingleNode("@" + sAttr);
            if (xaNew == null)
            {
                XmlAttribute xa = xnInOut.OwnerDocument.CreateAttribute(sAttr);
                xa.Value = "";
                xaNew = xnInOut.Attributes.Append(xa);
            }
            return 1;
        }
        /// <summary>
        /// Split multiple data_transfer_action/data_transfer_item items to a single
        /// data_transfer_item per node.
        /// </summary>
        /// <param name="xnAllData"></param>
        public static void SplitDataTransferItems(XmlNode xnAllData)
        {
            // The XPath ends two parent steps above data_transfer_items. Each match is therefore
            // an action element, under a trigger's first child, whose data_transfer_items holds
            // more than one data_transfer_item.
            XmlNodeList xnlTriggers = xnAllData.SelectNodes("sso_site/storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state/triggers/trigger/child::*[1]/actions/action/data_transfer_action/data_transfer_items[count(data_transfer_item)>1]/parent::*/parent::*");
            foreach(XmlNode xnTrigger in xnlTriggers)
            {
                // The template is a deep copy of the action with its item list emptied, so each
                // split copy keeps every other child of the action.
                XmlNode xnTemplate = xnTrigger.CloneNode(true);
                XmlNode xnTempChildXItems = xnTemplate.SelectSingleNode("data_transfer_action/data_transfer_items");
                xnTempChildXItems.InnerXml = "";
                XmlNode xnTriggerParent = xnTrigger.ParentNode;
                XmlNodeList xnlItems = xnTrigger.SelectNodes("data_transfer_action/data_transfer_items/data_transfer_item");
                foreach(XmlNode xnItem in xnlItems)
                {
                    XmlNode xnNew = xnTemplate.CloneNode(true);
                    XmlNode xnChildXItems = xnNew.SelectSingleNode("data_transfer_action/data_transfer_items");
                    xnChildXItems.InnerXml = xnItem.OuterXml;

                    // Inserting each copy before the original keeps the items in their original
                    // order at the action's position. Example: an action with items a, b and c
                    // becomes three actions holding a, b and c, and the original is then removed.
                    xnTriggerParent.InsertBefore(xnNew, xnTrigger);
                }
                xnTrigger.ParentNode.RemoveChild(xnTrigger);
            }
        }

		/// <summary>
		/// Returns the policy id text under storage_template_policy_id_auth, or an empty string
		/// when there is none.
		/// </summary>
		private static String getID(XmlNode xnCur)
		{
			XmlNode xnId = xnCur.SelectSingleNode("./storage_template_policy_id_auth/id");
			if (xnId == null)
				return "";

			return xnId.InnerText;
		}

		/// <summary>
		/// For each authenticator id that the sso_site uses, appends to liDepData the policy
		/// objects tied to that authenticator, then the authenticator node from the enclosing
		/// all_data. When bCheckDependentPolicySetting is set and resolving is disabled in the
		/// registry, only the policy with id pid_auth_is_enterprise is kept. Nothing here removes
		/// duplicates from liDepData.
		/// </summary>
		public static void GetAuthDepData(XmlNode xnCur, List<XmlNode> liDepData, bool bCheckDependentPolicySetting)
        {
            List<String> liTemp = null;
            DataUtils.GetAuthIDs(xnCur, out liTemp);
            foreach (String sId in liTemp)
            {
                XmlNode xnData = null;
                try
                {
                    // The authenticator is matched by any descendant id equal to the trimmed id. A
                    // double quote in the id makes the expression invalid; the catch below handles
                    // that by skipping the id.
                    xnData = xnCur.SelectSingleNode("./ancestor::all_data/authenticator[descendant::id[text()=\"" + sId.Trim() + "\"]]");

                    // The policy query uses the untrimmed id and an absolute /all_data path, so it
                    // depends on all_data being the document element.
                    XmlNodeList xnlData = DataUtils.GetAuthServiceDependentPolicies(xnCur.OwnerDocument, sId);

					if (xnlData != null)
					{
						foreach (XmlNode xnCur2 in xnlData)
						{
							// While the check is on, the registry is read again for every policy.
							if (bCheckDependentPolicySetting && !IsDependentPolicyResolvingEnabled())
							{ //Check if additional policy resolving is enabled by user
								const string soft_pol_name = "pid_auth_is_enterprise";
								String pol_name = getID(xnCur2);

								if (!pol_name.Equals(soft_pol_name))
								{
									LogUtils.Log.Write(LogUtils.Log.ll_low, "Policy uploading is disabled by user. Ignore policy " + pol_name + " for Auth Dependency resolving.");
									continue;
								}
							}
							liDepData.Add(xnCur2);
						}
					}
                    
                }
                catch (System.Xml.XPath.XPathException e)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad xpath looking for authenticator with auth id: " + sId + "\n" + e.Message);
                    continue;
                }

                if (xnData != null)
                {
                    liDepData.Add(xnData);
                }
                else
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find and upload application = " + sId);
                }
            }
        }

        /// <summary>
        /// Appends the application referenced by the sso_site's site_info/application_id, found in
        /// the enclosing all_data, then that application's policy objects. With the check on and
        /// resolving disabled, it returns after the application and adds no policy. An sso_site
        /// without an application_id adds nothing.
        /// </summary>
        public static void GetAppDepData(XmlNode xnCur, List<XmlNode> liDepData, bool bCheckDependentPolicySetting)
        {
			XmlNode xnApp = xnCur.SelectSingleNode("./storage_template_id_value_pair/value/site_info/application_id");
			if (xnApp != null)
			{
				String sId = xnApp.InnerText;
				//at this point lets get the node from all_data i.e. ancestor of
				XmlNode xnData = null;
				xnData = xnCur.SelectSingleNode("./ancestor::all_data/application[descendant::id[text()=\"" + sId.Trim() + "\"]]");
				if (xnData != null)
				{
					liDepData.Add(xnData);
				}
				else
				{
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find and upload application = " + sId);
                }

				if (bCheckDependentPolicySetting && !IsDependentPolicyResolvingEnabled())
				{ //Check if additional policy resolving is enabled by user
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Policy uploading is disabled. Will not return policy data for Application Dependency resolving.");
					return;
				}

				XmlNodeList xnlData = null;
				xnlData = DataUtils.GetApplicationDependentPolicies(xnCur.OwnerDocument, sId);

				if (xnlData != null)
				{
					foreach (XmlNode xnCur2 in xnlData)
					{
						liDepData.Add(xnCur2);
					}
				}
			}
		}

		/// <summary>
		/// Two-argument form. Passing false means the registry setting is never consulted, so all
		/// policies are added.
		/// </summary>
		public static void GetAuthDepData(XmlNode xnCur, List<XmlNode> liDepData)
		{
			DataUtils.GetAuthDepData(xnCur, liDepData, false);
		}
		/// <summary>
		/// Two-argument form for applications. With false, every policy of the application is
		/// added.
		/// </summary>
		public static void GetAppDepData(XmlNode xnCur, List<XmlNode> liDepData)
		{
			DataUtils.GetAppDepData(xnCur, liDepData, false);
		}

		/// <summary>
		/// For each authenticator group id that the sso_site uses, appends the
		/// authenticator_group_link nodes pointing to that group, then the authenticator_group from
		/// the enclosing all_data. An id that breaks the XPath is logged and skipped, and a missing
		/// group is logged.
		/// </summary>
		public static void GetAuthGroupDepData(XmlNode xnCur, List<XmlNode> liDepData)
        {
            List<String> liTemp = null;
            DataUtils.GetAuthGroupIDs(xnCur, out liTemp);
            foreach (String sId in liTemp)
            {
                XmlNode xnData = null;
                try
                {
                    xnData = xnCur.SelectSingleNode("./ancestor::all_data/authenticator_group[descendant::id[text()=\"" + sId.Trim() + "\"]]");
                    XmlNodeList xnlData = DataUtils.GetAuthGroupDependentAuthGroupLinks(xnCur.OwnerDocument, sId);
                    if (xnlData != null)
                    {
                        foreach (XmlNode xnCur2 in xnlData)
                        {
                            liDepData.Add(xnCur2);
                        }

                    }
                }
                catch (System.Xml.XPath.XPathException e)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad xpath looking for auth-group with auth group id: " + sId + "\n" + e.Message);
                    continue;
                }

                if (xnData != null)
                {
                    liDepData.Add(xnData);
                }
                else
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find and upload auth-group = " + sId);
                }
            }
        }

        /// <summary>
        /// Returns the authenticator_group_link elements under /all_data whose
        /// storage_template_group_auth_link has a group_id equal to sId. Returns null for a null
        /// document or an empty id.
        /// </summary>
        private static XmlNodeList GetAuthGroupDependentAuthGroupLinks(XmlDocument xdAllData, String sId)
        {
            if (xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml document is null");
                return null;
            }
            if (sId == null || sId.Length == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed Id is null or empty");
                return null;
            }
            XmlNodeList xnlPolicyObjs = xdAllData.SelectNodes(
                "/all_data/authenticator_group_link/storage_template_group_auth_link[group_id='" + sId + "']/parent::*[1]");
            return xnlPolicyObjs;
        }
        /// <summary>
        /// Two-argument form. It passes false, so every policy found for the widgets'
        /// authenticators is kept.
        /// </summary>
        internal static void GetWidgetDepData(XmlNode xnCur, List<XmlNode> liDepDataXml)
        {
            DataUtils.GetWidgetDepData(xnCur, liDepDataXml, false);
        }
        /// <summary>
        /// Collects each distinct widget sso_site_id once, then adds that sibling sso_site along
        /// with its authenticator and group dependencies. A widget whose sso_site is not found is
        /// logged and skipped.
        /// </summary>
        internal static void GetWidgetDepData(XmlNode xnCur, List<XmlNode> liDepDataXml, bool bCheckDependentPolicySetting)
        {
            if (xnCur == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xmlnode is null");
                return;
            }
            XmlNodeList lstWidgetNodes = xnCur.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/widgets/widget/@sso_site_id");
            Dictionary<String, int> dctTemp = new Dictionary<string, int>();
            foreach (XmlNode xnTemp in lstWidgetNodes)
            {
                String sTemp = xnTemp.InnerText;
                dctTemp[sTemp] = 1;
            }
            // Widget sso sites are looked up among the siblings of xnCur, so a node without a
            // parent stops here.
            if (xnCur.ParentNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "ParentNode of the sso-site xml node is null");
                return;
            }
            foreach (String s in dctTemp.Keys)
            {
                // Each widget id must equal the storage_template_id_value_pair id of a sibling
                // sso_site.
                XmlNode xnApp = xnCur.ParentNode.SelectSingleNode("sso_site[storage_template_id_value_pair/id='" + s + "']");
                if (xnApp == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find sso-site for widget = " + s);
                    continue;
                }
                liDepDataXml.Add(xnApp);
                // The authenticator and group dependencies of each widget site are collected, but
                // not that site's own widgets or application.
                DataUtils.GetAuthDepData(xnApp, liDepDataXml, bCheckDependentPolicySetting);
                DataUtils.GetAuthGroupDepData(xnApp, liDepDataXml);
            }
        }
        /// <summary>
        /// Returns the policy_object elements whose storage_template_policy_id_auth has an
        /// eiid_auth equal to sId, or null for a null document or an empty id. The id is placed in
        /// the XPath as it stands.
        /// </summary>
        public static XmlNodeList GetAuthServiceDependentPolicies(XmlDocument xdAllData, String sId)
        {
            if (xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml document is null");
                return null;
            }
            if (sId == null || sId.Length == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed Id is null or empty");
                return null;
            }
            XmlNodeList xnlPolicyObjs = xdAllData.SelectNodes("/all_data/policy_object/storage_template_policy_id_auth[eiid_auth='" + sId + "']/parent::*[1]");
            return xnlPolicyObjs;
        }
        /// <summary>
        /// Application counterpart: returns the policy_object elements whose
        /// storage_template_policy_id_app has an eiid_app equal to sId, with the same null results.
        /// </summary>
        public static XmlNodeList GetApplicationDependentPolicies(XmlDocument xdAllData, String sId)
        {
            if (xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed xml document is null");
                return null;
            }
            if (sId == null || sId.Length == 0)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed Id is null or empty");
                return null;
            }
            XmlNodeList xnlPolicyObjs = xdAllData.SelectNodes("/all_data/policy_object/storage_template_policy_id_app[eiid_app='" + sId + "']/parent::*[1]");
            return xnlPolicyObjs;
        }
    }
}
