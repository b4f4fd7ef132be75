/*
 * Describes a key node whose default XML is a single empty key element, displayed as key.
 */
using System;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for KeyNodeInfo.
	/// </summary>
	class KeyNodeInfo : BaseActionNodeInfo
	{
		public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "key";
			return 1;
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<key/>";
				return sDefaultXml;
			}
		}

	}
}
