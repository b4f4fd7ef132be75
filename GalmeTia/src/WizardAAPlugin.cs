/*
 * Holds a script and the name of its language. It writes them as a script element with the code in
 * a CDATA section and reads them back from such an element, passing VBScript as the fallback for
 * the language attribute.
 */
using System.Xml;
using GalmeTia.Wizard;
namespace GalmeTia
{
    public class WizardAAPlugin
    {
        protected string plugin_script = "";
        public string Script
        {
            get { return this.plugin_script; }
            set { this.plugin_script = value; }
        }

        protected string script_language = "";
        public string ScriptLanguage
        {
            get { return this.script_language; }
            set { this.script_language = value; }
        }

		public WizardAAPlugin(string script, string language)
		{
			plugin_script = script;
			script_language = language;
		}

        public WizardAAPlugin()
        {
        }

        public string ToXml()
        {
            // The language goes into the attribute without being normalized, and the script text
            // goes into CDATA as it is.
            return "<script language=\"" + script_language + "\"><![CDATA[" + plugin_script + "]]></script>";  
        }

        public void LoadFromXml(XmlNode xnScript)
        {
            this.plugin_script = XmlLoadUtils.GetTextFromNode(xnScript, ".");
            this.script_language = DataUtils.GetAttribValue(xnScript, ".", "language", "VBScript");
        }

        public bool IsValid()
        {
            // Both parts must be non-empty. For example, a script with language "" is invalid, and
            // so is the default instance from the parameterless constructor.
            return plugin_script.Length > 0 && script_language.Length > 0;
        }

        public WizardAAPlugin DeepClone()
        {
            // Strings are immutable, so a new plugin built from the same two strings is fully
            // independent of this one.
            return new WizardAAPlugin(this.plugin_script, this.script_language);
        }
	}
}
