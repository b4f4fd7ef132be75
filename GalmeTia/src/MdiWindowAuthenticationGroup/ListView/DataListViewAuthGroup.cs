/*
 * Sets up the list view for authenticator_group elements. It chooses which nodes to select,
 * supplies the node-info object for new children, and gives the XML template for a newly added
 * group.
 */
using GalmeTia;

namespace MdiWindowAuthenticationGroup.ListView
{
  internal class DataListViewAuthGroup : DataListViewBase
  {
    protected override string GetXPathForDataSelection()
    {
      // This is a relative path, so it matches only authenticator_group children of the context
      // node.
      return "authenticator_group";
    }

    public override BaseDataTypeNodeInfo GetNewChildNode()
    {
      return new AuthenticatorGroupNodeInfo();
    }

    protected override void GetDefaultNodeXML(ref string sXml, ref string sId)
    {
      sId = this.GetDefaultNodeId();
      // The id inside the template is the same value returned through sId, so the new element and
      // its list entry share one key.
      sXml = "<authenticator_group creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " + DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio) + ">" + "<storage_template_id_value_pair>" + "<id>" + sId + "</id>" + "<value>" + "<monikers type=\"mt_injection\"/><monikers type=\"mt_capture\"/></value>" + "</storage_template_id_value_pair>" + "</authenticator_group>";
    }

    protected override string GetDefaultNodeId()
    {
      // The id is the element name plus the next serial number; for example, serial 4 gives
      // authenticator_group4.
      return "authenticator_group" + this.GetNextGenSerialNo().ToString();
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.Name = "DataListViewAuthGroup";
      this.ResumeLayout(false);
    }
  }
}
