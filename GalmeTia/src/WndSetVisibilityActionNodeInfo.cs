namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WndSetVisibilityActionNode
	/// </summary>
  public class WndSetVisibilityActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "wnd_set_visibility_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The signature and set_visible elements start empty.
		      string sDefaultXml = "<action><wnd_set_visibility_action><signature/>";
		      sDefaultXml += "<set_visible/></wnd_set_visibility_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
