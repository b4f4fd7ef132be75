/*
 * Sets up the list view for authenticator_group_link elements, each pairing a group id with an
 * authenticator id. Items use ListItemDataAuthGroupLink, so each one is keyed by its "group::auth"
 * text. New links are built from a template whose two placeholder ids share one serial number.
 */
using GalmeTia;

namespace MdiWindowAuthenticationGroupLink.ListView
{
  internal class DataListViewAuthGroupLink : DataListViewBase
  {
    protected override string GetXPathForDataSelection()
    {
      return "authenticator_group_link";
    }

    public override BaseDataTypeNodeInfo GetNewChildNode()
    {
      return new AuthenticatorGroupLinkNodeInfo();
    }

    protected override ListItemData GetListItemDataPrototype()
    {
      return new ListItemDataAuthGroupLink();
    }

    protected override void GetDefaultNodeXML(ref string sXml, ref string sId)
    {
      string sAuthId;
      string sGroupId;
      this.GetDefaultNodeId(out sAuthId, out sGroupId);
      // The group id comes first, as in ListItemDataAuthGroupLink.GetId. So serial 3 gives
      // "group_id3::auth_id3", the same key the list item reads back from this XML.
      sId = sGroupId + "::" + sAuthId;
      sXml = string.Concat(new string[12]
      {
        "<authenticator_group_link creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" ",
        DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio),
        ">",
        "<storage_template_group_auth_link>",
        "<group_id>",
        sGroupId,
        "</group_id>",
        "<auth_id>",
        sAuthId,
        "</auth_id>",
        "</storage_template_group_auth_link>",
        "</authenticator_group_link>"
      });
    }

    protected void GetDefaultNodeId(out string sAuthId, out string sGroupId)
    {
      // A single serial number is drawn and used for both ids, so each new link consumes exactly
      // one.
      string str = this.GetNextGenSerialNo().ToString();
      sAuthId = "auth_id" + str;
      sGroupId = "group_id" + str;
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.Name = "DataListViewAuthGroupLink";
      this.ResumeLayout(false);
    }
  }
}
