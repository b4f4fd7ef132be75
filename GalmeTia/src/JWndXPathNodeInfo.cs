namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for JWndXPathNode
	/// </summary>
	public class 
			JWndXPathNodeInfo : NormalNodeInfo {
		
        /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
        /// </summary>
        public override int GetNodeText(out string sDisplayText) 
        {
            // Fixed label only; default markup and child handling come from the base class.
            sDisplayText = "jwnd_xpath";
			return AppConstants.RC_OK;
		}
	}
}
