/*
 * Editor tree controller for mf_screen_output_indirect_auth_info nodes: it shows that tag as
 * display text and supplies the default XML for new nodes.
 */
namespace GalmeTia {
	/// <summary>
	/// Summary description for MfScreenOutputIndirectAuthInfoNodeInfo.
	/// </summary>
	public class MfScreenOutputIndirectAuthInfoNodeInfo : NormalNodeInfo
	{
        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "mf_screen_output_indirect_auth_info";
			return AppConstants.RC_OK;
		}
			
		public override string DefaultXml {
			get 
			{
                // The auth_info wrapper matches the other indirect auth info defaults; this node
                // starts with an empty regex child.
                var sDefaultXml = "<auth_info><mf_screen_output_indirect_auth_info><regex/>";
                sDefaultXml += "</mf_screen_output_indirect_auth_info></auth_info>";
				return sDefaultXml;
			}
		}
	}
}
