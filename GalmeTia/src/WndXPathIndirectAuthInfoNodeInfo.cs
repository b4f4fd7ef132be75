namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for WndXPathIndirectAuthInfoNode
	/// </summary>
	public class 
			WndXPathIndirectAuthInfoNodeInfo : NormalNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "wnd_xpath_indirect_auth_info";
        return AppConstants.RC_OK;
      }

			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// An auth_info wrapper holds the element, with an empty signature to fill in.
					string sDefaultXml = "<auth_info><wnd_xpath_indirect_auth_info><signature>";
					sDefaultXml += "</signature></wnd_xpath_indirect_auth_info></auth_info>";
					return sDefaultXml;
				}
			}
		}

} // End namespace
