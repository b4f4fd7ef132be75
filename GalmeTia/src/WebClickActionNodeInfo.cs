namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WebClickActionNode
	/// </summary>
  public class WebClickActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "web_click_action";
        return AppConstants.RC_OK;
      }

	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // Only an empty signature is created.
		      string sDefaultXml = "<action><web_click_action><signature/>";
		      sDefaultXml += "</web_click_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
	}
} // End namespace
