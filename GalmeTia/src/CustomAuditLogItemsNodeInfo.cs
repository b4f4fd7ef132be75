/*
 * Node wrapper for the custom_audit_log_items container. It puts an add-item entry and a separator
 * ahead of the base context menu. Clicking that entry appends a default item with empty key and
 * value under the attached XML node and wraps it in a new CustomAuditLogItemNodeInfo. Paste
 * accepts only custom_audit_log_item elements.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace GalmeTia
{
	public class CustomAuditLogItemsNodeInfo : NormalNodeInfo
	{
		public CustomAuditLogItemsNodeInfo() : base()
		{}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "custom_audit_log_items";
			return 1;
		}

		public void GetDefaultNodeXml(out string sRet)
		{
			sRet = "<custom_audit_log_item><key></key><value></value></custom_audit_log_item>";
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			ArrayList alTemp;
			MenuItem oMenuItemGQ = new MenuItem();
			MenuItem oMenuSeperator = new MenuItem();

			oMenuItemGQ.Text = ASResourceProvider.GetInstance().GetString("AS_RES_AddCustomAuditLogItem");
			oMenuItemGQ.Click += new System.EventHandler(ConAddCustomAuditLogItemHandler);
			// In Windows Forms a menu item whose text is "-" is drawn as a separator line.
			oMenuSeperator.Text = "-";

			base.GetPrependMenuItems(out alTemp);

			alItems = new ArrayList();
			alItems.Add(oMenuItemGQ);
			alItems.Add(oMenuSeperator);
			
			// If the base gives no items, the menu holds just the new entry and its separator.
			if ( alTemp == null )
				return;
			foreach(MenuItem oItem in alTemp)
			{
				alItems.Add(oItem);
			}
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if ( sSig == "custom_audit_log_item" )
				return true;
			return false;
		}

		private void ConAddCustomAuditLogItemHandler(object sender, System.EventArgs e)
		{
			CustomAuditLogItemNodeInfo oNewNodeInfo = new CustomAuditLogItemNodeInfo();

			XmlDocumentFragment oDocFrag = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode oAppendedNode;
			string sXml;
			GetDefaultNodeXml(out sXml);
			oDocFrag.InnerXml = sXml;

			// Selecting "." resolves to the attached node itself.
			XmlNode xn = AttachedXmlNode.SelectSingleNode(".");
			if ( xn == null )
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find child node of trigger");
				return;
			}

			oAppendedNode = xn.AppendChild(oDocFrag);

			oNewNodeInfo.Init(this, oAppendedNode, m_oSubject, m_oObserver);
		}
	}
}
