namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for KeyboardInputIndirectAuthInfoNode
	/// </summary>
	public class 
			KeyboardInputIndirectAuthInfoNodeInfo : NormalNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "keyboard_input_indirect_auth_info";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// A new node carries no parameters, only the auth_info wrapper and the empty
					// element.
					string sDefaultXml = "<auth_info><keyboard_input_indirect_auth_info>";
					sDefaultXml += "</keyboard_input_indirect_auth_info></auth_info>";
					return sDefaultXml;
				}
			}
		}

} // End namespace
