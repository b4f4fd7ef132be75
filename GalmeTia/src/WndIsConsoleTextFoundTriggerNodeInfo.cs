/*
 * Trigger node for wnd_is_console_text_found_trigger, whose default XML holds next_state_id, an
 * empty sections list and actions. Its trigger initialisation attaches a SectionsNodeInfo to the
 * sections element when one exists.
 */
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WndIsConsoleTextFoundTriggerNodeInfo.
	/// </summary>
	public class WndIsConsoleTextFoundTriggerNodeInfo : BaseTriggerNodeInfo
	{
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "wnd_is_console_text_found_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><wnd_is_console_text_found_trigger>";
				sXml += @"<next_state_id></next_state_id><sections/>";
				sXml += @"<actions></actions></wnd_is_console_text_found_trigger></trigger>";
				return sXml;
			}
		}

		protected override int InitDescendentsTrigger()
		{
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// The path goes through the specific trigger element, for example
			// trigger/wnd_is_console_text_found_trigger/sections in the default XML. Without it,
			// only a medium-level log is written and OK is returned.
			XmlNode xn = AttachedXmlNode.SelectSingleNode("./child::*/sections");
			if(null == xn)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium,"No sections node found");
			}
			else
			{
				SectionsNodeInfo ni = new SectionsNodeInfo();
				ni.Init(this,xn,m_oSubject,m_oObserver);
				ni.SetObserver(m_oObserver);
			}
			return RetCode.OK;
		}
	}
}
