/*
 * Node wrapper for a custom_audit_log_item element that holds a key child and a value child. Paste
 * is accepted only for a key or value the item does not have yet. InitDescendents builds a
 * KeyNodeInfo and a ValueNodeInfo for whichever of those children exist, passing on the shared
 * subject and observer.
 */
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// UI for custom_audit_log_item element
	/// </summary>
	public class CustomAuditLogItemNodeInfo : BaseActionNodeInfo
	{
		#region Methods
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "custom_audit_log_item";
			return 1;
		}

		public string GetDefaultKeyXml()
		{
			string sQuery;

			sQuery = "<key></key>";
		
			return sQuery;
		}

		public string GetDefaultValueXml()
		{
			string sQuery;
			
			sQuery = "<value></value>";
		
			return sQuery;
		}


		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			// Once a key or value exists, pasting another of the same kind is refused, so paste
			// never adds a second one.
			if ( sSig == "key" &&
				AttachedXmlNode.SelectSingleNode("key") == null)
				return true;

			if ( sSig == "value" &&
				AttachedXmlNode.SelectSingleNode("value") == null)
				return true;

			return false;
		}

		protected override int InitDescendents()
		{
			// Returns 0 only when no XML node is attached; a missing key or value is just logged
			// and still returns 1.
			if ( AttachedXmlNode == null )
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}

			XmlNode xn = AttachedXmlNode.SelectSingleNode("key");
			if ( xn == null ) {
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No 'key' node found");
			} else {
				KeyNodeInfo oNodeInfok = new KeyNodeInfo();
				oNodeInfok.Init(this, xn, m_oSubject, m_oObserver);
				oNodeInfok.SetObserver(m_oObserver);
			}
			
			xn = AttachedXmlNode.SelectSingleNode("value");
			if ( xn == null )
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No 'value' node found");
			}
			else
			{
				ValueNodeInfo oNodeInfov = new ValueNodeInfo();
				oNodeInfov.Init(this, xn, m_oSubject, m_oObserver);
				oNodeInfov.SetObserver(m_oObserver);
			}
			return 1;
		}
		#endregion
	}
}
