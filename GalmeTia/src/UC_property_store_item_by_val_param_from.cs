/*
 * Supplies the property store source item for a parameter passed by value. It titles its header
 * with the by-value label and offers a template whose by_ref attribute is 0.
 */
namespace GalmeTia
{	
	//*****************************************************************************
	//
	// Class: UC_property_store_item_by_val_param_from
	//
	//*****************************************************************************
	
	internal class UC_property_store_item_by_val_param_from : PropertyStoreItem
	{
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItemByValue"));
        }
        public override string DefaultXml
        {
            get
            {
                // The by-reference property store template differs only in by_ref, which is 0
                // here; the element starts with no children.
                string sDefaultXml = "<property_store_item by_ref=\"0\">";
                sDefaultXml += "</property_store_item>";
                return sDefaultXml;
            }
        }
    }	
}
