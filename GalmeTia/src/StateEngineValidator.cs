using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

using LogUtils;

namespace GalmeTia
{
    // Summary:
    //      Validates the state engine, specified in XML
    public class StateEngineValidator
    {
        /// <summary>
        /// Lazily created singleton, with no lock.
        /// </summary>
        private static StateEngineValidator m_scInst = null;
        private XslCompiledTransform m_xstValidator;

        // Summary:
        //      Constructor - Loads the xslt file 
        //      used to validate the state engine
        public StateEngineValidator()
        {
            String sStateEngineValidatorFilePath;
            int nRet = ASConfig.GetStateEngineValidatorFilePath(out sStateEngineValidatorFilePath);
            if(nRet != 1)
            {
                Log.Write(Log.ll_low, "Failed to get the state engine validator file with nRet=" + nRet);
                // m_xstValidator stays null here, so ValidateStateEngine always returns 0.
                return;
            }

            try
            {
                // Assigned before Load, so a failed Load leaves a non-null transform with no
                // stylesheet in it.
                m_xstValidator = new XslCompiledTransform();
                m_xstValidator.Load(sStateEngineValidatorFilePath);
            }
            catch(Exception exp)
            {
                Log.Write(Log.ll_low, "Got exception while loading validator file =" + sStateEngineValidatorFilePath + " exp=" + exp.ToString());
            }
        }

        // Summary:
        //      Retrieves the singleton instance of the class
        // Returns:
        //      StateEngineValidator - the class instance
        public static StateEngineValidator GetInstance()
        {
            if(m_scInst == null)
            {
                m_scInst = new StateEngineValidator();
            }
            return m_scInst;
        }

        // Summary:
        //      Validates the state engine section with the stylesheet
        // Parameters:
        //      XmlNode - the xmlnode to check
        //      out string - the output string that originated from 
        //      comparing the node to the stylesheet (either transformation, or an error message).
        //      The transformation has the following structure:
        //      <WARNING>...</WARNING> - if there was a warning from the stylesheet
        //      <ERROR>...</ERROR> - if there was an error from the stylesheet
        //      or empty if there was no warning, nor an error
        // Returns:
        //      int - 1 if the transformation ran, 0 otherwise
        // Pre:
        //      No restrictions.
        // Post:
        //      xnSite unchanged
        public int ValidateStateEngine(XmlNode xnSite, out string sRet)
        {
            // This message is only overwritten by the transform output; every return of 0 leaves
            // it in sRet.
            sRet = "Internal error while validating the state-engine";
            if(m_xstValidator == null)
            {
                Log.Write(Log.ll_low, "The xslt validator is null");
                return 0;
            }
            if(xnSite == null)
            {
                Log.Write(Log.ll_low, "Did not find the ancestor sso-site node");
                return 0;
            }
            // The node is copied into a new document, so the transform cannot change xnSite and
            // sees the copy as the whole document.
            XmlDataDocument xnStateEngine = new XmlDataDocument();
            // A null resolver stops external resources from being loaded while the copy is parsed.
            xnStateEngine.XmlResolver = null;
            xnStateEngine.LoadXml(xnSite.OuterXml);

            try
            {
                System.IO.TextWriter twOut = new System.IO.StringWriter();
                // Null arguments: the stylesheet runs with no parameters.
                m_xstValidator.Transform(xnStateEngine, null, twOut);
                sRet = twOut.ToString();
            }
            catch(XsltException exp)
            {
                Log.Write(Log.ll_low, "Caught validation exception =" + exp.ToString());
                return 0;
            }
            catch(Exception exp)
            {
                Log.Write(Log.ll_low, "Caught exception =" + exp.ToString());
                return 0;
            }
            return 1;
        }

    }
}
