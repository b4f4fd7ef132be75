namespace GalmeTia
{
    using System;
    using System.Windows.Forms;
    using core.ApplicationService;

    /// <summary>
    /// Summary description for CopyDataToCBTrigger
    /// </summary>
    public class CopyDataToCBTriggerNodeInfo : BaseTriggerNodeInfo
    {
        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CopyDataToCBTriggerNodeInfo()
        {
        }

        /// <summary>
        /// Function returns the text that should be displayed as 
        /// annotation for the node in the file profile explorer
        /// </summary>
        /// <param name="sDisplayText">
        /// Text that should be displayed for the node
        /// </param>
        /// <returns>
        /// Returns 1 if the operation is successfull and a 0 or 
        /// a negative value if any error occurs.
        /// </returns>
        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "copy_data_to_cb_trigger";
            return 1;
        }

        #endregion

        #region Properties

        #region BaseTriggerNodeInfo Overrides

        /// <summary>
        /// Gets the XML defining the object's default (empty) state
        /// </summary>
        public override string DefaultXml
        {
            get
            {
                System.String DefaultXmlRetVal = "<trigger><copy_data_to_cb_trigger>";
                DefaultXmlRetVal += "<next_state_id></next_state_id>";
                DefaultXmlRetVal += "<actions></actions></copy_data_to_cb_trigger></trigger>";
                return DefaultXmlRetVal;
            }
        }

        #endregion

        #endregion
    }
}
