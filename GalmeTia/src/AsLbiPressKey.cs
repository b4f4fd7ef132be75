/*
 * Holds one key press with optional Ctrl, Alt and Shift modifiers and writes it as a send_key XML
 * fragment. A key longer than one character becomes an empty element named after the lowercased
 * key. A single character becomes escaped, lowercased text. AsLbiFactory.CreateTaskItem reads both
 * forms back.
 */
using System;

namespace GalmeTia
{
	public class AsLbiPressKey : AsListBoxItem
	{
		protected string key;
		protected bool pressCtrl;
		protected bool pressShift;
		protected bool pressAlt;

		public AsLbiPressKey( string strKey)
		{
			m_type = ItemType.PressKey;
			key = strKey;
		}

		public AsLbiPressKey( string strKey, String pCtrl, String pShft, String pAlt)
		{
			m_type = ItemType.PressKey;
			key = strKey;
			// Only the exact string "1" sets a modifier; "0", "" and "true" all leave it off.
			pressAlt = pAlt.Equals("1");
			pressCtrl = pCtrl.Equals("1");
			pressShift = pShft.Equals("1");
		}
		
		public string Key
		{
			get { return key; }
			set { key = value; } 
		}
		public bool PressCtrl
		{
			get { return pressCtrl; }
			set { pressCtrl = value; }
		} 
		public bool PressShift
		{
			get { return pressShift; }
			set { pressShift = value; }
		}
		public bool PressAlt
		{
			get { return pressAlt; }
			set { pressAlt = value; }
		}

		#region AsListBoxItem implementation

		protected override string GetValueString()
		{
			return key;
		}
		protected override bool SetValueString(string strValue)
		{
			return true;
		}
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			// Modifiers are appended in Ctrl, Alt, Shift order, each after " + ", whatever order
			// they were set in.
			String returnValue = ASResourceProvider.GetInstance().GetString("AS_RES_Press") + " " + key;
			if(pressCtrl)
			{
				returnValue += " + " + ASResourceProvider.GetInstance().GetString("AS_RES_ControlKey");
			}
			if(pressAlt)
			{
				returnValue += " + " + ASResourceProvider.GetInstance().GetString("AS_RES_AltKey");
			}
			if(pressShift)
			{
				returnValue += " + " + ASResourceProvider.GetInstance().GetString("AS_RES_ShiftKey");
			}			
			
			return returnValue;
		}
		#endregion

		#region Methods
		public override string	ToXml()
		{
			String strReturnValue = "<key";
			if(pressCtrl)
			{
				strReturnValue += " ctrl=\"1\"";
			}
			if(pressAlt)
			{
				strReturnValue += " alt=\"1\"";
			}
			if(pressShift)
			{
				strReturnValue += " shft=\"1\"";
			} 
			// For example, key "Tab" with Ctrl gives <send_key><key
			// ctrl="1"><tab/></key></send_key>, and key "A" gives
			// <send_key><key>a</key></send_key>. So a single letter loses its case in the XML.
			if (key.ToLower().Length > 1)
			{
				strReturnValue += "><" + key.ToLower() + "/></key>";
			}
			else
			{
				// Escaping works on a copy, so the key keeps its original form for later calls.
				string escapedKey = key;
				EscapeXmlDelimiters( ref escapedKey );
				strReturnValue += ">" + escapedKey.ToLower() + "</key>";
			}

			return "<send_key>" + strReturnValue + "</send_key>";
		}
		#endregion
	}
}
