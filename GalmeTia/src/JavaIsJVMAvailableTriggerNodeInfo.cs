/*
 * Trigger node for java_is_jvm_available_trigger. Its default XML is a trigger wrapper with only
 * next_state_id and actions and no signature element, and the rest comes from BaseTriggerNodeInfo.
 */
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for JavaIsJVMAvailableTriggerNodeInfo.
	/// </summary>
	public class JavaIsJVMAvailableTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "java_is_jvm_available_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><java_is_jvm_available_trigger>";
				sXml += @"<next_state_id></next_state_id>";
				sXml += @"<actions></actions></java_is_jvm_available_trigger></trigger>";
				return sXml;
			}
		}
	}
}
