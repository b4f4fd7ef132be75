/*
 * Specializes the shared data list view for account data item template records: it names the XML
 * element the view selects and builds the markup for a new, empty record. GetDefaultNodeXML first
 * gets a new id from GetDefaultNodeId and then embeds that same id in the record, so both ref
 * outputs agree.
 */
using System;

namespace MdiWindowAccountDataItemTemplate.ListView
{
	/// <summary>
	/// Summary description for DataListViewAccountDataItemTemplate.
	/// </summary>
	internal class DataListViewAccountDataItemTemplate : GalmeTia.DataListViewBase 
    {
        #region Implemented abstract functions
        protected override String GetXPathForDataSelection()
        {
            return "account_data_item_template";            
        }

        protected override String GetDefaultNodeId()
        {
            // If GetNextGenSerialNo yields 7, the id becomes "adt7"; uniqueness rests on that
            // serial number.
            return "adt" 
                                + GetNextGenSerialNo();
        }

        protected override void GetDefaultNodeXML(ref String sXml, ref String sId)
        {
            sId = GetDefaultNodeId();

            // The root element carries fixed entity attributes, empty timestamps, is_deleted set
            // to 0 and the origin attribute pair; name and desc start empty.
            String sTmp = "<account_data_item_template creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " 
                + GalmeTia.DataUtils.GetOriginAttribPair(GalmeTia.DataUtils.Origin.or_access_studio) 
                + ">";

            sTmp += "<storage_template_id_value_pair>";
            sTmp += "<id>";
            sTmp += sId;
            sTmp += "</id><value><name></name><desc></desc></value></storage_template_id_value_pair>";
            sTmp += "</account_data_item_template>";

            sXml = sTmp;
        }

        #endregion
        /// <summary>
        /// Initializes the control
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DataListViewAccountDataItemTemplate
            //
            this.Name = "DataListViewAccountDataItemTemplate";
            this.ResumeLayout(false);
        }

        public DataListViewAccountDataItemTemplate()
        {
        }
	}
}
