/*
 * Describes an action whose inner element holds a custom_audit_log_items container, which the
 * default XML creates empty. InitDescendents wraps that container in a
 * CustomAuditLogItemsNodeInfo. It returns 1 even when the container is missing, logging that case
 * at medium level.
 */
using System;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for CustomAuditLogActionNodeInfo.
	/// </summary>
	public class CustomAuditLogActionNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "custom_audit_log_action";
			return 1;
		}
		
		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<action><custom_audit_log_action><custom_audit_log_items>";
				sDefaultXml += "</custom_audit_log_items></custom_audit_log_action></action>";
				return sDefaultXml;
			}
		}
		
		protected override int GetParentNodeForPaste(String sSig, out XmlNode xnParent)
		{
			// Pasted content is placed under the first child element, which is
			// custom_audit_log_action in the default XML.
			xnParent = AttachedXmlNode.SelectSingleNode("child::*");
			if (xnParent == null)
			{
				return 0;
			}

			return 1;
		}
		
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{	
			return sSig == "custom_audit_log_items" && 
				AttachedXmlNode.SelectSingleNode("./child::*/custom_audit_log_items") != null && 
				false;
		}
		
		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			
			// Handle the custom auditing items table in traces
			XmlNode xnAuditLogItems = AttachedXmlNode.SelectSingleNode("./child::*/custom_audit_log_items");
			if (xnAuditLogItems == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No actions node found");
			}
			else
			{
				// Created directly rather than through the prototype factory, and it shares this
				// node's subject and observer.
				CustomAuditLogItemsNodeInfo malActions = new CustomAuditLogItemsNodeInfo();
				malActions.Init(this, xnAuditLogItems, m_oSubject, m_oObserver);
				malActions.SetObserver(m_oObserver);
			}

			return 1;
		}
	}
}
