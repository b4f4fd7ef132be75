namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for StopCollectingKeyboardInputActionNode
	/// </summary>
	public class 
			StopCollectingKeyboardInputActionNodeInfo :
          BaseActionNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "stop_collecting_keyboard_input_action";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// Only an empty signature is created.
					string sDefaultXml = "<action><stop_collecting_keyboard_input_action><signature/>";
					sDefaultXml += "</stop_collecting_keyboard_input_action></action>";
					return sDefaultXml;
				}
			}
		}
}
