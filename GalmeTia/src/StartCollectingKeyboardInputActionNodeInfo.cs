namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for StartCollectingKeyboardInputActionNode
	/// </summary>
	public class 
			StartCollectingKeyboardInputActionNodeInfo :
          BaseActionNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "start_collecting_keyboard_input_action";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// Both flags default to 1, and the signature sits between them and starts
					// empty.
					string sDefaultXml = "<action><start_collecting_keyboard_input_action><handle_unicode_chars>1</handle_unicode_chars><signature/>";
					sDefaultXml += "<use_hook_monitoring>1</use_hook_monitoring></start_collecting_keyboard_input_action></action>";
					return sDefaultXml;
				}
			}
		}
} // End namespace
