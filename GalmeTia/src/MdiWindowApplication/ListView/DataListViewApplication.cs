/*
 * Specializes the shared data list view for application records: it selects application elements,
 * shows every row with the same image, builds an empty default application record and reports the
 * policies that depend on an application. GetDependentData reads the record's id, asks DataUtils
 * for the dependent policies in the owning XML document and appends them to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using GalmeTia;

namespace MdiWindowApplication.ListView
{
	/// <summary>
	/// Summary description for DataListViewApplication.
	/// </summary>
	internal class DataListViewApplication : GalmeTia.DataListViewBase
	{
        #region Implemented abstract functions
        protected override String GetXPathForDataSelection()
        {
            return "application";
        }

        /// <summary>
        /// Each early exit logs at low level and leaves liDepDataXml untouched, so a record with no
        /// id node, an empty id or a null policy list adds no dependents; the list is only appended
        /// to, never cleared.
        /// </summary>
        protected override void GetDependentData(XmlNode xnCur, List<XmlNode> liDepDataXml, DataActionTypes eAction)
        {
            XmlNode xnId = xnCur.SelectSingleNode("storage_template_id_value_pair/id");
            if (null == xnId)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find the id node");
                return;
            }

            String strApp = xnId.InnerText;
            if (0 == strApp.Length)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The id is empty");
                return;
            }

            // The lookup runs against the document that owns the current node, so only policies
            // loaded in that document can be returned.
            XmlNodeList xnlDepPolicies = DataUtils.GetApplicationDependentPolicies(xnCur.OwnerDocument, strApp);
            if (null == xnlDepPolicies)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Got back a null dependent policies list");
                return;
            }

            foreach (XmlNode xn in xnlDepPolicies)
            {
                liDepDataXml.Add(xn);
            }
        }

        /// <summary>
        /// Every application row uses image index 0 whatever the node contains.
        /// </summary>
        protected override int GetDisplayImageIndex(System.Xml.XmlNode xn)
        {
            return 0;
        }

        protected override void GetDefaultNodeXML(ref String sXml, ref String sId)
        {
            sId = GetDefaultNodeId();

            String sTmp = "<application creation_timestamp=\"\" entity_id=\"scp-id-current-ims-017b02c7-7f23-4ca6-878c-16f8082208d8\" entity_type=\"scp_ims\" is_deleted=\"0\" update_timestamp=\"\" "
                + GalmeTia.DataUtils.GetOriginAttribPair(GalmeTia.DataUtils.Origin.or_access_studio)
                + ">";

            sTmp += "<storage_template_id_value_pair>";
            sTmp += "<id>";
            sTmp += sId;
            sTmp += "</id><value><name></name><desc></desc></value></storage_template_id_value_pair>";
            sTmp += "</application>";

            sXml = sTmp;

        }

        protected override String GetDefaultNodeId()
        {
            // A serial number of 5 gives "application5", the id written into the default record.
            return "application" + GetNextGenSerialNo();
        }
        #endregion


        /// <summary>
        /// Initializes the control
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // DataListViewApplication
            //
            this.Name = "DataListViewApplication";
            this.ResumeLayout(false);
        }

        public DataListViewApplication()
        {
        }
	}
}
