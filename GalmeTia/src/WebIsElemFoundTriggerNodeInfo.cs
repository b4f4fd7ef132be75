/*
 * Tree node for a web is element found trigger. Its node text is the literal element name. Its
 * default XML wraps web_is_elem_found_trigger in a trigger element, with empty signature,
 * next_state_id and actions children.
 */
using core.ApplicationService;
using System;
using System.Windows.Forms;

namespace GalmeTia
{
    class WebIsElemFoundTriggerNodeInfo : BaseTriggerNodeInfo
    {
        #region Methods

        /// <summary>
        /// Default Constructor
        /// </summary>
        public WebIsElemFoundTriggerNodeInfo()
        {
        }

        public override int GetNodeText(out string sDisplayText)
        {
            // The text is not localized; GetNodeText always returns 1.
            sDisplayText = "web_is_elem_found_trigger";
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
                System.String DefaultXmlRetVal = "<trigger><web_is_elem_found_trigger>";
                // Like the other web triggers, it adds an empty signature element before
                // next_state_id.
                DefaultXmlRetVal += "<signature></signature><next_state_id></next_state_id>";
                DefaultXmlRetVal += "<actions></actions></web_is_elem_found_trigger></trigger>";
                return DefaultXmlRetVal;
            }
        }

        #endregion

        #endregion
    }
}
