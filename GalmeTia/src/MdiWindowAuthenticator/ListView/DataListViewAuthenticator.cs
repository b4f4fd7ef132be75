/*
 * Sets up the list view for authenticator elements, each shown with image index 1. When an
 * authenticator is acted on, the view adds the policies that depend on it, found by its id, to the
 * caller's list. New authenticators come from a template with an empty display name and
 * description.
 */
using GalmeTia;
using System.Collections.Generic;
using System.Xml;

namespace MdiWindowAuthenticator.ListView
{
  internal class DataListViewAuthenticator : DataListViewBase
  {
    protected override string GetXPathForDataSelection()
    {
      // The leading "//" matches authenticator elements anywhere in the document, not only
      // children of the context node.
      return "//authenticator";
    }

    protected override int GetDisplayImageIndex(XmlNode xn)
    {
      return 1;
    }

    protected override void GetDependentData(XmlNode xnCur, List<XmlNode> liDepDataXml, DataListViewBase.DataActionTypes eAction)
    {
      // When the id node is missing, the id is empty, or the policy list is null, the method only
      // logs at low level and adds nothing. eAction is not read.
      XmlNode xmlNode1 = xnCur.SelectSingleNode("storage_template_id_value_pair/id");
      if (xmlNode1 == null)
      {
        LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the id node");
      }
      else
      {
        string innerText = xmlNode1.InnerText;
        if (innerText.Length == 0)
        {
          LogUtils.Log.Write(LogUtils.Log.ll_low, "The id is empty");
        }
        else
        {
          XmlNodeList policies = DataUtils.GetAuthServiceDependentPolicies(xnCur.OwnerDocument, innerText);
          if (policies == null)
          {
            LogUtils.Log.Write(LogUtils.Log.ll_low, "Got back a null dependent policies list");
          }
          else
          {
            // Found policies are appended, so nodes already in liDepDataXml are kept.
            foreach (XmlNode xmlNode2 in policies)
              liDepDataXml.Add(xmlNode2);
          }
        }
      }
    }

    public override BaseDataTypeNodeInfo GetNewChildNode()
    {
      return new AuthenticatorNodeInfo();
    }

    protected override void GetDefaultNodeXML(ref string sXml, ref string sId)
    {
      sId = this.GetDefaultNodeId();
      sXml = "<authenticator creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " + DataUtils.GetOriginAttribPair(DataUtils.Origin.or_access_studio) + ">" + "<storage_template_id_value_pair>" + "<id>" + sId + "</id>" + "<value>" + "<disp_name></disp_name>" + "<description></description>" + "<monikers type=\"mt_injection\"/><monikers type=\"mt_capture\"/></value>" + "</storage_template_id_value_pair></authenticator>";
    }

    protected override string GetDefaultNodeId()
    {
      // Serial 2 gives authenticator2, and GetDefaultNodeXML puts that value into the new
      // element's id.
      return "authenticator" + this.GetNextGenSerialNo().ToString();
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.Name = "DataListViewAuthenticator";
      this.ResumeLayout(false);
    }
  }
}
