namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for WndClickActionNode
	/// </summary>
	public class 
			WndClickActionNodeInfo : BaseActionNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "wnd_click_action";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// The action element is self-closing and has no child elements.
					string sDefaultXml = "<action><wnd_click_action/></action>";
					return sDefaultXml;
				}
			}
		}
} // End namespace
