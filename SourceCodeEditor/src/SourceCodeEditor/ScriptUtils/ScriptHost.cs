/*
 * Implements the Active Scripting site interface that ScriptChecker hands to its engines. Most
 * callbacks do nothing or report E_NOTIMPL. The working path is OnScriptError, which reads the
 * engine's exception info, source line and position, then writes them into ScriptChecker's static
 * fields together with a localized message built from resource strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ActivScpLib;

namespace SourceCodeEditor.ScriptUtils
{
    public class ScriptHost : IActiveScriptSite
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        /// <summary>
        /// Static, so every error message uses the provider from the most recently constructed
        /// host; a host made with the parameterless constructor depends on a provider set earlier.
        /// </summary>
        public static IResourceProvider resourceProvider { get; private set; }
        public ScriptHost()
        {
        }

        public ScriptHost(IResourceProvider resourceProvider)
        {
            ScriptHost.resourceProvider = resourceProvider;
        }

        public void GetDocVersionString(out string v)
        {
            throw new COMException("GetDocVersionString", E_NOTIMPL);
        }

        /// <summary>
        /// No named items are supplied, so both outputs are null.
        /// </summary>
        public void GetItemInfo([In, MarshalAs(UnmanagedType.BStr)] string pstrName, [In, MarshalAs(UnmanagedType.U4)] uint dwReturnMask, [MarshalAs(UnmanagedType.IUnknown)] out object item, [MarshalAs(UnmanagedType.Struct)] out System.Type ppti)
        {
            item = null;
            ppti = null;
        }

        public void GetLCID(out uint id)
        {
            throw new COMException("GetLCID", E_NOTIMPL);
        }

        public void OnEnterScript()
        {
        }

        public void OnLeaveScript()
        {
        }

        public void OnScriptError([In, MarshalAs(UnmanagedType.Interface)] IActiveScriptError err)
        {
            filltheErrorDetails(err);
        }


        public void OnScriptTerminate(ref object result, ref stdole.EXCEPINFO info)
        {
        }

        public void OnStateChange(tagSCRIPTSTATE state)
        {
        }

        private static void filltheErrorDetails(ActivScpLib.IActiveScriptError err)
        {
            stdole.EXCEPINFO expInfo = new stdole.EXCEPINFO();
            err.RemoteGetExceptionInfo(ref expInfo);

            string lneContent;
            err.GetSourceLineText(out lneContent);

            uint srcCookie;
            uint lneNumber;
            int charPos;
            err.GetSourcePosition(out srcCookie, out lneNumber, out charPos);

            string msg = resourceProvider.GetString("AS_RES_ErrorPosIsLine") + " " + (lneNumber + 1) + " " + resourceProvider.GetString("AS_RES_Column") + ":" + charPos + "\r\n";
            msg += resourceProvider.GetString("AS_RES_ErrorSourceCode") + " " + lneContent;

            ScriptChecker.lineNo = ((int)lneNumber);
            ScriptChecker.bLastError = true;
            ScriptChecker.strErrorSourceLineText = (lneContent);
            ScriptChecker.strErrorDescription = (expInfo.bstrDescription);
            ScriptChecker.columnNo = (charPos);

            // Combines the error source and description with the position message built above,
            // separated by CRLF.
            ScriptChecker.strLastError =
                resourceProvider.GetString("AS_RES_ScriptError") + " " + expInfo.bstrSource + "\r\n" +
                resourceProvider.GetString("AS_RES_DescriptionWithColon") + " " + expInfo.bstrDescription + "\r\n" + msg;
        }
    }
}
