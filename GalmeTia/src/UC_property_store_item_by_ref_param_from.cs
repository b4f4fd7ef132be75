/*
 * Supplies the property store source item for a parameter passed by reference. It titles its
 * header with the by-reference label and offers a template whose by_ref attribute is 1.
 */
namespace GalmeTia
{	
	//*****************************************************************************
	//
	// Class: UC_property_store_item_by_ref_param_from
	//
	//*****************************************************************************
	
	internal class UC_property_store_item_by_ref_param_from : PropertyStoreItem
	{
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItemByReference"));
        }
        public override string DefaultXml
        {
            get
            {
                // Unlike the account data bag templates, this element starts with no children.
                string sDefaultXml = "<property_store_item by_ref=\"1\">";
                sDefaultXml += "</property_store_item>";
                return sDefaultXml;
            }
        }
	}	
}
