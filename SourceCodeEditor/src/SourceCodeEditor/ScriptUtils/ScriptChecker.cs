/*
 * Checks the syntax of VBScript or JScript source by parsing it with a fresh Active Scripting
 * engine, and leaves the result in static fields. Errors are not returned: the engine calls back
 * into the ScriptHost site it was given, and that site's OnScriptError fills these fields, so
 * callers read bLastError and the rest after CheckScript returns. Every caller shares these
 * fields, so each check overwrites the last one.
 */
using System;
using System.Windows.Forms;
using ActivScpLib;

namespace SourceCodeEditor.ScriptUtils
{
    public class ScriptChecker
    {
        /// <summary>
        /// Reset to false at the start of each check and set to true only by the host's error
        /// callback; the other fields are not reset, so they keep the last error's values when no
        /// new error occurs.
        /// </summary>
        public static bool bLastError = false;
        public static int lineNo;
        public static string strLastError;
        public static string strErrorSourceLineText;
        public static int columnNo;
        public static string strErrorDescription;

        private ScriptChecker()
        {
        }

        public static void CheckScript(string scriptsource, string language, IResourceProvider resourceProvider)
        {
            bLastError = false;
            // Only the exact strings VBScript and JScript are handled; any other language parses
            // nothing and leaves bLastError false.
            if (language == "VBScript")
            {
                VBScriptEngine vbsEngine = new VBScriptEngine();
                ScriptHost vbsHost = new ScriptHost(resourceProvider);
                ActivScpLib.IActiveScriptParse32 vbsParser = vbsEngine as ActivScpLib.IActiveScriptParse32;
                ActivScpLib.IActiveScript active = vbsEngine as ActivScpLib.IActiveScript;
                // The site must be set before parsing so the engine has somewhere to report syntax
                // errors.
                active.SetScriptSite(vbsHost);
                System.IntPtr ptr = new System.IntPtr(0);
                stdole.EXCEPINFO ei = new stdole.EXCEPINFO();

                // Exceptions from the parse are discarded; the error details come from the site
                // callback instead.
                try
                {
                    vbsParser.ParseScriptText(
                        scriptsource,
                        null, //Name
                        null, //Context
                        null, //Delimiter
                        0,	//SrcCookie
                        0,	//StartLine
                        0,	// Flags
                        ptr,  //Result
                        ref ei
                        );
                }
                catch (Exception)
                {
                }
            }

            if (language == "JScript")
            {
                JScriptEngine jsEngine = new JScriptEngine();
                ScriptHost jsHost = new ScriptHost(resourceProvider);
                ActivScpLib.IActiveScriptParse32 jsParser = jsEngine as ActivScpLib.IActiveScriptParse32;
                ActivScpLib.IActiveScript active = jsEngine as ActivScpLib.IActiveScript;
                active.SetScriptSite(jsHost);
                System.IntPtr ptr = new System.IntPtr(0);
                stdole.EXCEPINFO ei = new stdole.EXCEPINFO();

                try
                {
                    jsParser.ParseScriptText(
                        scriptsource,
                        null, //Name
                        null, //Context
                        null, //Delimiter
                        0,	//SrcCookie
                        0,	//StartLine
                        0,	// Flags
                        ptr,  //Result
                        ref ei
                        );
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
