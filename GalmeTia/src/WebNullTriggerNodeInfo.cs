/*
 * Represents a web_null_trigger as a tree node, supplying its display text and an XML skeleton for
 * new triggers.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Tree node info for a web null trigger.
	/// </summary>
	public class WebNullTriggerNodeInfo : BaseTriggerNodeInfo
	{
        public WebNullTriggerNodeInfo()
            : base()
		{
		}

        public override int GetNodeText( out string sDisplayText)
        {
            sDisplayText = "web_null_trigger";
            return (int)ret_code.ret_ok;
        }

        public override string DefaultXml
        {
            get
            {
                // The skeleton wraps web_null_trigger in a trigger element with empty signature,
                // next_state_id and actions children, built anew on each read.
                string sXml = "<trigger><web_null_trigger><signature>";
                sXml+="</signature><next_state_id></next_state_id>";
                sXml+="<actions></actions></web_null_trigger></trigger>";
                return sXml;
            }
        }

	}
}
