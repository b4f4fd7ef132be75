/*
 * Holds a script and its language, written as run_script/script XML that
 * AsLbiFactory.CreateTaskItem reads back, and shown in the list with a fixed resource string.
 */
namespace GalmeTia
{
	public class AsLbiAAPlugin : AsListBoxItem
	{
		/// <summary>
		/// The one-argument constructor uses this default. The two-argument constructor replaces
		/// it, even with an empty string.
		/// </summary>
		string strScriptLang = "VBScript";
		string m_strScriptText = "";

		public AsLbiAAPlugin(string strScript)
		{
			m_type = ItemType.AAPlugin;
			m_strScriptText	= strScript;
		}

		public AsLbiAAPlugin(string script, string lang)
		{
			m_type = ItemType.AAPlugin;
			m_strScriptText	= script;
			strScriptLang = lang;
		}
		
		public string ScriptLanguage
		{ get { return strScriptLang; } set { strScriptLang = value; } }

		#region AsListBoxItem implementation
		protected override string GetValueString()
		{
			return m_strScriptText;
		}
		/// <summary>
		/// The value string is the script text itself, so setting it replaces the script.
		/// </summary>
		protected override bool SetValueString(string strValue)
		{
			m_strScriptText = strValue;
			return true;
		}
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_RunAccessAgentPlugIn");
		}
		#endregion

		#region Methods
		public override string	ToXml()
		{
			// The script goes into CDATA unescaped and the language attribute is written as given.
			// For example, language JScript with script x=1 gives <run_script><script
			// language="JScript"><![CDATA[x=1]]></script></run_script>.
			return "<run_script><script language=\"" + strScriptLang + "\"><![CDATA[" + m_strScriptText + "]]></script></run_script>";
		}
		#endregion
	}
}
