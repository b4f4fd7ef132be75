using System.Xml;

namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for KeyBoardInputActionNode
	/// </summary>
	public class 
			KeyBoardInputActionNodeInfo : BaseActionNodeInfo 
      {
      #region Public Override Methods

        /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
        /// </summary>
        public override int GetNodeText(out string sDisplayText) {
          // Fixed label, not read from the XML.
          sDisplayText = "keyboard_input_action";
          return AppConstants.RC_OK;
        }
			
			  /// <summary> The default XML that will be created for this node type
			  /// </summary>
			  public override string DefaultXml {
			    get {
				    // The empty keyboard_inputs container is created up front so InitDescendents
				    // finds it on a new node.
				    string sDefaultXml = "<action><keyboard_input_action><keyboard_inputs>";
				    sDefaultXml += "</keyboard_inputs></keyboard_input_action></action>";
				    return sDefaultXml;
				  }
			  }

			  /// <summary>Initialize the descendents (value if any) of this node
			  /// </summary>
			  protected override int InitDescendents() {
				
				// Figure out which node pluggin this node into the descendent node
				if(AttachedXmlNode == null) {
           LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
					return AppConstants.RC_ERROR;
				}
				// The path goes through the first child (the keyboard_input_action element) to its
				// keyboard_inputs child.
				XmlNode sections = AttachedXmlNode.SelectSingleNode("./child::*/keyboard_inputs");
				if(sections == null) {
           // A missing container is logged but is not an error; the node just has no child
           // controller.
           LogUtils.Log.Write(LogUtils.Log.ll_medium, "No sections node found");
				} else {

					// This will also signal the node to subscribe as an observer
					KeyboardInputsNodeInfo sectionsItemNode 	= new KeyboardInputsNodeInfo();
					sectionsItemNode.Init(this, sections, m_oSubject, m_oObserver);
          				// Initialize the descendents of the new node
					sectionsItemNode.SetObserver(m_oObserver);
				}
				// Reached whether or not a keyboard_inputs controller was built.
				return AppConstants.RC_OK;
			  }

      #endregion

		}
}
