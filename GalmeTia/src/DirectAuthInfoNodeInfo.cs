namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for DirectAuthInfoNode
	/// </summary>
	public class 
			DirectAuthInfoNodeInfo : NormalNodeInfo {
				public DirectAuthInfoNodeInfo() {}
				
				public override int GetNodeText(out string sDisplayText) {
					// Fixed label, not read from the XML.
					sDisplayText = "direct_auth_info";
					return AppConstants.RC_OK;
				}

				/// <summary> The default XML that will be created for this node type
				/// </summary>
				public override string DefaultXml {
					get {
						// The auth_id element starts empty inside the auth_info wrapper.
						string sDefaultXml = "<auth_info><direct_auth_info><auth_id>";
						sDefaultXml += "</auth_id></direct_auth_info></auth_info>";
						return sDefaultXml;
					}
				}
			}
} // End namespace
