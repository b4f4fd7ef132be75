/*
 * Trigger nodes for mf_screen_output_trigger and its ex variant, which differ only in display text
 * and in the element name used in their default XML. InitDescendentsTrigger looks one level below
 * the attached element for a sections child and, if one is found, attaches a SectionsNodeInfo to
 * it.
 */
using System.Xml;

namespace GalmeTia 
{
	/// <summary>
	/// Summary description for MfScreenOutputTriggerNodeInfo.
	/// </summary>
	public class MfScreenOutputTriggerNodeInfo : BaseTriggerNodeInfo
	{

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "mf_screen_output_trigger";
			return RetCode.OK;
		}

		
		protected override int InitDescendentsTrigger()
		{			
			if(null == AttachedXmlNode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low,"Current xml node is null");
				return RetCode.Fail;
			}

			// child::* steps into the specific trigger element, so for the default XML this
			// reaches trigger/mf_screen_output_trigger/sections. A missing sections element only
			// gets a medium-level log.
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

		public override string DefaultXml
		{
			get
			{
				string sXml = @"<trigger><mf_screen_output_trigger>";
				sXml += @"<sections/><next_state_id></next_state_id>";
				sXml += @"<actions></actions></mf_screen_output_trigger></trigger>";
				return sXml;
			}
		}
	}
	
	/// <summary>
	/// Summary description for MfScreenOutputExTriggerNodeInfo.
	/// </summary>
	public class MfScreenOutputExTriggerNodeInfo : MfScreenOutputTriggerNodeInfo
	{

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "mf_screen_output_ex_trigger";
			return RetCode.OK;
		}

		public override string DefaultXml
		{
			get
			{
				// This has the same layout as the parent's default with only the
				// mf_screen_output_ex_trigger name changed, and section initialisation is
				// inherited.
				string sXml = @"<trigger><mf_screen_output_ex_trigger>";
				sXml += @"<sections/><next_state_id></next_state_id>";
				sXml += @"<actions></actions></mf_screen_output_ex_trigger></trigger>";
				return sXml;
			}
		}

	}
}
