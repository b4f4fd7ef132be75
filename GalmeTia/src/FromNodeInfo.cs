using System;
using System.Xml;

namespace GalmeTia {
	/// <summary>
	/// The implementation of the controller for FromNode
	/// </summary>
	public class 
			FromNodeInfo : NormalNodeInfo {
      
      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // The label is the fixed tag name and is not read from the attached XML.
        sDisplayText = "from";
        return AppConstants.RC_OK;
      }

			// Add supported inputs for From
			private void   ConAddAccDataBagHandler(object sender, EventArgs e) {
				// Each handler adds a new child under the attached node, paired with its
				// controller. The root tag of the markup is one of the signatures IsPasteAllowed
				// accepts, so added and pasted children agree.
				string sXml = "<acc_data_bag><acc_data_bag_id/></acc_data_bag>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							AccDataBagNodeInfo(),
					       sXml);
			}


			private void ConAddAccDataBagItemHandler(object sender, EventArgs e) {
				// Both attributes start empty so the editor has them ready to fill in.
				string sXml = "<acc_data_bag_item id=\"\" bag_id=\"\"></acc_data_bag_item>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							AccDataBagItemNodeInfo(),
					       sXml);
			}

			private void ConPropertyStoreHandler(object sender, EventArgs e) {
				string sXml = "<property_store_item id=\"\"></property_store_item>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							PropertyStoreItemNodeInfo(),
					       sXml);
			}

			private void ConWndXPathComboBoxHandler(object sender, EventArgs e) {
				string sXml = "<wnd_xpath_combo_box><signature></signature></wnd_xpath_combo_box>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							WndXPathComboBoxNodeInfo(),
					       sXml);
			}

			private void ConWndXPathListBoxHandler(object sender, EventArgs e) {
				string sXml = "<wnd_xpath_list_box><signature></signature></wnd_xpath_list_box>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							WndXPathListBoxNodeInfo(),
					       sXml);
			}
			private void ConWndXPathHandler(object sender, EventArgs e) {
				string sXml = "<wnd_xpath><signature></signature></wnd_xpath>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							WndXPathNodeInfo(),
					       sXml);
			}
			private void ConJWndXPathHandler(object sender, EventArgs e) {
				string sXml = "<jwnd_xpath><signature></signature></jwnd_xpath>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							JWndXPathNodeInfo(),
					       sXml);
			}
			private void ConWebXPathHandler(object sender, EventArgs e) {
				string sXml = "<web_xpath><signature></signature></web_xpath>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							WebXPathNodeInfo(),
					       sXml);
			}
			private void ConDirectValueHandler(object sender, EventArgs e) {
				string sXml = "<direct_value></direct_value>";
				CreateChildNodeInfo(AttachedXmlNode, 
					new 
							DirectValueNodeInfo(),
					       sXml);
			}

      /// <summary> Called when the Script Editor is about to show a contextual menu associated with this node.
      /// </summary>
			protected override void OnBeforeShowMenu() {
				base.OnBeforeShowMenu();
				// With no attached node there is nothing to inspect. The base menu setup has
				// already run, so the menu keeps the state the base left it in.
				if(AttachedXmlNode == null) {
        	LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
					return;
				}
				// Check to see if there is anything under the attached node in the attached dom 
				XmlNode oInputNode = AttachedXmlNode.SelectSingleNode("./child::*");
				// If there is nothing under the attached node
				if(oInputNode == null) {
					// Enable Add & Paste
					ChangeMenuWithTextState("Add", true);
				} else {
					// Disable Add & Paste
					ChangeMenuWithTextState("Add", false);
				}
			}

			/// <summary>Return true if the node with the specified signature can be pasted as a child of this node.
			/// If it is allowed, return the node which should actually be the parent of the node to be pasted, thru the
			/// out parameter. The single node for a parameter is a special case and doesn't require a node name 
			/// according to our schema
			/// </summary>
			public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder) {
				// Only one input child is allowed: any existing element child, whatever its name,
				// blocks the paste. xnAppendUnder is never changed, so the paste target stays as
				// the caller passed it.
				System.Xml.XmlNode xnChild = AttachedXmlNode.SelectSingleNode("./child::*");
				if(xnChild != null) {
					return false;
				}

				// The signature must match one of these names exactly, case included; anything
				// else is refused.
				if(sSig == "property_store_item" ||
					sSig == "acc_data_bag_item" || 
					sSig == "acc_data_bag" ||
					sSig == "wnd_xpath" || 
					sSig == "web_xpath" || 
					sSig == "direct_value" || 
					sSig == "wnd_xpath_combo_box" ||
					sSig == "wnd_xpath_list_box" ||
					sSig == "jwnd_xpath") {

					return true;
				} else
					return false;
			}

			/// <summary>Initialize the descendents (value if any) of this node
			/// </summary>
			protected override int InitDescendents() {
				
				// Figure out which node pluggin this node into the descendent node
				if(AttachedXmlNode == null) {
          LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
					return AppConstants.RC_ERROR;
				}
				// Only the first element child is looked at, and later siblings get no controller.
				XmlNode oChildNode 	= AttachedXmlNode.SelectSingleNode("child::*");
				// With no child element the signature matches none of the names below, so nothing
				// is built and the method still returns RC_OK.
				string sChildNodeSig 	= DataUtils.GetSignature(oChildNode);
				// Create either of these child nodes from prototypes 
				if(		sChildNodeSig == "acc_data_bag_item" ||
						sChildNodeSig == "acc_data_bag" ||
						sChildNodeSig == "property_store_item" ||
						sChildNodeSig == "wnd_xpath_send_keys" ||
						sChildNodeSig == "wnd_xpath" ||
						sChildNodeSig == "web_xpath" ||
						sChildNodeSig == "direct_value" ||
						sChildNodeSig == "wnd_xpath_combo_box" ||
						sChildNodeSig == "wnd_xpath_list_box" ||
						sChildNodeSig == "jwnd_xpath"
					) {
					// The controller type is picked by signature from the prototype factory. A
					// null result means no prototype for that signature and ends with RC_ERROR.
					NormalNodeInfo oChildNextStepNode 	= NodeInfoPrototypeFactory.CreateNodeInfoPrototype(	sChildNodeSig);
					if(oChildNextStepNode == null)
            return AppConstants.RC_ERROR;
					// This will also signal the node to subscribe as an observer
					oChildNextStepNode.Init(this, oChildNode, m_oSubject, m_oObserver);
          // Initialize the descendents of the new node
					oChildNextStepNode.SetObserver(m_oObserver);
				}
				
        // An unrecognised or absent child also ends here with RC_OK and gets no controller.
        return AppConstants.RC_OK;
			}
		} // End class FromNodeInfo
} // End namespace
