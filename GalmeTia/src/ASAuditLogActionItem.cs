/*
 * Holds one custom audit-log action, made of an event code, a return code and a list of name/value
 * pair items, and turns it to and from a generate_custom_audit_log XML fragment. The XmlNode
 * constructor reads the same element paths that ToXml writes, so ToXml output can be read back
 * into the same codes and pairs. The list shows a fixed resource string, and the value string is
 * the whole XML.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using GalmeTia.Wizard;

namespace GalmeTia
{
	public class ASAuditLogActionItem : AsListBoxItem
	{
		string m_strEventCode;
		string m_strReturnCode;
		/// <summary>
		/// Holds AsLbiAAAuditLogItem objects. ToXml casts each element to that type, so any other
		/// object placed here through NVPairs or the constructor makes ToXml throw.
		/// </summary>
		ArrayList   m_arlNVPairs;

		public string EvtCode
		{ get { return m_strEventCode; } set { m_strEventCode = value; } }
		public string RetCode
		{ get { return m_strReturnCode; } set { m_strReturnCode = value; } }
		public ArrayList NVPairs
		{ get { return m_arlNVPairs; } set { m_arlNVPairs = value; } }

		#region	AsListBoxItem implementation
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_DoCustomAuditLog");
		}
		protected override string GetValueString()
		{
			return ToXml();
		}
		protected override bool SetValueString(string strValue)
		{
			return true;
		}
		#endregion

		public ASAuditLogActionItem( String strEvtCode, String strRetCode, ArrayList arl)
		{
			m_type = ItemType.AuditLog;

			m_strEventCode	= strEvtCode;
			m_strReturnCode	= strRetCode;
			// The list is kept as passed, not copied, and ToXml reads its Count, so it must be
			// non-null by then.
			m_arlNVPairs	= arl;
		}
		public ASAuditLogActionItem( XmlNode xnTaskItem)
		{
			m_type = ItemType.AuditLog;
			m_strEventCode = XmlLoadUtils.GetTextFromNode( xnTaskItem, @"./generate_custom_audit_log/event_code" );
			m_strReturnCode = XmlLoadUtils.GetTextFromNode( xnTaskItem, @"./generate_custom_audit_log/return_code" );
			// The list is created before the query runs. If reading the pairs throws, the error is
			// swallowed and the item keeps its codes and whatever pairs were added so far.
			try
			{
				m_arlNVPairs = new ArrayList();
				XmlNodeList xnlPairs = xnTaskItem.SelectNodes( @"./generate_custom_audit_log/name_value_pairs/child::*" );
				for( int i=0; i<xnlPairs.Count; ++i )
				{
					XmlNode xnInjItem = xnlPairs.Item( i );

					m_arlNVPairs.Add( new AsLbiAAAuditLogItem( xnInjItem ) );
				}
			}
			catch( Exception )
			{
			}
		}

		#region Methods
		/// <summary>
		/// Codes are escaped before they are joined in, so characters such as &lt; or &amp; in
		/// them are written as entities in the XML.
		/// </summary>
		public override string	ToXml()
		{
			string strNVPairs = "";
			// An empty list writes no name_value_pairs element at all. Two pairs give one
			// name_value_pairs element wrapping their two fragments in list order.
			if( m_arlNVPairs.Count<=0 )
				strNVPairs = "";
			else
			{
				strNVPairs += "<name_value_pairs>";
				//key/value pairs
				for( int i=0; i<m_arlNVPairs.Count; ++i )
				{
					strNVPairs += ((AsLbiAAAuditLogItem)m_arlNVPairs[i]).ToXml();
				}
				strNVPairs += "</name_value_pairs>";
			}

			return "<generate_custom_audit_log><event_code>" + System.Security.SecurityElement.Escape( m_strEventCode ) + "</event_code>" +
				  "<return_code>" + System.Security.SecurityElement.Escape( m_strReturnCode ) + "</return_code>" +
				  strNVPairs + 
				  "</generate_custom_audit_log>";
		}

		#endregion

	}
}
