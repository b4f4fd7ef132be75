/*
 * Builds the key for an authenticator-group link list item by joining its group_id and auth_id
 * children with "::".
 */
using System.Xml;

namespace GalmeTia
{
  internal class ListItemDataAuthGroupLink : ListItemData
  {
    protected override string GetId(XmlNode xnCur)
    {
      string str2 = "";
      string str3 = "";
      XmlNode xmlNode1 = xnCur.SelectSingleNode("./storage_template_group_auth_link/group_id");
      if (xmlNode1 != null)
        str2 = xmlNode1.InnerText;
      XmlNode xmlNode2 = xnCur.SelectSingleNode("./storage_template_group_auth_link/auth_id");
      if (xmlNode2 != null)
        str3 = xmlNode2.InnerText;
      // A missing child counts as empty, so a node with only group_id g1 yields "g1::".
      return str2 + "::" + str3;
    }
  }
}
