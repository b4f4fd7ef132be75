namespace SourceCodeEditor
{
	using System;
	using System.Xml;

	/// <summary>
	/// Help texts of the plug-in interfaces and their methods, read from the plug-in interface help
	/// file (DataFiles\access_studio_plugin_interface_help.&lt;lang&gt;.xml):
	/// <code>
	/// &lt;plugin_interface_help&gt;
	///   &lt;interface name="ISERuntime"&gt;
	///     &lt;description&gt;text of the interface&lt;/description&gt;
	///     &lt;method name="CreateObject"&gt;text of the method&lt;/method&gt;
	///   &lt;/interface&gt;
	/// &lt;/plugin_interface_help&gt;
	/// </code>
	/// One instance serves the whole program; Init loads the file again.
	/// </summary>
	public class PluginNodeHelp
	{
		private static PluginNodeHelp s_oInstance;

		private XmlDocument m_xdHelp;

		private PluginNodeHelp()
		{
		}

		/// <summary>
		/// Loads the help file. An empty name, a missing file or a file that is no XML leaves no
		/// help, so every lookup gives "".
		/// </summary>
		public static void Init(string sFileName)
		{
			PluginNodeHelp oHelp = GetInstance();
			oHelp.m_xdHelp = null;
			if (string.IsNullOrEmpty(sFileName))
				return;
			try
			{
				XmlDocument xd = new XmlDocument();
				xd.XmlResolver = null;
				xd.Load(sFileName);
				oHelp.m_xdHelp = xd;
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Plug-in interface help file " + sFileName + " not loaded: " + e.Message);
			}
		}

		public static PluginNodeHelp GetInstance()
		{
			if (s_oInstance == null)
				s_oInstance = new PluginNodeHelp();
			return s_oInstance;
		}

		/// <summary>
		/// The help of a method of an interface, or of the interface itself when the method name is
		/// empty; "" when the file has none.
		/// </summary>
		public string GetHelpForItem(string sInterfaceName, string sMethodName)
		{
			if (m_xdHelp == null || m_xdHelp.DocumentElement == null)
				return "";
			foreach (XmlNode xnInterface in m_xdHelp.DocumentElement.SelectNodes("interface"))
			{
				if (GetName(xnInterface) != sInterfaceName)
					continue;
				if (string.IsNullOrEmpty(sMethodName))
				{
					XmlNode xnDesc = xnInterface.SelectSingleNode("description");
					return xnDesc == null ? "" : xnDesc.InnerText.Trim();
				}
				foreach (XmlNode xnMethod in xnInterface.SelectNodes("method"))
				{
					if (GetName(xnMethod) == sMethodName)
						return xnMethod.InnerText.Trim();
				}
			}
			return "";
		}

		private static string GetName(XmlNode xn)
		{
			XmlAttribute xa = xn.Attributes["name"];
			return xa == null ? null : xa.Value;
		}
	}
}
