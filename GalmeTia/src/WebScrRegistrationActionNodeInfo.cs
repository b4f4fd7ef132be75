namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WebScrRegistrationActionNode
	/// </summary>
  public class WebScrRegistrationActionNodeInfo : BaseActionNodeInfo {
    
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "web_scr_registration_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // The bag id defaults to "default_capture_bag" and is stored as element text, not as
		      // an attribute.
		      string sDefaultXml = "<action><web_scr_registration_action><acc_data_bag_id>default_capture_bag";
		      sDefaultXml += "</acc_data_bag_id></web_scr_registration_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
	}
} // End namespace
