using System;
using System.ComponentModel;
using System.Xml;
using System.Collections.Generic;

using LogUtils;

namespace GalmeTia
{
    // Summary:
    //      A combo box that lists all of the available next-states 
    //      from the state engine
    internal class StatesNextSelComboBox : StatesSelAllCombBox
    {
        // Summary:
        //      Retrieves the list of default items - 
        //      all next states that don't have an existing state associated with them.
        // Returns:
        //      List<AsDataComboBoxItem> - a list of the items supported by the combo box
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> olItems = new List<AsDataComboBoxItem>();
            if (m_xnSes == null)
            {
                Log.Write(Log.ll_low, "The StateEngineSupport node is Null, returning");
                return olItems;
            }
            //the next states the triggers point to
            string sXpathB = "states/state/triggers/trigger/child::*[position()=1]/next_state_id";
            //the ids of the existing states
            string sXpathC = "states/state/@id";

            XmlNodeList xnlNextStatesList = m_xnSes.SelectNodes(sXpathB);
            XmlNodeList xnlStateIdList = m_xnSes.SelectNodes(sXpathC);

            if (xnlNextStatesList == null)
            {
                return olItems;
            }
            AsDataComboBoxItem asdcbi;
            bool bFound = false;
            foreach (XmlNode xnNext in xnlNextStatesList)
            {
                bFound = false;
                if (xnlStateIdList != null)
                {
                    foreach (XmlNode xnStateId in xnlStateIdList)
                    {
                        //if the values are equal, it means that the next state points to an existing state
                        if (xnStateId.Value == xnNext.InnerText)
                        {
                            bFound = true;
                            break;
                        }
                    }
                }
                //the found is "" if (1) the next-state is initial state (else one of the existing states would have pointed to it as next), or (2) the next state is currently being edited (there is no value in the state_id field).
                //we don't want to show empty values as possibility in the combo box.
                if (!bFound && xnNext.InnerText.Trim().Length != 0)
                {
                    bool bFoundEntry = false;
                    //check if the id already exists in our possiblities list, if so, do not add it 
                    //(we may find the same state id multiple times in the state engine)
                    foreach (AsDataComboBoxItem asItem in olItems)
                    {
                        if (asItem.m_sId == xnNext.InnerText)
                        {
                            bFoundEntry = true;
                        }
                    }
                    if (!bFoundEntry)
                    {
                        asdcbi = new AsDataComboBoxItem();
                        asdcbi.m_sId = xnNext.InnerText;
                        // The id is put into the XPath as it is, so an id holding a quote gives an
                        // invalid expression and the call throws.
                        XmlNode xnFrom = m_xnSes.SelectSingleNode("states/state[@id='" + xnNext.InnerText + "']/state_name");
                        if (xnFrom != null)
                        {
                            // The text stays unset when no state has this id, and given the filter
                            // above that is always the case.
                            asdcbi.m_sText = xnFrom.InnerText;
                        }
                        olItems.Add(asdcbi);
                    }
                }
            }
            return olItems;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatesNextSelComboBox));
            this.SuspendLayout();
            // 
            // StatesNextSelComboBox
            resources.ApplyResources(this, "$this");
            this.Name = "StatesNextSelComboBox";
            this.ResumeLayout(false);

        }
    }
}
