namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for MenuClickActionNode
	/// </summary>
  public class MenuClickActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "menu_click_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The signature and menu_path elements start empty for the editor to fill in.
		      string sDefaultXml = "<action><menu_click_action><signature/>";
		      sDefaultXml += "<menu_path/></menu_click_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
