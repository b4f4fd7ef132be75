/*
 * Supplies the account data bag source item for a parameter passed by value. It titles its header
 * with the by-value label and offers a template whose by_ref attribute is 0.
 */
namespace GalmeTia
{	
	//*****************************************************************************
	//
	// Class: UC_acc_data_bag_by_val_param_from
	//
	//*****************************************************************************
	
	internal class UC_acc_data_bag_by_val_param_from : AccDataBag
	{
        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBagByValue"));
        }
        public override string DefaultXml
        {
            get
            {
                // by_ref is 0 here, unlike the by-reference template's 1; acc_data_bag_id starts
                // empty.
                string sDefaultXml = "<acc_data_bag by_ref=\"0\">";
                sDefaultXml += "<acc_data_bag_id></acc_data_bag_id>";
                sDefaultXml += "</acc_data_bag>";
                return sDefaultXml;
            }
        }
    }	
}
