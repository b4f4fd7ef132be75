namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for WndXPathListBoxSSOItemNodeInfo. Also generated
  /// code from the schema combined with manual changes
	/// </summary>
	public class WndXPathListBoxSSOItemNodeInfo : NormalNodeInfo
  {
			
		/// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
		/// </summary>
		public override int GetNodeText(out string sDisplayText) {
				// Fixed label, not read from the XML.
				sDisplayText = "wnd_xpath_list_box_sso_item";
				return AppConstants.RC_OK;
		}
				
		/// <summary> The default XML that will be created for this node type
		/// </summary>
		public override string DefaultXml {
				get {
					// The item id comes first, then the signature, both empty, inside the sso_item
					// wrapper.
					string sDefaultXml = "<sso_item><wnd_xpath_list_box_sso_item><acc_data_item_id>";
					sDefaultXml += "</acc_data_item_id><signature></signature>";
					sDefaultXml += "</wnd_xpath_list_box_sso_item></sso_item>";
					return sDefaultXml;
				}
		}
	}
} // End namespace
