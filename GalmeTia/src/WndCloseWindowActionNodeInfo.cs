namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WndCloseWindowActionNode
	/// </summary>
  public class WndCloseWindowActionNodeInfo : BaseActionNodeInfo {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "wnd_close_window_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // Only an empty signature is created.
		      string sDefaultXml = "<action><wnd_close_window_action><signature/>";
		      sDefaultXml += "</wnd_close_window_action></action>";
		      return sDefaultXml;
		    }
	    }
    #endregion
	}
} // End namespace
