namespace GalmeTia
{
    using System;
    using System.Windows.Forms;
    using core.ApplicationService;

    /// <summary>
    /// Summary description for ExitProcessTrigger
    /// </summary>
    public class ExitProcessTriggerNodeInfo : BaseTriggerNodeInfo
    {
        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ExitProcessTriggerNodeInfo()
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
            // The display text is the trigger's element name, so the tree label matches the XML
            // element this node edits.
            sDisplayText = "exit_process_trigger";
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
                // Default XML for a new exit_process_trigger: an empty next_state_id and an empty
                // actions list inside the trigger wrapper.
                System.String DefaultXmlRetVal = "<trigger><exit_process_trigger>";
                DefaultXmlRetVal += "<next_state_id></next_state_id>";
                // The closing tags must mirror the opening ones in reverse order or the string is
                // not well-formed XML.
                DefaultXmlRetVal += "<actions></actions></exit_process_trigger></trigger>";
                return DefaultXmlRetVal;
            }
        }

        #endregion

        #endregion
    }
}
