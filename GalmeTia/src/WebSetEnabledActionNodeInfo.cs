namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WebSetEnabledActionNode
	/// </summary>
  public class WebSetEnabledActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "web_set_enabled_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The signature and set_enabled elements start empty.
		      string sDefaultXml = "<action><web_set_enabled_action><signature/>";
		      sDefaultXml += "<set_enabled/></web_set_enabled_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
