namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for MenuSetEnabledActionNode
	/// </summary>
  public class MenuSetEnabledActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "menu_set_enabled_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The signature, set_enabled and menu_path elements start empty, in that order.
		      string sDefaultXml = "<action><menu_set_enabled_action><signature/>";
		      sDefaultXml += "<set_enabled/><menu_path/></menu_set_enabled_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
