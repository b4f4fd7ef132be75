/*
 * Specializes the shared data list view for account data template records, naming the selected XML
 * element and producing an empty default record. The markup matches the account data item template
 * view except for the element name and the id prefix, which here is the full element name rather
 * than an abbreviation.
 */
using System;
using GalmeTia;

namespace MdiWindowAccountDataTemplate.ListView
{
	internal class DataListViewAccountDataTemplate : GalmeTia.DataListViewBase
	{
        #region Implemented abstract functions

        protected override String GetXPathForDataSelection()
        {
            return "account_data_template";            
        }

        protected override void GetDefaultNodeXML(ref String sXml, ref String sId)
        {
            sId = GetDefaultNodeId();

            String sTmp = "<account_data_template creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" " 
                + GalmeTia.DataUtils.GetOriginAttribPair(GalmeTia.DataUtils.Origin.or_access_studio)
                + ">";

            sTmp += "<storage_template_id_value_pair>";
            sTmp += "<id>";
            sTmp += sId;
            sTmp += "</id><value><name></name><desc></desc></value></storage_template_id_value_pair>";
            sTmp += "</account_data_template>";

            sXml = sTmp;
        }

        protected override String GetDefaultNodeId()
        {
            // A serial number of 2 yields "account_data_template2"; GetDefaultNodeXML puts this id
            // in sId and inside the id element.
            return "account_data_template" + GetNextGenSerialNo();
        }
        #endregion

        /// <summary>
        /// Initializes the control
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DataListViewAccountDataTemplate
            //
            this.Name = "DataListViewAccountDataTemplate";
            this.ResumeLayout(false);
        }

        public DataListViewAccountDataTemplate()
        {
        }
    }
}
