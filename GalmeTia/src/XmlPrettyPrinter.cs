using System;
using System.IO;
using System.Text;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Writes an XML node as indented text for the XML editor, one element per line.
	/// </summary>
	public class XmlPrettyPrinter
	{
		public XmlPrettyPrinter()
		{
		}

		/// <summary>
		/// Appends the indented XML of xnIn to sb. Returns 1 on success, 0 when the node is null or
		/// cannot be written.
		/// </summary>
		public int PrettyPrintXml(XmlNode xnIn, StringBuilder sb)
		{
			if (xnIn == null || sb == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed node or string builder is null");
				return 0;
			}

			XmlWriterSettings xws = new XmlWriterSettings();
			xws.Indent = true;
			xws.IndentChars = "  ";
			xws.OmitXmlDeclaration = true;
			xws.ConformanceLevel = ConformanceLevel.Fragment;
			try
			{
				using (XmlWriter xw = XmlWriter.Create(sb, xws))
				{
					xnIn.WriteTo(xw);
				}
			}
			catch (Exception ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while writing the xml, exp = " + ex.ToString());
				return 0;
			}
			return 1;
		}
	}
}
