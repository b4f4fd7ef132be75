namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for RunScriptActionNode
	/// </summary>
  internal class RunScriptActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // Fixed label, not read from the XML.
        sDisplayText = "run_script_action";
        return AppConstants.RC_OK;
      }

	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get 
          {
            // The default Script language is VBScript
		      string sDefaultXml = "<action><run_script_action>";
		      // The language attribute defaults to VBScript and the script body starts empty.
		      sDefaultXml += "<script language=\"VBScript\"></script>";
              // A value of 0 is the default for running the script in a separate thread.
              sDefaultXml += "<run_script_in_separate_thread>0</run_script_in_separate_thread>";
		      sDefaultXml += "</run_script_action></action>";
		      return sDefaultXml;
		    }
	    }

    #endregion
  }
} // End namespace
