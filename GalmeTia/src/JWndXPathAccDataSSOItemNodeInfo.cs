namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for JWndXPathAccDataSSOItemNodeInfo. Also generated
  /// code from the schema combined with manual changes
	/// </summary>
	public class JWndXPathAccDataSSOItemNodeInfo : NormalNodeInfo
  {
					
		/// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
		/// </summary>
		public override int GetNodeText(out string sDisplayText) {
				// Fixed label, not read from the XML.
				sDisplayText = "jwnd_xpath_acc_data_sso_item";
				return AppConstants.RC_OK;
		}
				
		/// <summary> The default XML that will be created for this node type
		/// </summary>
		public override string DefaultXml {
				get {
					// The item id comes first, then the signature, both empty, inside the sso_item
					// wrapper.
					string sDefaultXml = "<sso_item><jwnd_xpath_acc_data_sso_item><acc_data_item_id>";
					sDefaultXml += "</acc_data_item_id><signature></signature>";
					sDefaultXml += "</jwnd_xpath_acc_data_sso_item></sso_item>";
					return sDefaultXml;
				}
		}
	}
} // End namespace
