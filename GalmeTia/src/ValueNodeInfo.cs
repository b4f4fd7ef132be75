/*
 * Describes a value node that holds at most one child element, which says where the value comes
 * from. Each Con handler hands a new node info and its starting XML to CreateChildNodeInfo, with
 * this node's element as the parent. OnBeforeShowMenu and IsPasteAllowed both check for an
 * existing child, so Add and paste are blocked once a child is present. InitDescendents builds a
 * node info for a recognized child through the prototype factory.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for ValueNodeInfo.
	/// </summary>
	public class ValueNodeInfo : NormalNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "value";
			return 1;
		}

		void ConAddAccDataBagItemHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<acc_data_bag_item id=\"\" bag_id=\"\"></acc_data_bag_item>";
			CreateChildNodeInfo(AttachedXmlNode, new AccDataBagItemNodeInfo(), sDefaultXml);
		}

		void ConPropertyStoreHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<property_store_item id=\"\"></property_store_item>";
			CreateChildNodeInfo(AttachedXmlNode, new PropertyStoreItemNodeInfo(), sDefaultXml);
		}
		

		// Handle the creation of the wnd_xpath_combo_box object
		void ConWndXPathComboBoxHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<wnd_xpath_combo_box><signature></signature></wnd_xpath_combo_box>";
			CreateChildNodeInfo(AttachedXmlNode, new WndXPathComboBoxNodeInfo(), sDefaultXml);
		}

		// Handle the creation of the wnd_xpath_list_box object
		void ConWndXPathListBoxHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<wnd_xpath_list_box><signature></signature></wnd_xpath_list_box>";
			CreateChildNodeInfo(AttachedXmlNode, new WndXPathListBoxNodeInfo(), sDefaultXml);
		}

		// Handle the creation of the wnd_xpath object
		void ConWndXPathHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<wnd_xpath><signature></signature></wnd_xpath>";
			CreateChildNodeInfo(AttachedXmlNode, new WndXPathNodeInfo(), sDefaultXml);
		}

		// Handle the creation of the jwnd_xpath object
		void ConJWndXPathHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<jwnd_xpath><signature></signature></jwnd_xpath>";
			CreateChildNodeInfo(AttachedXmlNode, new JWndXPathNodeInfo(), sDefaultXml);
		}
		
		// Handle the creation of the web_xpath object
		void ConWebXPathHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<web_xpath><signature></signature></web_xpath>";
			CreateChildNodeInfo(AttachedXmlNode, new WebXPathNodeInfo(), sDefaultXml);
		}

		// Handle the creation of the direct_value object
		void ConDirectValueHandler(Object sender, EventArgs e)
		{
			string sDefaultXml = "<direct_value></direct_value>";
			CreateChildNodeInfo(AttachedXmlNode, new DirectValueNodeInfo(), sDefaultXml);
		}

		protected override void OnBeforeShowMenu()
		{
			base.OnBeforeShowMenu();

			// With no attached element the method returns before touching the Add entry, leaving
			// whatever state the base set.
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
				return;
			}

			XmlNode xnValueType = AttachedXmlNode.SelectSingleNode("./child::*");
			
			// There is no child yet, so Add is enabled; the menu entry is found by its localized
			// caption.
			if (xnValueType == null)
			{
				ChangeMenuWithTextState(ASResourceProvider.GetInstance().GetString("AS_RES_Add"), true);
				return;
			}
				

			// Disable the Add menu item
			ChangeMenuWithTextState(ASResourceProvider.GetInstance().GetString("AS_RES_Add"), false);
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			// Not allowed to paste when there's already a child of the node
			XmlNode xnValueType = AttachedXmlNode.SelectSingleNode("./child::*");
			if (xnValueType != null)
				return false;

			// Check the type of value we're pasting
			if (sSig == "property_store_item" || sSig == "acc_data_bag_item" || sSig == "wnd_xpath" ||
				sSig == "web_xpath" || sSig == "direct_value" || sSig == "wnd_xpath_combo_box" ||
				sSig == "wnd_xpath_list_box" || sSig == "jwnd_xpath")
			{
				return true;
			}
				
			return false;
		}
		
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			
			// Handle the value type
			XmlNode xnValueType = AttachedXmlNode.SelectSingleNode("child::*");
			String sSig = DataUtils.GetSignature(xnValueType);

			// A child with any other signature gets no node info and the method still returns 1. A
			// null from the factory for a listed signature returns 0.
			if (sSig == "acc_data_bag_item" || 
				sSig == "property_store_item" || 
				sSig == "wnd_xpath_send_keys" ||
				sSig == "wnd_xpath" ||
				sSig == "web_xpath" ||
				sSig == "direct_value" ||
				sSig == "wnd_xpath_combo_box" ||
				sSig == "wnd_xpath_list_box" ||
				sSig == "jwnd_xpath")
			{
				NormalNodeInfo ninValueType = (NormalNodeInfo)NodeInfoPrototypeFactory.CreateNodeInfoPrototype(sSig);
				if (ninValueType == null)
					return 0;

				// The new node info shares this node's subject and observer.
				ninValueType.Init(this, xnValueType, m_oSubject, m_oObserver);
				ninValueType.SetObserver(m_oObserver);
			}
			
			return 1;
		}
	}
}
