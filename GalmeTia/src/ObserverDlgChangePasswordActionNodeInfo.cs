namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for ObserverDlgChangePasswordActionNode
	/// </summary>
  public class ObserverDlgChangePasswordActionNodeInfo : BaseActionWithAuthInfoNodeInfo    
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "observer_dlg_change_password_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // Uses the same default bag id, "default_capture_bag", as the capture action.
		      string sDefaultXml = "<action><observer_dlg_change_password_action><acc_data_bag id=\"default_capture_bag\"/>";
		      sDefaultXml += "</observer_dlg_change_password_action></action>";
		      return sDefaultXml;
		    }
	    }
    #endregion
  }
} // End namespace
