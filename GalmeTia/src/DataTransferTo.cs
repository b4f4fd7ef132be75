/*
 * Edits the "to" side of one data transfer item in an action's XML. It is a collapsible collection
 * panel that offers a fixed set of destination kinds, builds the matching child control for the
 * kind chosen, and keeps a yes/no append choice on the "to" element. CheckAndNormalizeXml walks
 * the data_transfer_items/data_transfer_item/to path under the action's first child element, and
 * LoadFormEditor and SaveFormEditor select that same path. Child controls live under the "to"
 * collector node of the first data_transfer_item only.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
    public partial class DataTransferTo : CollectionCollapsibleControl
    {
        public DataTransferTo()
        {
            InitializeComponent();

            // Puts the add label's top line at the bottom of the append combo box, so it has to
            // run after InitializeComponent has laid that box out.
            SetAddLabelTopLine(m_ynAppend.Bottom);
        }

        /// <summary>
        /// Reports to the base collection that more than one child is not allowed.
        /// </summary>
        protected override bool AllowMultipleChildren { get { return false; } }

		// Overrides
		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddDataTransferItem");
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_To"));

			// Each key here must match a signature that GetControlBySignature accepts, and each
			// value is the localized text shown for it. A new destination kind needs an entry in
			// both places.
			Dictionary<string, string> pairs = new Dictionary<string, string>();

			pairs["acc_data_bag"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag");
			pairs["acc_data_bag_item"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagItem");
			pairs["property_store_item"] = ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem");
			pairs["wnd_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControl");
			pairs["wnd_xpath_send_keys"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKBDeprecated");
			pairs["wnd_xpath_ex_send_keys"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKB");
			pairs["web_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_WebControl");
			pairs["wnd_xpath_combo_box"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsComboBoxControl");
			pairs["wnd_xpath_list_box"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListBoxControl");
			pairs["wnd_xpath_list_view"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListViewControl");
			pairs["jwnd_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_JavaWindowXPath");
			SetAddItemPairs(pairs);
		}

        /// <summary>
        /// This method checks that the xml the control was given contains necessary xml nodes.
        /// </summary>
        /// <param name="xnIn">The xml node with which the control will be loaded</param>
        /// <returns>1 for success, 0 for error</returns>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {

            // The action element's first child is taken as the action-name element. Without it
            // there is no place for the data transfer path, so the method logs and returns 0.
            XmlNode xnActionName = xnIn.SelectSingleNode("child::*[1]");
            if (xnActionName == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the action name element under the 'action' element");
                return 0;
            }

            XmlNode xnDataTransferItems;
            // The node from each call is the parent for the next, giving data_transfer_items, then
            // data_transfer_item, then to.
            DataUtils.CheckAndAppendElement(xnActionName, "data_transfer_items", out xnDataTransferItems);

            XmlNode xnDataTransferItem;
            DataUtils.CheckAndAppendElement(xnDataTransferItems, "data_transfer_item", out xnDataTransferItem);
            XmlNode xnTo;
            DataUtils.CheckAndAppendElement(xnDataTransferItem, "to", out xnTo);

            return 1;
        }

        #region CollectionCollapsibleControl Overrides

        /// <summary>
        /// The [1] predicate limits editing to the first data_transfer_item, even if the XML holds
        /// more.
        /// </summary>
        protected override string XPathImmediateParentLocation { get { return "child::*/data_transfer_items/data_transfer_item[1]"; } }

        /// <summary>
        /// Matching is exact and case-sensitive, so "Wnd_Xpath" falls through every test and
        /// returns null. The order of the tests does not matter because no two signatures are
        /// equal.
        /// </summary>
        protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
        {
            if (sSig.Equals("acc_data_bag", StringComparison.InvariantCulture))
            {
                return new AccDataBag();
            }
            if (sSig.Equals("acc_data_bag_item", StringComparison.InvariantCulture))
            {
                return new AccDataBagItem();
            }
            if (sSig.Equals("property_store_item", StringComparison.InvariantCulture))
            {
                return new PropertyStoreItem();
            }
            if (sSig.Equals("wnd_xpath", StringComparison.InvariantCulture))
            {
                return new WndXpath();
            }
            if (sSig.Equals("wnd_xpath_send_keys", StringComparison.InvariantCulture))
            {
                return new WndXpathSendKeys(); // deprecated
            }
            if (sSig.Equals("wnd_xpath_ex_send_keys", StringComparison.InvariantCulture))
            {
                return new UC_wnd_xpath_ex_send_keys();
            }
            if (sSig.Equals("web_xpath", StringComparison.InvariantCulture))
            {
                return new WebXpath();
            }
            if (sSig.Equals("wnd_xpath_combo_box", StringComparison.InvariantCulture))
            {
                return new WndXpathComboBox();
            }
            if (sSig.Equals("wnd_xpath_list_view", StringComparison.InvariantCulture))
            {
                return new WndXpathListView();
            }
            if (sSig.Equals("wnd_xpath_list_box", StringComparison.InvariantCulture))
            {
                return new WndXpathListBox();
            }
            if (sSig.Equals( "jwnd_xpath", StringComparison.InvariantCulture))
            {
                return new JWndXpath();
            }
            return null;
        }

        protected override string CollectorNodeName { get { return "to"; } }

        #region Form Editor

        public override void ClearFormEditor(XmlNode xn)
        {
            // Sets the default to "1", the same value LoadFormEditor uses when @append is absent,
            // before the view is refreshed and the base clears its children.
            m_ynAppend.DefaultItem = "1";
            m_ynAppend.RefreshView();
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            // When the "to" element is missing, the append box keeps its current state, but the
            // base still loads the children.
            XmlNode xnNode = xnIn.SelectSingleNode("child::*[1]/data_transfer_items/data_transfer_item[1]/to");
            if (xnNode != null)
			{
                LoadBaseDropListWithXmlNode(m_ynAppend, xnNode, "@append", "1");
            }

            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            XmlNode xnNode = xnIn.SelectSingleNode("child::*[1]/data_transfer_items/data_transfer_item[1]/to");
            if (xnNode != null)
			{
                // The "." path makes "append" an attribute of the "to" element itself. Nothing is
                // saved for it when "to" is missing.
                SaveBaseDropListWithXmlAttrib(m_ynAppend, xnNode, ".", "append");
            }

            return base.SaveFormEditor(xnIn);
        }

        #endregion // Form Editor

        #endregion
    }
}
