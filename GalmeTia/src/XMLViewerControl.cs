//
//	XMLViewerControl.cs
//

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.IO;


namespace GalmeTia
{
	/// <summary>
	/// Summary description for XMLViewerControl.
	/// </summary>
	public class XMLViewerControl : BidiControl
	{

		private System.Windows.Forms.WebBrowser m_axWebBrowser;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A native export taking the dot file path and the output path, both marshalled as ANSI
        /// strings with cdecl, and the output format (DotFileHandlingControl.EDotFileType). A
        /// missing DLL or entry point surfaces as an exception at the call.
        /// </summary>
        [DllImport("EnGraphViz.dll", EntryPoint = "genGraph", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        extern static int genGraph(string p, string p_2, int p_3);

        public XMLViewerControl ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}

        /// <summary>
        /// Set the node for the state engine.  This needs special treatment
        /// </summary>
        /// <param name="xnIn">In parameter, the source node used to display the grap</param>
        /// <returns>An integer to indicate sucess or failure</returns>
        public int SetXmlNodeForStateEngine(XmlNode xnIn)
        {
            // Unlike SetXMLNode, a null node here is a failure rather than a blank view.
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml is null");
                return DataUtils.nRetFAIL;
            }

            int nRet;

            // if it is a state engine sso support, then use the existing mechanism
            XmlNode xnSiteSel = xnIn.SelectSingleNode("ancestor-or-self::sso_site[./descendant::state_engine_sso_support]");
            // No sso_site at or above the node contains state engine support, so look for simple
            // support to convert instead.
            if (xnSiteSel == null)
            {

                // if it is a simple sso support, then convert it to a state engine support
                XmlNode xnSsoSiteSel = xnIn.SelectSingleNode("ancestor-or-self::sso_site[./descendant::simple_sso_support]");

                // Neither kind of support: show the prepared no-support page. This path returns OK
                // unless the page path lookup failed.
                if (xnSsoSiteSel == null)
                {
                    // The user must have selected something else - navigate to a
                    // prepared no stategraph support file
                    //
                    string strNoSupportHtml;

                    nRet = ASConfig.GetNoSupportHtmlPath(out strNoSupportHtml);

                    LogUtils.Log.Write(LogUtils.Log.ll_low, "About to navigate to " + strNoSupportHtml);
                    try
                    {
                        m_axWebBrowser.Navigate("about:blank");
                        m_axWebBrowser.Navigate(strNoSupportHtml);
                        // The lookup result is checked only after navigating, so a failed lookup
                        // still tries the path before blanking the view.
                        if (nRet != DataUtils.nRetOK)
                        {
                            m_axWebBrowser.Navigate("about:blank");
                            return DataUtils.nRetFAIL;
                        }
                    }
                    catch (Exception exp)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception while navigating, exp = " + exp.ToString());
                        return DataUtils.nRetFAIL;
                    }
                    return DataUtils.nRetOK;
                }

                // clone this node
                XmlDocument xmlClonedDoc = new XmlDocument ();
                // Work on a separate copy so the conversion and RemoveChild below never touch the
                // caller's document.
                xmlClonedDoc.LoadXml (xnSsoSiteSel.OuterXml);

                // Finds the first sso_support in the copy that holds a simple_sso_support child.
                XmlNode xnSsoSupport = xmlClonedDoc.SelectSingleNode("//descendant::sso_support[./simple_sso_support]");
                if (xnSsoSupport == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Could not find the simple support node");
                    return DataUtils.nRetFAIL;
                }

                // convert the simple sso support to state engine support
                XmlNode reqStateEngine;
                nRet = DataUtils.ConvertSimpleToStateEngineSupport(xnSsoSupport, out reqStateEngine);

                if (nRet != DataUtils.nRetOK)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to convert to state-engine support, failed with nRet =" + nRet);
                    return DataUtils.nRetFAIL;
                }


                // import the node reqStateEngine into the cloned doc
                reqStateEngine = xmlClonedDoc.ImportNode(reqStateEngine, true);


                // The converted node had to be imported first, since a node from another document
                // can't be appended here. AppendChild puts it last among its siblings, so its
                // position may change.
                XmlNode xnSsoSupportParent = xnSsoSupport.ParentNode;
                xnSsoSupportParent.RemoveChild(xnSsoSupport);

                // Append the synthesized node
                xnSsoSupportParent.AppendChild(reqStateEngine);

                // The copy's root is the copied sso_site, now carrying state engine support. It
                // stands in for the selection from here on.
                xnSiteSel = xmlClonedDoc.DocumentElement;


            }
            string strTempFile;

