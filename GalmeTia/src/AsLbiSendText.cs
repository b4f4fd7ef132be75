/*
 * Holds text to be typed into a screen, with an optional target signature, and writes it as a
 * send_key fragment whose key element carries the whole text.
 */
using System;

namespace GalmeTia
{
	public class AsLbiSendText : AsListBoxItem
	{
		private String strText;
		private String sig;
		/// <summary>
		/// The signature stays null, so ToXml writes no signature element.
		/// </summary>
		public AsLbiSendText( string text)
		{
			m_type = ItemType.SendText;
			strText = text;
		}

		public AsLbiSendText( string text, String sig)
		{
			m_type = ItemType.SendText;
			strText = text;
			this.sig = sig;
		}
		
		public string Text
		{
			get { return strText; }
			set { strText = value; } 
		}

		public string Signature
		{
			get { return sig; }
			set { sig = value; } 
		}

		#region AsListBoxItem implementation
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			// strText is passed as the first format argument of the resource string.
			return String.Format(ASResourceProvider.GetInstance().GetString("AS_RES_SendTextToScreen"),strText);
		}
		protected override bool SetValueString(string strValue)
		{
			strText = strValue;
			return true;
		}
		protected override string GetValueString()
		{
			return strText;
		}
		#endregion

		public override String ToXml()
		{
			// Escaping works on a copy, so strText keeps its original form for display and later calls.
			String escapedText = strText;
			EscapeXmlDelimiters( ref escapedText );
            String returnString = "<send_key><key>" + escapedText + "</key>";
			// The signature is written only when it is non-null and non-empty. It is escaped with
			// SecurityElement.Escape, while the text goes through EscapeXmlDelimiters.
			if (!String.IsNullOrEmpty(sig))
			{				
				returnString = returnString + "<signature>" + System.Security.SecurityElement.Escape( sig ) + "</signature>";
			}
			returnString = returnString + "</send_key>";
			return returnString;
		}
			

	}
}
