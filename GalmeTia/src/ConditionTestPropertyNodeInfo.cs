using System.Xml;

namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for the test_property node. This node can occur
  /// multiple times and hence has to have thie custom node implementation
	/// </summary>
	internal class 
			ConditionTestPropertyNodeInfo : NormalNodeInfo {
        
        /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
        /// </summary>
        public override int GetNodeText(out string sDisplayText) {
            sDisplayText = "test_property";
    				return AppConstants.RC_OK;
				}
				
				/// <summary>
				/// Returns the test_property node under the attached node as the parent for a paste
				/// </summary>
				protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent) {
						// The parent is the direct test_property child of the attached node. When
						// there is none, xnParent is null but the method still returns RC_OK.
						xnParent = AttachedXmlNode.SelectSingleNode("./test_property");
						return AppConstants.RC_OK;
				}

				/// <summary>
				/// Does the parent that we get from GetParentNodeForPaste need to be validated for 
				/// pruning?
				/// </summary>
				/// <returns></returns>
				protected override bool DoesParentNeedValidation() {
						// Always true, so that parent is validated for pruning before a paste.
						return true;
				}

				/// <summary>
				/// Get the default XML for this Pastable node
				/// </summary>
				public override string DefaultXml {
						get {
							// The id starts empty, and an empty test_value is created so a new
							// condition has its value slot.
							return "<condition><test_property id=\"\"><test_value/></test_property></condition>";
						}
				}			

				/// <summary>
				/// Initialize the descendents if any of this node
				/// </summary>
				/// <returns></returns>
				protected override int InitDescendents() {
					// A test_property has no child controllers, so there is nothing to set up.
					return AppConstants.RC_OK;
				}
			}
}
