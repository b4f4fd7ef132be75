namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for ObserverDlgCaptureActionNode
	/// </summary>
  public class ObserverDlgCaptureActionNodeInfo : BaseActionWithAuthInfoNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "observer_dlg_capture_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // A new node points at the bag id "default_capture_bag" until the user changes it.
		      string sDefaultXml = "<action><observer_dlg_capture_action><acc_data_bag id=\"default_capture_bag\"/>";
		      sDefaultXml += "</observer_dlg_capture_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
