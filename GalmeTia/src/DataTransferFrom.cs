/*
 * Provides the "from" side of a data transfer item as a collapsible collection, and tells its base
 * that multiple children are not allowed. LoadLocalizedResources offers the user a list of source
 * kinds keyed by signature strings. GetControlBySignature turns a chosen signature into the
 * matching child control, so the two key sets must stay in step. CheckAndNormalizeXml asks for the
 * data_transfer_items/data_transfer_item/from chain under the action's element.
 * XPathImmediateParentLocation and CollectorNodeName then point back into that chain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    public class DataTransferFrom : CollectionCollapsibleControl
    {
		private System.ComponentModel.IContainer components = null;

        public DataTransferFrom()
            : base()
        {
			InitializeComponent();
        }

        protected override bool AllowMultipleChildren { get { return false; } }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_From"));
            AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddDataTransferItem");
            
            // Keys are the signatures GetControlBySignature accepts, and values are the localized
            // labels shown to the user. A key added here without a matching branch there yields a
            // null control. Assigning through the indexer means a repeated key would overwrite the
            // earlier label rather than throw.
            Dictionary<string, string> dictPairs = new Dictionary<string, string>();
			dictPairs["acc_data_bag"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag");
            dictPairs["acc_data_bag_item"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagItem");
            dictPairs["property_store_item"] = ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem");
            dictPairs["wnd_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControl");
            dictPairs["web_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_WebControl");
            dictPairs["wnd_xpath_send_keys"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKBDeprecated");
			dictPairs["wnd_xpath_ex_send_keys"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKB");
            dictPairs["direct_value"] = ASResourceProvider.GetInstance().GetString("AS_RES_DirectValue");
			dictPairs["wnd_xpath_combo_box"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsComboBoxControl");
			dictPairs["wnd_xpath_list_box"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListBoxControl");
			dictPairs["wnd_xpath_list_view"] = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsListViewControl");
			dictPairs["jwnd_xpath"] = ASResourceProvider.GetInstance().GetString("AS_RES_JavaWindowXPath");
            SetAddItemPairs(dictPairs);
        }

        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            // Takes the first element child of the action node; text and comment nodes are skipped
            // because child::* selects elements only.
            XmlNode xn = xnIn.SelectSingleNode("child::*[1]");
            // With no element child there is nothing to extend, so the problem is logged and 0 is
            // returned instead of 1.
            if (xn == null)
            {
                Log.Write(Log.ll_low, "Couldn't find the action name element under the 'action' element");
                return 0;
            }

            XmlNode tmp;
            // Each call uses the node handed back by the one before as its parent. For
            // <action><X/></action> the levels are requested as
            // X/data_transfer_items/data_transfer_item/from.
            DataUtils.CheckAndAppendElement(xn, "data_transfer_items", out tmp);
            XmlNode tmp1;
            DataUtils.CheckAndAppendElement(tmp, "data_transfer_item", out tmp1);
            XmlNode tmp2;
            DataUtils.CheckAndAppendElement(tmp1, "from", out tmp2);
            return 1;
        }

        protected override string XPathImmediateParentLocation
        {
            get
            {
                // Relative to the action node, this reaches only the first data_transfer_item
                // under any element child. It is the level directly above the "from" collector
                // element.
                return "child::*/data_transfer_items/data_transfer_item[1]";
            }
        }

        protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
        {
           // Each test is an exact comparison under the invariant culture, and sSig must not be
           // null since Equals is called on it. An unrecognized signature falls through every
           // branch to the null return.
           if (sSig.Equals("acc_data_bag", StringComparison.InvariantCulture)) { return new AccDataBag(); }
            if (sSig.Equals("acc_data_bag_item", StringComparison.InvariantCulture)) { return new AccDataBagItem(); }
            if (sSig.Equals("property_store_item", StringComparison.InvariantCulture)) { return new PropertyStoreItem(); }
            if (sSig.Equals("wnd_xpath", StringComparison.InvariantCulture)) { return new WndXpath(); }
            if (sSig.Equals("web_xpath", StringComparison.InvariantCulture)) { return new WebXpath(); }
            if (sSig.Equals("wnd_xpath_send_keys", StringComparison.InvariantCulture)) { return new WndXpathSendKeys(); }
			if (sSig.Equals("wnd_xpath_ex_send_keys", StringComparison.InvariantCulture)) { return new UC_wnd_xpath_ex_send_keys(); }
            if (sSig.Equals("direct_value", StringComparison.InvariantCulture)) { return new DirectValue(); }
			if (sSig.Equals("wnd_xpath_combo_box", StringComparison.InvariantCulture)) { return new WndXpathComboBox(); }
			if (sSig.Equals("wnd_xpath_list_view", StringComparison.InvariantCulture)) { return new WndXpathListView(); }
			if (sSig.Equals("wnd_xpath_list_box", StringComparison.InvariantCulture)) { return new WndXpathListBox(); }
			if (sSig.Equals("jwnd_xpath", StringComparison.InvariantCulture)) { return new JWndXpath(); }

            return null;
        }

        protected override string CollectorNodeName
        {
            get
            {
                // Names the innermost element that CheckAndNormalizeXml requests, under
                // data_transfer_item.
                return "from";
            }
        }


		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Runs whether or not disposing is true, so the base class always gets to release its
			// own resources.
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTransferFrom));
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cbSelection
			// 
			this.m_cbSelection.Tag = "ct_add_data_transfer_item";
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// DataTransferFrom
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "DataTransferFrom";
			this.Tag = "pn_data_transfer_items";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

    }
}
