namespace GalmeTia 
{
  /// <summary>
  /// The implementation of the controller for KillProcessActionNode
  /// </summary>
  public class KillProcessActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "kill_process_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml 
      {
	      get 
        {
		      // A new node carries no parameters, only the action wrapper and the empty action
		      // element.
		      string sDefaultXml = "<action><kill_process_action>";
		      sDefaultXml += "</kill_process_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
	}
}
