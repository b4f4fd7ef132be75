/*
 * Provides a collapsible collection editor for SSO item fields, built on
 * CollectionCollapsibleControl. LoadLocalizedResources gives the base class a map from signature
 * strings to the labels shown in the add selector. GetControlBySignature later turns one of those
 * same signatures into a new editor control. The two overridden properties name the XML collector
 * element and the XPath that selects its children. The signature list in LoadLocalizedResources
 * and the branches in GetControlBySignature must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace GalmeTia
{
    public class SSOItems : CollectionCollapsibleControl
    {

        public SSOItems()
        {
            InitializeComponent();
        }

        protected override void LoadLocalizedResources(System.Resources.ResourceManager rm)
        {
            // Each lookup falls back to built-in English text when the resource manager returns
            // null for the key, so a missing translation still gives a usable label.
            AddLabelText    = rm.GetString("AddLabelText") != null ? rm.GetString("AddLabelText") : "Add field of type";

            // Keys are the signature strings that GetControlBySignature recognizes, and values are
            // the display labels. Two entries are marked deprecated in their labels but still map
            // to working controls.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["sso_item/wnd_xpath_acc_data_sso_item"]        = rm.GetString("WndSsoItem") != null ? rm.GetString("WndSsoItem") : "Windows control";
            dic["sso_item/web_xpath_acc_data_sso_item"]        = rm.GetString("WebSsoItem") != null ? rm.GetString("WebSsoItem") : "Web control";
            dic["sso_item/wnd_xpath_combo_box_sso_item"]       = rm.GetString("WndComboBoxSsoItem") != null ? rm.GetString("WndComboBoxSsoItem") : "Windows combo-box control";
            dic["sso_item/wnd_xpath_list_box_sso_item"]        = rm.GetString("WndListBoxSsoItem") != null ? rm.GetString("WndListBoxSsoItem") : "Windows list-box control";
            dic["sso_item/wnd_xpath_list_view_sso_item"]       = rm.GetString("WndListViewSsoItem") != null ? rm.GetString("WndListViewSsoItem") : "Windows list-view control";
            dic["sso_item/wnd_xpath_ex_key_down_acc_data_sso_item"]       = rm.GetString("WndExKeydownSsoItem") != null ? rm.GetString("WndExKeydownSsoItem") : "Windows control (using keyboard input)";
            dic["sso_item/jwnd_xpath_acc_data_sso_item"]       = rm.GetString("JWndSsoItem") != null ? rm.GetString("JWndSsoItem") : "Java control";
            dic["sso_item/wnd_cur_active_acc_data_sso_item"]   = rm.GetString("WndCurActiveSsoItem") != null ? rm.GetString("WndCurActiveSsoItem") : "Currently focused control [DEPRECATED]";
            dic["sso_item/wnd_xpath_key_down_acc_data_sso_item"]   = rm.GetString("WndKeydownSsoItem") != null ? rm.GetString("WndKeydownSsoItem") : "Windows control (keyboard input) [DEPRECATED]";

            // Every key registered here has a matching branch in GetControlBySignature. A
            // signature added here without a branch there would make that method return null for
            // it.
            SetAddItemPairs(dic);

          
        }

        protected override string XPathImmediateParentLocation
        {
            // Relative XPath under the collector node that matches every element child, whatever
            // its name.
            get { return "child::*"; }
        }

        protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
        {
            // Each comparison is case-sensitive under the invariant culture. A null sSig throws at
            // this first call rather than reaching the final return.
            if (sSig.Equals("sso_item/wnd_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new WndXpathAccDataSsoItem();
            }
            else if (sSig.Equals("sso_item/web_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new WebXpathAccDataSsoItem();
            }
            else if (sSig.Equals("sso_item/wnd_xpath_combo_box_sso_item", StringComparison.InvariantCulture))
            {
                return new WndXpathComboBoxSsoItem();
            }
            else if (sSig.Equals("sso_item/wnd_xpath_list_box_sso_item", StringComparison.InvariantCulture))
            {
                return new WndXpathListBoxSsoItem();
            }
            else if (sSig.Equals("sso_item/wnd_xpath_list_view_sso_item", StringComparison.InvariantCulture))
            {
                return new UC_wnd_xpath_list_view_sso_item();
            }
            else if (sSig.Equals("sso_item/wnd_cur_active_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new WndCurActiveAccDataSsoItem();
            }
            else if (sSig.Equals("sso_item/wnd_xpath_key_down_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new WndXpathKeyDownAccDataSsoItem();
            }
            else if (sSig.Equals("sso_item/wnd_xpath_ex_key_down_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new UC_wnd_xpath_ex_key_down_acc_data_sso_item();
            }
            else if (sSig.Equals("sso_item/jwnd_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            {
                return new JWndXPathAccDataSsoItem();
            }
            // Unrecognized signatures give null instead of an exception, so callers must handle a
            // null control.
            return null;
        }

        protected override string CollectorNodeName
        {
            // Name of the XML element that holds the SSO item entries.
            get { return "sso_items"; }
        }


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Releases the designer container only on explicit disposal, where components is set, and
        /// then always lets the base class dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cbSelection
            // 
            this.m_cbSelection.Tag = "ct_add_sso_items";
            // 
            // m_gbLine
            // 
            this.m_gbLine.Location = new System.Drawing.Point(117, 6);
            this.m_gbLine.Size = new System.Drawing.Size(187, 2);
            // 
            // m_llTopTextLine
            // 
            this.m_llTopTextLine.Size = new System.Drawing.Size(98, 13);
            this.m_llTopTextLine.Text = "Add field of type (0)";
            // 
            // SSOItems
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "SSOItems";
            this.Tag = "pn_sso_items";
            this.TopTextLine = "Add field of type";
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
