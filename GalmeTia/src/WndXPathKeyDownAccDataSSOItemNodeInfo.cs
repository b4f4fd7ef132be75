/*
 * Tree node for a wnd_xpath_key_down_acc_data_sso_item, labelled with that element name. Its
 * DefaultXml supplies a new sso_item wrapping it, with empty acc_data_item_id and signature
 * children to be filled in later.
 */
using System.Xml.XPath;
using System.Windows.Forms;
namespace GalmeTia
{
    public class WndXPathKeyDownAccDataSSOItemNodeInfo : NormalNodeInfo
    {
        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "wnd_xpath_key_down_acc_data_sso_item";
            return (int)ReturnCode.SUCCESS;
        }

        public override string DefaultXml
        {
            get
            {
                string sDefault = "<sso_item><wnd_xpath_key_down_acc_data_sso_item><acc_data_item_id>";
                sDefault += "</acc_data_item_id><signature></signature>";
                sDefault += "</wnd_xpath_key_down_acc_data_sso_item></sso_item>";
                return sDefault;
            }
        }

    }
}
