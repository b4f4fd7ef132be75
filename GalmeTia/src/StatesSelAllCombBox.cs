using System;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;

using LogUtils;

namespace GalmeTia
{
    // Summary:
    //      A combo box that lists all states
    public class StatesSelAllCombBox : BaseDropListComboBox
    {
        // Summary:
        //      The XmlNode associated with the state engine
        protected XmlNode m_xnSes = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatesSelAllCombBox));
            this.SuspendLayout();
            //
            // StatesSelAllCombBox
            //
            resources.ApplyResources(this, "$this");
            this.Name = "StatesSelAllCombBox";
            this.ResumeLayout(false);
        }

        public System.Xml.XmlNode StateEngineSupportXmlNode
        {
            set
            {
                m_xnSes = value;
            }
        }
        // Summary:
        //      Retrieves the list of default items - 
        //      in this case all states listed in the state engine
        // Returns:
        //      List<AsDataComboBoxItem> - a list of the items supported by the combo box
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> olItems = new List<AsDataComboBoxItem>();
            if (m_xnSes == null)
            {
                Log.Write(Log.ll_medium, "The StateEngineSupport node is Null, returning");
                return olItems;
            }

            // Relative path: the node set must be the parent of the states element.
            XmlNodeList xnlStateNames = m_xnSes.SelectNodes("states/state/state_name");
            AsDataComboBoxItem asdcbi;
            foreach (XmlNode xnStateName in xnlStateNames)
            {
                // A state without an id attribute, or with an all-whitespace name, is left out of
                // the list.
                XmlAttribute xaStateId = xnStateName.ParentNode.Attributes["id"];
                if (xaStateId != null)
                {
                    asdcbi = new AsDataComboBoxItem();
                    if (xnStateName.InnerText.Trim().Length > 0)
                    {
                        asdcbi.m_sText = xnStateName.InnerText;
                        asdcbi.m_sId = xaStateId.Value;
                        olItems.Add(asdcbi);
                    }
                }
            }
            return olItems;
        }

        // Summary:
        //      Refreshes the view - must be overwritten by sub-classes (in order to show their 
        //      own set of items).
        public override void RefreshView()
        {
            //do not call the parent!
            m_hsItems.Clear();
            Items.Clear(); 
            List<AsDataComboBoxItem> olItems = GetItemsList();
            foreach (AsDataComboBoxItem asdbci in olItems)
            {
                if (m_sDefaultItem != null && m_sDefaultItem != "" && asdbci.m_sId == m_sDefaultItem)
                {
                    // The suffix is added to the item's text itself, so the default item shows the
                    // marker.
                    asdbci.m_sText = asdbci.m_sText + GetDefaultSuffix();
                }
                AddItem(asdbci);
                m_hsItems[asdbci.m_sId] = asdbci;
            }
            if (m_sDefaultItem != null && m_sDefaultItem.Length > 0)
            {
                // Selects by id; an empty or null default clears the text and selects nothing.
                this.SelectedItem = m_sDefaultItem;
            }
            else
            {
                //do not select anything
                this.Text = "";
            } 
        }
    }
}
