namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for WndStopInstallingBHOActionNode
	/// </summary>
	public class 
			WndStopInstallingBHOActionNodeInfo : BaseActionNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "wnd_stop_installing_bho_action";
        return AppConstants.RC_OK;
      }
			
			/// <summary> The default XML that will be created for this node type
			/// </summary>
			public override string DefaultXml {
				get {
					// A new node carries no parameters, only the action wrapper and the empty
					// action element.
					string sDefaultXml = "<action><wnd_stop_installing_bho_action>";
					sDefaultXml += "</wnd_stop_installing_bho_action></action>";
					return sDefaultXml;
				}
			}
		}
} // End namespace
