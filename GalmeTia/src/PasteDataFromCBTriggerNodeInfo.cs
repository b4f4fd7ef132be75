namespace GalmeTia
{
    using System;
    using System.Windows.Forms;
    using core.ApplicationService;


    /// <summary>
    /// Summary description for PasteDataFromCBTrigger
    /// </summary>
    public class PasteDataFromCBTriggerNodeInfo : BaseTriggerNodeInfo
    {
        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PasteDataFromCBTriggerNodeInfo()
        {
        }

        #region ITreeNode Members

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
            // The label is the element name used in DefaultXml, so the tree text and the XML tag
            // stay in step.
            sDisplayText = "paste_data_from_cb_trigger";
            return 1;
        }

        #endregion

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
                // New paste_data_from_cb_trigger nodes start with no target state and no actions;
                // both children exist so later edits can fill them in.
                System.String DefaultXmlRetVal = "<trigger><paste_data_from_cb_trigger>";
                DefaultXmlRetVal += "<next_state_id></next_state_id>";
                // Closing order must match the two opening tags above for the fragment to parse.
                DefaultXmlRetVal += "<actions></actions></paste_data_from_cb_trigger></trigger>";
                return DefaultXmlRetVal;
            }
        }

        #endregion

        #endregion
    }
}
