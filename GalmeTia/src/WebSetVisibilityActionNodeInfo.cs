namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WebSetVisibilityActionNode
	/// </summary>
  public class WebSetVisibilityActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "web_set_visibility_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The signature and set_visible elements start empty.
		      string sDefaultXml = "<action><web_set_visibility_action><signature/>";
		      sDefaultXml += "<set_visible/></web_set_visibility_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
