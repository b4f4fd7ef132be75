using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using LogUtils;
using System.IO;
using System.Runtime.InteropServices;

namespace GalmeTia
{
    public partial class DotFileHandlingControl : BidiControl
    {
        /// <summary>
        /// This is the sso_site ancestor that has a state engine, or null when the input has only
        /// simple support or no support.
        /// </summary>
        protected XmlNode m_xnSSOSiteNodeWithState; // Cached; no need of the param every time

        /// <summary>
        /// tyep of output file 
        /// </summary>
        /// <remarks>Make sure it does not conflict with 
        /// the file types defined in the engraphviz wrapper</remarks>
        public enum EDotFileType
        {
            /// <summary>
            /// These values go straight to genGraph as its output format number. They must not
            /// clash with the format codes the native wrapper uses.
            /// </summary>
            dft_jpg = 1,
            dft_dtx, // Only supported for backward compatibility
        }


        #region EnGraphViz.dll exports
        /// <summary>
        /// Calls the dot command using the EnGraphViz Lib. the dot commands converts an input file format to an output file which is a visual representation
        /// of the state engine using the EnGraphViz toolset
        /// </summary>
        /// <param name="inputFilePathAndName">input dot file</param>
        /// <param name="outputFilePathAndName">output file with appropiate name and location. extention to indicate the output format.in this case, use the enum constants </param>
        /// <param name="outputFileFormat">property to get the format of the output file. Typically image types for visualising it on the second added tab</param>
        /// <returns>0 if success</returns>
        [DllImport("EnGraphViz.dll", EntryPoint = "genGraph", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int genGraph(String inputFilePathAndName, String outputFilePathAndName, int outputFileFormat);
        #endregion // EnGraphViz.dll exports

        /// <summary>
        /// Base control that renders a profile's state engine as an image. Subclasses override
        /// GetOutputFileDetails, ShowOutputFile and ContentsAreEmpty to choose the output and
        /// display it.
        /// </summary>
        public DotFileHandlingControl()
        {
            m_xnSSOSiteNodeWithState = null;            
            InitializeComponent();
        }

        /// <summary>
        /// Called each time we want to know the output file path and the type of the output file
        /// </summary>
        /// <param name="sOutFileName">The out filename</param>
        /// <param name="edft">The type of file</param>
        public virtual void GetOutputFileDetails(ref string sOutFileName, ref EDotFileType edft)
        {
            // By default a jpg image at the configured path
            sOutFileName = "";
            // The type is set before the path lookup, so an override that calls the base always
            // gets a jpg type.
            edft = EDotFileType.dft_jpg;
            ASConfig.GetImageCreatedFilePath(out sOutFileName);               
        }

        /// <summary>
        /// Each time there is a new image created we need to display it
        /// (or whatever it is that we do)
        /// </summary>
        public virtual void ShowOutputFile(string sOutputFilePath, ShownProfileType sptIn)
        {
           // Do nothing here
        }          

        /// <summary>
        /// Called when the site has neither state engine nor simple support. SetXmlNode then
        /// returns success without writing any file.
        /// </summary>
        public virtual void ContentsAreEmpty()
        {
        }

        /// <summary>
        /// The current ssosite node should have state engines
        /// defined. We first transform it to generate a dot file.
        /// Then the dot file is transformed to produce an image.
        /// </summary>
        /// <param name="xnIn">The XmlNode with the support</param>
        /// <returns>Success or error code</returns>
        public int SetXmlNode(XmlNode xnIn)
        {
            // A null input is an error. By contrast, a site with no support is treated as empty
            // content, not as an error.
            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Input xml is null");
                return SpecialRetVals.nError;
            }

            // Current call may not be successful
            int nRet = SpecialRetVals.nError;

            // Indicates if we have to generate a visual for a state engine or 
            // a simple support
            ShownProfileType sptCurShown = ShownProfileType.spt_state_machine;

            // Check if we get an xnIn with no state support
            XmlNode xnWithStateEngine = xnIn.SelectSingleNode("ancestor-or-self::sso_site[./descendant::state_engine_sso_support]");

            // This is cached before the simple-support branch, so it stays null in that case even
            // though xnWithStateEngine is later replaced.
            m_xnSSOSiteNodeWithState = xnWithStateEngine;
            
            if(xnWithStateEngine == null)
            {
                // Now we have a simple support???
                XmlNode xnWithSimpleSso = xnIn.SelectSingleNode("ancestor-or-self::sso_site[./descendant::simple_sso_support]");
                if (xnWithSimpleSso == null)
                {
                    ContentsAreEmpty();

                    // This is not an error!
                    return SpecialRetVals.nActionComplete;
                }

                // We have to convert this simple support into a state engine support defination
                // so that we can produce a visual
                sptCurShown = ShownProfileType.spt_simple_support;
                              
                // We cannot change the input node (we know we can but we still dont)
                XmlDocument xdNew = new XmlDocument();
                // The work is done on a copy of the site in a new document. Converting it and
                // swapping nodes here leaves the caller's data untouched.
                xdNew.LoadXml(xnWithSimpleSso.OuterXml);
                XmlNode xnSSO = xdNew.SelectSingleNode(".//descendant::sso_support[./simple_sso_support]");
                if (xnSSO == null)
                {
                    Log.Write(Log.ll_low, "Could not find the simple support node");
                    return SpecialRetVals.nError;
                }

                // And then we convert to state engine
                XmlNode xnConvSS;
                // The stylesheet only understands state engine support. Simple support is
                // converted first, and the conversion returns a node from another document that
                // has to be imported before it can be appended.
                nRet = DataUtils.ConvertSimpleToStateEngineSupport(xnSSO, out xnConvSS);
                if (nRet != SpecialRetVals.nActionComplete)
                {
                    Log.Write(Log.ll_low, "Failed to convert to state-engine support, failed with nRet =" + nRet);
                    return SpecialRetVals.nError;
                }

                // Import the otherwise disconnected "xnConvSS" node
                xnConvSS = xdNew.ImportNode(xnConvSS, true);

                // Replace the <simple_sso_support> node in xdNew with the converted
                // "sso" node
                
                // Use the parent node of the simple node to do this work
                // (Generally this is the sso_support node parent)
                XmlNode xnSSOParent = xnSSO.ParentNode;
                // The simple node is removed and the converted one appended, so the converted
                // support ends up as the parent's last child, not in the original position.
                xnSSOParent.RemoveChild(xnSSO);
                xnSSOParent.AppendChild(xnConvSS);

                // And then make the ssosite stuff the usual way
                xnWithStateEngine = xdNew.DocumentElement;
            }
            else
            {
                // This section performs the needed work to show pinnable states in the output viusal for
                // the complex state engine. To make sure that we do not cause harm to the actual data in
                // any unwanted way, we perform all the work in a temp xml instance and then we pass the temp 
                // instance to the transform.
                XmlNodeList xnlWidgets = xnWithStateEngine.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/widgets/widget");
                // Unlike the simple branch, this branch edits the live document. Every
                // temp_widget_info added here must be removed after the transform.
                foreach(XmlNode xnWidget in xnlWidgets)
                {
                    XmlNode xnInWidgetSsoSiteId = xnWidget.SelectSingleNode("@sso_site_id");

                    if (xnInWidgetSsoSiteId != null)
                    {
                        string sInWidgetSsoSiteId = xnInWidgetSsoSiteId.InnerText;
                        if (sInWidgetSsoSiteId.Trim().Length > 0)
                        {
                            // The widget's referenced site id is placed unescaped inside the XPath
                            // literal. An id that contains an apostrophe will break the query.
                            XmlNodeList xnlPinnableStates = xnInWidgetSsoSiteId.SelectNodes("ancestor::all_data/sso_site/storage_template_id_value_pair[id='" + sInWidgetSsoSiteId + "']/value/sso_support/state_engine_sso_support/states/state[can_be_pinned='1']");

                            if (xnlPinnableStates.Count > 0)
                            {                                
                                // We have got some states : create a temp node that will contain
                                // <temp_widget_info><pinnable_states/></temp_widget_info>
                                XmlDocumentFragment xdfTempFragForPinnable = xnWithStateEngine.OwnerDocument.CreateDocumentFragment();
                                // A temp_widget_info node is created only for widgets whose
                                // referenced site has at least one pinnable state.
                                xdfTempFragForPinnable.InnerXml = "<temp_widget_info><pinnable_states/></temp_widget_info>";
                                xnWidget.AppendChild(xdfTempFragForPinnable);

                                // Add states
                                foreach(XmlNode xnState in xnlPinnableStates)
                                {
                                    XmlNode xnStateId = xnState.SelectSingleNode("@id");
                                    XmlNode xnStateName = xnState.SelectSingleNode("state_name");

                                    if (xnStateId != null)
                                    {
                                        string sState = xnStateId.InnerText;
                                        string sStateName = "";
                                        if (xnStateName != null)
                                        {
                                            sStateName = xnStateName.InnerText;
                                        }

                                        // Create the <pinnable_state id="state id">
                                        // <state_name> "state name" </state_name>
                                        // <pinnable_state>
                                        XmlDocumentFragment xdfOneState = xnWithStateEngine.OwnerDocument.CreateDocumentFragment();
                                        // The id and name are escaped before they are inserted, so
                                        // markup characters in a state name cannot corrupt the
                                        // fragment.
                                        xdfOneState.InnerXml = "<pinnable_state id=\"" + System.Security.SecurityElement.Escape(sState) + "\"><state_name>" + System.Security.SecurityElement.Escape(sStateName) + "</state_name></pinnable_state>";

                                        xnWidget.SelectSingleNode("temp_widget_info/pinnable_states").AppendChild(xdfOneState);                                        
                                    }
                                }

                                // If the is_expanded tag is present. then we have can to add it to the inputfile. This task is performed
                                // via /xpath queries to the ssosite/storage_template_id_xml_pair/all_data/sso_site/ssosite/storage_template_id_xml_pair/id                           
                                XmlNode xnCurSsoSiteIsExpanded = xnWidget.SelectSingleNode("as_info/expanded");
                                if(xnCurSsoSiteIsExpanded != null)
                                {                                    
                                    // The referenced sso_site is cloned, not moved, so the source
                                    // site stays in place while the stylesheet reads the copy
                                    // under the widget.
                                    XmlNode xnRequiredSsoSite = xnInWidgetSsoSiteId.SelectSingleNode("ancestor::all_data/sso_site/storage_template_id_value_pair[id='" + sInWidgetSsoSiteId + "']/parent::*");

                                    // Clone this node and append it to the xnWidget
                                    xnRequiredSsoSite = xnRequiredSsoSite.CloneNode(true);
                                    xnWidget.SelectSingleNode("temp_widget_info").AppendChild(xnRequiredSsoSite);
                                }                                
                            }
                        }
                    }
                }
            }

            // Get a new temp file
            string sTemptInputFile;
            string sDotFilePath;
            try
            {

            // Save a file that we need for processing using a temp file
            TempFilesManager.PersistXmlToTempFile(ref xnWithStateEngine, out sTemptInputFile);

            // The input is read from the persisted temp file, not from the node. That means the
            // temp nodes added above must already exist in the document when it is saved.
            XslCompiledTransform xslct;

            // Get the dot creator file
            string sDotCreatorXsltFilePath;
            nRet = ASConfig.GetDotCreatorXsltFilePath(out sDotCreatorXsltFilePath);

            if (nRet != SpecialRetVals.nActionComplete)
            {
                Log.Write(Log.ll_low, "Failed to open the dot creator xslt");
                return SpecialRetVals.nError;
            }

            // Get the dot created file
            ASConfig.GetDotCreatedFilePath(out sDotFilePath);
            
            // EnableDocumentFunction lets the stylesheet load other files, such as the
            // simple-names file that is passed in as a parameter.
            xslct = new XslCompiledTransform();
            // We cannot using the xml document as input and put it in loaded mode because we will
            // run into assertion at the load call.
            // When a document is in loaded mode, changes are not allowed. If you can tolerate such
            // an anomoly, you can change this.
            XsltSettings xsltsUsed = new XsltSettings();
            // It seems the document function is required here?
            // If we put this inspite of the stylesheet taking the complete input, we get 
            // exceptions
            xsltsUsed.EnableDocumentFunction = true; 

            // Load it
            xslct.Load(sDotCreatorXsltFilePath, xsltsUsed, null);

            // Transform
            XsltArgumentList xsltArgList = new XsltArgumentList();

            // Font size for the state machines
            string sFile;
            ASConfig.GetSimpleNamesFile(out sFile);

            xsltArgList.AddParam("param_font_size", "", ASConfig.GetSMFontSizeForXSLT());
            xsltArgList.AddParam("simple_name_for_classes_file", "", sFile);
            xsltArgList.AddParam("param_language_direction_marker", "", ASConfig.InstalledLangIsRtl() ? "RTL" : "LTR");

            // Delete the dot file
            try
            {
                // The old dot file is deleted first because OpenOrCreate does not truncate.
                // Without this, a shorter new output would leave old bytes at the end of the file.
                // If the delete fails, it is only logged.
                File.Delete(sDotFilePath);
            }
            catch (System.Exception ex)
            {

                Log.Write(Log.ll_medium, "While deleting the dot file, Caught exception ex=" + ex.ToString());
            }          


            // Create a stream for writing to this file. Because of the infamous issue with expliclty assigning a system base
            // uri to the output filepath, we need to use a stream as the output type
            FileStream fs = new FileStream(sDotFilePath, FileMode.OpenOrCreate);

            // Transform. Here we do not use a stylesheet to create temporary states for the hyperlinks because
            // we cannot add arbitrary urls which to the sso site name...
            // So we use the transform to append xml nodes which store the temporary info as xml nodes
            xslct.Transform(sTemptInputFile, xsltArgList, fs);

            // Force close the stream
            fs.Close();
            }
            finally
            {

            // Perform cleanup on the storage_template_id_xml_pair/all_data/sso_site[ssosite else 
            // there is going to be recuring addition of nodes]/storage_template_id_xml_pair/id, state engine, widgets/widget set            
            // The best way to do this is move out the nodes to another var var (with the entire
            // parent).
            XmlNodeList xnlTempWidgetInfos = xnWithStateEngine.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/widgets/widget/temp_widget_info");
            // The temporary pinnable-state info is removed from the live data. Without this, every
            // render would add another temp_widget_info to each widget.
            foreach (XmlNode xnTempWidgetInfo in xnlTempWidgetInfos)
            {
                xnTempWidgetInfo.ParentNode.RemoveChild(xnTempWidgetInfo);
            }
            }

            // Everything done data (xml) wise. Now deal with UI. First we have to generate the visuals.
            // Actual visualisation and showing is taken care in other overridables

            // We need to create the graph image into the relevant file type
            // Call the other API to actually show it
            // Deal with failures
            try
            {
                // Check dot created file
                if (!File.Exists(sDotFilePath))
                {
                    Log.Write(Log.ll_low, "Couldn't find file " + sDotFilePath);
                    return SpecialRetVals.nError;
                }

                // Create the needed graph
                string sOutFile = "";
                EDotFileType edftTypeNeeded = EDotFileType.dft_jpg;
                GetOutputFileDetails(ref sOutFile, ref edftTypeNeeded);                

                try
                {
                    // A nonzero native return code or a managed exception, such as a
                    // missing DLL, counts as failure here.
                    int nGraphRet = genGraph(sDotFilePath, sOutFile, (int)edftTypeNeeded);
                    if (nGraphRet != 0)
                    {
                        Log.Write(Log.ll_low, "EnGraphViz failed to create a file at = " + sOutFile + ". Return code = " + nGraphRet);
                        return SpecialRetVals.nError;
                    }
                }
                catch (System.Exception ex)
                {
                    Log.Write(Log.ll_low, "EnGraphViz threw error while created a file at = " + sOutFile + ". Error = " + ex.ToString());
                    return SpecialRetVals.nError;
                }                               

                // Show
                ShowOutputFile(sOutFile, sptCurShown);
            }
            catch (System.Exception ex)
            {

                Log.Write(Log.ll_low, "Caught exception = " + ex.ToString());
                return SpecialRetVals.nError;
            }

            // Else we are successfull
            return SpecialRetVals.nActionComplete;
        }
    }
}