            TempFilesManager.PersistXmlToTempFile(ref xnSiteSel, out strTempFile);
        
            //
            // Now Transform the Xml using a style sheet into a dot based file
            //



            XslCompiledTransform transform = new XslCompiledTransform();

            String strXslGenDotPath;
            nRet = ASConfig.GetDotCreatorXsltFilePath(out strXslGenDotPath);
            if (nRet != DataUtils.nRetOK)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to open the dot creator xslt");
                return DataUtils.nRetFAIL;
            }

            // write the created dot file at this xsl transform time
            //
            String strCreatedDotPath;
            ASConfig.GetDotCreatedFilePath(out strCreatedDotPath);

            // Load and Transform sit outside the try below, so their exceptions reach the caller
            // instead of returning nRetFAIL.
            transform.Load(strXslGenDotPath);

            transform.Transform(strTempFile, strCreatedDotPath);

            try
            {
                StringBuilder sb = new StringBuilder(2048);
                // Checks that the transform actually wrote the dot file before reading it.
                if (!File.Exists(strCreatedDotPath))
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find file " + strCreatedDotPath);
                    return DataUtils.nRetFAIL;
                }
                StreamReader sr = File.OpenText(strCreatedDotPath);

                String strLineIn;
                while ((strLineIn = sr.ReadLine()) != null)
                {

                    sb.Append(strLineIn);
                }

                sr.Close();
                String strQ = sb.ToString();

                String strCreatedDtxFilePath;
                ASConfig.GetCreatedDtxFilePath(out strCreatedDtxFilePath);

                // call EnGraphViz
                try
                {
                    // The native call reads the dot file from disk, and its return value is not
                    // checked. Errors are only logged, so the image page is still shown.
                    genGraph(strCreatedDotPath, strCreatedDtxFilePath, (int)DotFileHandlingControl.EDotFileType.dft_dtx);
                }
                catch (Exception exp2)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "EnGraphViz threw error while created a file at = " + strCreatedDtxFilePath + ". Error = " + exp2.ToString());

                }


                String strImageHtmlPath;
                nRet = ASConfig.GetImageHtmlFilePath(out strImageHtmlPath);

                if (nRet != DataUtils.nRetOK)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "GetImageHtmlFilePath failed with nRet=" + nRet);
                    return DataUtils.nRetFAIL;
                }
                

                LogUtils.Log.Write(LogUtils.Log.ll_low, "About to navigate to " + strImageHtmlPath);
                try
                {
                    // A navigation failure here is logged but the method still returns OK.
                    m_axWebBrowser.Navigate("about:blank");
                    m_axWebBrowser.Navigate(strImageHtmlPath);
                }
                catch (Exception exp)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught an exception while navigating, exp =" + exp.ToString());
                }

            }
            catch (Exception e)
            {
            // Catches failures while reading the file and looking up paths after the transform.
            LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + e.ToString());
                return DataUtils.nRetFAIL;
            }
            return DataUtils.nRetOK;
        }

        /// <summary>
        /// Set the xml node to be displayed. Do nothing visually if pInXml is null   
        ///	
        /// </summary>
        /// <param name="xnIn">xml node to be displayed</param>
        /// <returns></returns>
		public int SetXMLNode(XmlNode xnIn)
		{

			// Let's get out of dodge if the xml node is empty
            if (xnIn == null)
            {
                // A null node clears the view and counts as success.
                m_axWebBrowser.Navigate("about:blank");
				return DataUtils.nRetOK;
			}

            string strTempFileName = "";
            // The browser shows the node from a temp file, not from memory.
            TempFilesManager.PersistXmlToTempFile(ref xnIn, out strTempFileName);

            try
            {
                // To clear up the internal state of the browser, navigate to about:blank
                // and then, for the real document
                m_axWebBrowser.Navigate("about:blank");
                m_axWebBrowser.Navigate(strTempFileName);
            }
            catch (Exception exp)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while navigating = " + exp.ToString());
                return DataUtils.nRetFAIL;
            }
            
            return DataUtils.nRetOK;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XMLViewerControl));
            this.m_axWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // m_axWebBrowser
            // 
            resources.ApplyResources(this.m_axWebBrowser, "m_axWebBrowser");
            this.m_axWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_axWebBrowser.Name = "m_axWebBrowser";
            // 
            // XMLViewerControl
            // 
            this.Controls.Add(this.m_axWebBrowser);
            this.Name = "XMLViewerControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
		#endregion

        internal void Clear()
        {
            // Blank page is used as the empty state, the same as for a null node.
            m_axWebBrowser.Navigate("about:blank");
        }
    }

}
