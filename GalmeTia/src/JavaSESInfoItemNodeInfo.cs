namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for JavaSESInfoItemNodeInfo. Also generated
  /// code from the schema combined with manual changes
	/// </summary>
	public class JavaSESInfoItemNodeInfo : NormalNodeInfo{
			
    /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
    /// </summary>
    public override int GetNodeText(out string sDisplayText) {
      // Fixed label, not read from the XML.
      sDisplayText = "java_ses_info_item";
      return AppConstants.RC_OK;
    }
    
		/// <summary> The default XML that will be created for this node type
		/// </summary>
		public override string DefaultXml 
    {
			get 
      {
				// A new node carries no parameters, only the ses_info_item wrapper and the empty
				// element.
				string sDefaultXml = "<ses_info_item><java_ses_info_item>";
				sDefaultXml += "</java_ses_info_item></ses_info_item>";
				return sDefaultXml;
			}
		}
	}
} // End namespace
