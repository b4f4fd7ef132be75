/*
 * Edits the source side of one parameter in an XML document as a collapsible collection control.
 * It offers five source kinds, each with a localized label, and builds the matching child control
 * when a kind is chosen. CheckAndNormalizeXml makes sure the node it is given holds a params
 * element. Once ParamId is set, it also makes sure params holds a param element with that id and a
 * from element inside it. XPathImmediateParentLocation and CollectorNodeName name that same param
 * and from, so ParamId must be set before normalizing or neither element is created. The file also
 * holds the by-reference account data bag item, whose template sets by_ref to 1.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml.XPath;

namespace GalmeTia
{
	public class ParamFrom : CollectionCollapsibleControl
	{
        private System.ComponentModel.IContainer components;
        private string m_sParamId = "";

        public ParamFrom()
			: base()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Answers false for every instance, so this control reports that it does not take more
        /// than one child item.
        /// </summary>
        protected override bool AllowMultipleChildren
        {
            get { return false; }
        }
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();            
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_From"));
            this.AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddDataTransferItem");
            // Each key here is a signature that GetControlBySignature also recognizes; a key added
            // without a matching branch there would produce a null control.
            Dictionary<string, string> cHT = new Dictionary<string, string>();
            cHT["acc_data_bag_by_ref"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagByReference");
            cHT["property_store_item_by_ref"] = ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItemByReference");
            cHT["acc_data_bag_by_val"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagByValue");
            cHT["property_store_item_by_val"] = ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItemByValue");
            cHT["direct_value"] = ASResourceProvider.GetInstance().GetString("AS_RES_DirectValue");
            SetAddItemPairs(cHT);
        }
        /// <summary>
        /// Trace with ParamId "p1" on a node with no params: params is appended, then a param built
        /// from DefaultXml with id set to p1, then from inside it. A second call finds each node
        /// and adds nothing. Every path returns 1.
        /// </summary>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            XmlNode xnParams;
            DataUtils.CheckAndAppendElement(xnIn, "params", out xnParams);

            if (m_sParamId != "")
            {
                // The id is placed between single quotes inside the XPath predicate.
                XmlNode xnParamNode = xnParams.SelectSingleNode("param[@id='" + m_sParamId + "']");
                if(xnParamNode == null)
                {
                    // construct
                    XmlDocumentFragment xdfParam = xnIn.OwnerDocument.CreateDocumentFragment();
                    // DefaultXml already carries an empty id attribute, so after the append the
                    // @id lookup finds an attribute to fill.
                    xdfParam.InnerXml = DefaultXml;
                    xnParamNode = xnParams.AppendChild(xdfParam);
                    xnParamNode.SelectSingleNode("@id").Value = m_sParamId;
                }

                XmlNode xnFrom;
                // This from element is the node that CollectorNodeName names.
                DataUtils.CheckAndAppendElement(xnParamNode, "from", out xnFrom);
            }

            return 1;
        }
        protected override string XPathImmediateParentLocation
        {
            // Gives the same path that CheckAndNormalizeXml builds, relative to that node; for
            // example, ParamId "p1" gives params/param[@id='p1'].
            get { return "params/param[@id='" + ParamId + "']"; }
        }
        public string ParamId
        {
            get { return m_sParamId; }
            set { m_sParamId = value; }
        }
        protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
        {
            // Matching uses invariant-culture comparison against the five keys set in
            // LoadLocalizedResources; any other signature returns null.
            if(sSig.Equals("acc_data_bag_by_ref", StringComparison.InvariantCulture))
                return new UC_acc_data_bag_by_ref_param_from();
            else if(sSig.Equals("property_store_item_by_ref", StringComparison.InvariantCulture))
                return new UC_property_store_item_by_ref_param_from();
            else if(sSig.Equals("acc_data_bag_by_val", StringComparison.InvariantCulture))
                return new UC_acc_data_bag_by_val_param_from();
            else if(sSig.Equals("property_store_item_by_val", StringComparison.InvariantCulture))
                return new UC_property_store_item_by_val_param_from();
            else if (sSig.Equals("direct_value", StringComparison.InvariantCulture))
                return new DirectValue();
            else
                return null;
        }
        
        protected override string CollectorNodeName
        {
            get { return "from"; }
        }
        
        public override string DefaultXml
        {
            get 
            {
                // The id starts empty and is filled from ParamId when the element is created
                // during normalizing.
                string sDefaultXml = "<param id=\"\"></param>";
                return sDefaultXml;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, before the base class releases
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // ParamFrom
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "DataTransferFrom";
            this.Tag = "pn_data_transfer_items";
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
	//*****************************************************************************
	//
	// Class: UC_acc_data_bag_by_ref_param_from
	//
	//*****************************************************************************
	
	internal class UC_acc_data_bag_by_ref_param_from : AccDataBag
	{
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagByReference"));
        }
        public override string DefaultXml
        {
            get
            {
                // by_ref is 1 here; the by-value account data bag template differs only in that
                // attribute, and acc_data_bag_id starts empty.
                string sDefaultXml = "<acc_data_bag by_ref=\"1\">";
                sDefaultXml += "<acc_data_bag_id></acc_data_bag_id>";
                sDefaultXml += "</acc_data_bag>";
                return sDefaultXml;
            }
        }
    }
}
