namespace GalmeTia{
	/// <summary>
	/// The implementation of the controller for DirectAuthGroupInfoNode
	/// </summary>
	public class 
			DirectAuthGroupInfoNodeInfo : NormalNodeInfo
    {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "direct_auth_group_info";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// The auth_groups container starts empty inside the auth_info wrapper.
					string sDefaultXml = "<auth_info><direct_auth_group_info><auth_groups>";
					sDefaultXml += "</auth_groups></direct_auth_group_info></auth_info>";
					return sDefaultXml;
				}
			}
		}
}
