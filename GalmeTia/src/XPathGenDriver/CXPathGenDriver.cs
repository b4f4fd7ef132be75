/*
 * Generates XPath-style location strings for desktop windows, processes, web pages and HTML
 * elements, and checks whether a generated path selects the element it was made from. Each Gen
 * method turns the input element into a tree node (process, window, web page or HTML element) and
 * creates an XPathBuilder. It subscribes filter handlers that append attribute conditions as the
 * builder enters each node, then asks the builder for the path. DetermineCorrectness evaluates a
 * path with CXPathProcessorClass and records in m_EValidationResult whether the target was among
 * the matches. The Find methods reuse the same evaluator to collect and wrap matching windows or
 * MSHTML elements for highlighting.
 */
namespace XPathGenDriver
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using Win32;
    using XPathEvaluator;
    using GalmeTia;
    using mshtml;
    using UIElementFinder.HTMLElementFinder;
    using ElementFinder;
    using UIElementFinder.WindowFinder;
    using WindowElement;
    using ProcessTree;
    using WebTree;
    using ElementConversion;

    class CXPathGenDriver
    {
        /// <summary>
        /// Bit flags that choose which tree a window element is turned into and which filters are
        /// attached; the Gen methods' switch statements compare for exact values, so combined flags
        /// go to the default branch.
        /// </summary>
        public enum ESites : uint
        {
            NoSite = 0x0001,
            Exe = 0x0002,
            WebPage = 0x0004,
            /// <summary>
            /// 0x0009 is 0x0008 plus the NoSite bit 0x0001, so this value also passes
            /// IsNoSiteFlagSet and is matched by the default switch branches.
            /// </summary>
            HTMLElementWithDocumentUrl = 0x0009,
        }

        /// <summary>
        /// True only when every bit of flag is present in site; for example site Exe (0x2) with
        /// flag HTMLElementWithDocumentUrl (0x9) gives 0x2 &amp; 0x9 = 0, which is not 0x9, so
        /// false, while site 0x9 gives true.
        /// </summary>
        public static bool IsFlagSet(ESites site, ESites flag)
        {
            return ((site & flag) == flag);
        }
        /// <summary>
        /// Tests only the 0x0001 bit, so it is true for both NoSite and HTMLElementWithDocumentUrl.
        /// </summary>
        public static bool IsNoSiteFlagSet(ESites site)
        {
            return ((site & ESites.NoSite) == ESites.NoSite);
        }
        /// <summary>
        /// Outcome of the last DetermineCorrectness call: the target was not matched, was the
        /// single match, or was one of several matches.
        /// </summary>
        public enum XPathValidationResult
        {
            Invalid = 0,
            ExactlyValid = 1,
            SelectsMoreThanOne = 2,
        }

        public CXPathGenDriver()
        {
        }

        /// <summary>
        /// Only read in AddWindowElementFltrs, so it must be set before a Gen call to affect the
        /// filters that call attaches; default is off.
        /// </summary>
        public void SetWVCInclusion(bool bInclude)
        {
            m_bIncludeVisibilityCheck = bInclude;
        }

        /// <summary>
        /// Read only in AddWindowElementFltrs when filters are attached; the title filter is on by
        /// default.
        /// </summary>
        public void SetTitleInclusion(bool bInclude)
        {
            m_bIncludeTitle = bInclude;
        }

        /// <summary>
        /// Builds the path to the owning process for a window element, or to the web page for an
        /// HTML element; any other element type gives an empty string.
        /// </summary>
        public string GenXPathToApplication(CElement elem)
        {
            CWindowElement winelem = null;
            CHTMLElement  htmelem = null;
            if (elem is CWindowElement)
            {
                winelem = (CWindowElement)elem;
            }
            else if (elem is CHTMLElement)
            {
                htmelem = (CHTMLElement)elem;
            }

            CTreeNodeElement procelem = null;
            XPathBuilder builder = new XPathBuilder(1u);
      
            if (winelem != null)
            {
                // The process node becomes the start node of the path, and the exe filter adds the
                // exe name and version conditions to the process node.
                procelem = CWinElemToProcessElem.GetFrom(winelem);
                builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByExeProperties);
            }
            else if (htmelem != null)
            {
                // The HTML element's handle is the IE server window handle, from which the
                // containing web page node is obtained.
                procelem = ElementConversion.CWebElementFromIEServer.GetFrom(htmelem.GetHandle());
                builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrlProperties);
            }

            // Conversion returned nothing, or the element was neither a window nor an HTML
            // element.
            if (procelem == null)
            {
                return "";
            }

            string strXPath = builder.BuildXPath(procelem, null);
            return strXPath;
        }
        
        /// <summary>
        /// Builds the path to the top of the element's own tree: the GA_ROOT ancestor window for
        /// windows, or the document body for HTML elements; failures give an empty string.
        /// </summary>
        public string GenXPathToRootWindow(CElement elem)
        {
            CWindowElement winelem = null;
            CHTMLElement htmlelem = null;
            if (elem is CWindowElement)
            {
                winelem = (CWindowElement)elem;
            }
            else if (elem is CHTMLElement)
            {
                htmlelem = (CHTMLElement)elem;
            }
            XPathBuilder builder = new XPathBuilder(1u);
           
            CTreeNodeElement rootelem = null;
            if (winelem != null)
            {
                // GA_ROOT walks up the parent chain to the top-level window, so the path starts at
                // the window that owns the element.
                IntPtr hwndRoot = User32.GetAncestor(winelem.GetHandle(), 
                                                     User32.GAFlags.GA_ROOT);
                if (hwndRoot == IntPtr.Zero)
                {
                    return "";
                }

                rootelem = new CWinElement(hwndRoot);
                AddWindowElementFltrs(builder);
            }
            else if (htmlelem != null)
            {
                // Any COM or cast failure while reaching the document body leaves rootelem null
                // and the method returns an empty string.
                try
                {
                    IHTMLElement elem1 = (IHTMLElement)htmlelem.GetHtmlElement();
                    IHTMLDocument2 document = (IHTMLDocument2)elem1.document;
                    IHTMLElement body = document.body;
                    rootelem = new HTMLTreeElement.CHTMLElement(body);
                    // FltrByUrl only acts on a node without a parent, which here is the body used
                    // as the start node, so only that node gets the url condition.
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrl);
                }
                catch (Exception)
                {
                }
            }

            if (rootelem == null)
            {
                return "";
            }

            string strXPath = builder.BuildXPath(rootelem, null);
            return strXPath;
        }

        /// <summary>
        /// With bWithChildXPath false it delegates to GenXPathToApplication and ignores site;
        /// otherwise it builds a site-specific path and, for NoSite windows and for HTML elements,
        /// verifies it.
        /// </summary>
        public string GenXPathToRootWindow(CElement elem, ESites site, bool bWithChildXPath)
        {
            if (bWithChildXPath == false)
            {
                return GenXPathToApplication(elem);
            }
            CWindowElement winelem = null;
            CHTMLElement htmlelem = null;
            if (elem is CWindowElement)
            {
                winelem = (CWindowElement)elem;
            }
            else if (elem is CHTMLElement)
            {
                htmlelem = (CHTMLElement)elem;
            }
            CTreeNodeElement sitelem = null;
            CWindowElement rootelem = null;

            // HTML elements are converted the same way whatever site is; site only decides below
            // whether the url filter is added.
            if (htmlelem != null)
            {
                sitelem = ElementConversion.CHTMLElementConverter.GetFrom(htmlelem);
            }
            else if (winelem != null)
            {
                IntPtr hwndRoot = User32.GetAncestor(winelem.GetHandle(),
                                                     User32.GAFlags.GA_ROOT);
                if (hwndRoot == IntPtr.Zero)
                {
                    return "";
                }

                // rootelem is built only so the finished path can be checked against the top-level
                // window.
                rootelem = new CWindowElement(hwndRoot);

                // Only the exact values WebPage and Exe choose another tree; NoSite,
                // HTMLElementWithDocumentUrl and combined flags convert to a window tree node.
                switch (site) {
                default:
                    sitelem = ElementConversion.CWindowElementConverter.GetFrom(winelem);
                    break;
                case ESites.WebPage:
                    sitelem = ElementConversion.CWebElementFromIEServer.GetFrom(winelem);
                    break;
                case ESites.Exe:
                    sitelem = ElementConversion.CWinElemToProcessElem.GetFrom(winelem);
                    break;
                }
            }

            // Unlike the earlier failure paths this one returns null rather than an empty string,
            // so callers must handle both.
            if (sitelem == null)
            {
                return null;
            }

            XPathBuilder builder = new XPathBuilder(1u);
            if (htmlelem != null)
            {
                AddHtmlElementFltrs(builder);
                // Requires both bits of 0x9, so the url condition is added for
                // HTMLElementWithDocumentUrl but not for plain NoSite.
                if (IsFlagSet(site, ESites.HTMLElementWithDocumentUrl))
                {
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrl);
                }
            }
            else
            {
                // The filter set follows the same exact-value choice as the conversion above, so
                // each tree node type gets the filters that know how to read it.
                switch (site) {
                default:
                    AddWindowElementFltrs(builder);
                    break;
                case ESites.WebPage:
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrlProperties);
                    break;
                case ESites.Exe:
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByExeProperties);
                    break;
                }
            }
            string strXPath = builder.BuildXPath(sitelem, null, bWithChildXPath);
            // Windows are verified only when the NoSite bit is set, and against the top-level
            // window rather than elem; the outcome is kept only in ValidationResult and the path
            // is returned either way.
            if (IsNoSiteFlagSet(site) == true && winelem != null && rootelem != null)
            {
                if (DetermineCorrectness(strXPath, rootelem))
                {
                }
            }
            else if (htmlelem != null)
            {
                 // HTML paths are verified for every site value; the boolean is discarded and only
                 // ValidationResult records the outcome.
                 DetermineCorrectness(strXPath, htmlelem);
            }
            return strXPath;
        }

         /// <summary>
         /// Builds a path down to the element itself using the same site choices as the
         /// three-argument GenXPathToRootWindow, without the extra BuildXPath argument, and
         /// verifies a window path against the element itself rather than its root.
         /// </summary>
         public string GenXPathToElement(CElement elem, ESites site)
        {
            CWindowElement winelem = null;
            CHTMLElement htmlelem = null;
            if (elem is CWindowElement)
            {
                winelem = (CWindowElement)elem;
            }
            else if (elem is CHTMLElement)
            {
                htmlelem = (CHTMLElement)elem;
            }
            CTreeNodeElement sitelem = null;
            
            if (htmlelem != null)
            {
                sitelem = ElementConversion.CHTMLElementConverter.GetFrom(htmlelem);
            }
            else if (winelem != null)
            {
                switch (site) {
                default:
                    sitelem = ElementConversion.CWindowElementConverter.GetFrom(winelem);
                    break;
                case ESites.WebPage:
                    sitelem = ElementConversion.CWebElementFromIEServer.GetFrom(winelem);
                    break;
                case ESites.Exe:
                    sitelem = ElementConversion.CWinElemToProcessElem.GetFrom(winelem);
                    break;
                }
            }

            if (sitelem == null)
            {
                return null;
            }

            XPathBuilder builder = new XPathBuilder(1u);
            
            if (htmlelem != null)
            {
                AddHtmlElementFltrs(builder);
                if (IsFlagSet(site, ESites.HTMLElementWithDocumentUrl))
                {
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrl);
                }
            }
            else
            {
                switch  (site) {
                default:
                    AddWindowElementFltrs(builder);
                    break;
                case ESites.WebPage:
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByUrlProperties);
                    break;
                case ESites.Exe:
                    builder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByExeProperties);
                    break;
                }
            }

            string strXPath = builder.BuildXPath(sitelem, null);

            // Only the NoSite bit decides whether window paths are verified; a WebPage or Exe path
            // is returned unchecked.
            if (IsNoSiteFlagSet(site) == true && winelem != null)
            {
                if (DetermineCorrectness(strXPath, winelem))
                {
                   
                }
            }
            else if (htmlelem != null)
            {
                 DetermineCorrectness(strXPath, htmlelem);
            }
            return strXPath;
        }

        /// <summary>
        /// Holds the result of the most recent DetermineCorrectness call; a call that returns early
        /// before assigning it leaves the previous value in place.
        /// </summary>
        public XPathValidationResult ValidationResult
        {
            get { return m_EValidationResult; }
        }

        // ############################### XPATH BUILDING /STUFF ###################
        // THESE ARE THE FILTERS THAT GO WITH BUILD XPATH
        private void AddHtmlElementFltrs(XPathBuilder oBuilder)
        {
            // Handlers run in the order added; each one returns without adding anything when the
            // node lacks the interface it needs, except FltrByElemProperties, which acts on every
            // HTML node, so a node can receive several conditions.
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByFormName);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByInputProperties);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByAnchorProperties);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByImageProperties);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByButtonProperties);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByElemProperties);
        }

        private void AddWindowElementFltrs(XPathBuilder oBuilder)
        {
            // Title is added first when enabled, and visibility last when enabled; class and
            // control id are always attached.
            if (m_bIncludeTitle)
                oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByTitle);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByClass);
            oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByChildID);
            if (m_bIncludeVisibilityCheck)
                oBuilder.NodeEnteredEvent += new XPathBuilder.OnNodeEntered(FltrByWindowVisibility);
        }

        // #################### Window Filters #############################
        // Visibility of window - only for window elements
        private void FltrByWindowVisibility(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CWinElement winElement;
            try
            {
                // The cast throws for nodes that are not window nodes, and the catch turns that
                // into "skip this node".
                winElement = (CWinElement)oNode;
            }
            catch (Exception)
            {
                // only do this if this is a window element
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Always the fixed condition is_visible equal to 1, so the path only matches windows
            // that are visible when it is evaluated.
            sb.Append("@is_visible=\"1\"");
            oSender.AddFilter(sb.ToString());
        }

        // Title of the window - only when it has a title and only for the top node.
        private void FltrByTitle(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CWinElement winElement;
            try
            {
                winElement = (CWinElement)oNode;
            }
            catch (Exception)
            {
                return;
            }
            // Only the node without a parent, the top of the path, gets a title condition; child
            // windows are matched by class and id instead.
            if (winElement.GetParent() != null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("@title=\"");
            // A 256-character buffer caps the title read; a longer title is cut at the buffer
            // size, and an empty title means no condition.
            StringBuilder sWindowText = new StringBuilder(256);
            User32.GetWindowText(winElement.WindowHandle, sWindowText, (int)sWindowText.Capacity);
            if (sWindowText.ToString().Equals(""))
            {
                return;
            }
            sb.Append(sWindowText.ToString());
            sb.Append("\"");
            oSender.AddFilter(sb.ToString());
        }
        
        // ID of window - only use if this property exists for this window
        private void FltrByChildID(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CWinElement winElement;
            try
            {
                winElement = (CWinElement)oNode;
            }
            catch (Exception)
            {
                // only do this if this is a window element
                return;
            }
            // Control ids are only read for child windows; for a top-level window GWL_ID does not
            // hold a control id.
            if (User32.IsWindowChild(winElement.WindowHandle) == false)
            {
                return;
            }
            int nID = User32.GetWindowLong(winElement.WindowHandle,
                                            User32.WindowIntegerPropertyId.GWL_ID);
            // Ids of 0 and ids above 65535 are skipped; for example id 1001 adds the unquoted
            // condition ctrl_id=1001.
            if (nID == 0)
            {
                return;
            }
            if (nID > 65535)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("@ctrl_id=");
            sb.Append(nID);
            oSender.AddFilter(sb.ToString());
        }

        private void FltrByClass(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CWinElement winElement;

            try
            {
                winElement = (CWinElement)oNode;
            }
            catch (Exception)
            {
                return;
            }
            if (winElement == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("@class_name=\"");
           
            // The class name is read into a 256-character buffer; an empty result, as when the
            // call fails, adds no condition.
            StringBuilder sClassName = new StringBuilder(256);
            User32.GetClassName(winElement.WindowHandle, sClassName, (int)sClassName.Capacity);
            if (sClassName.ToString().Equals(""))
            {
                return;
            }
            sb.Append(sClassName.ToString());
            sb.Append("\"");
            oSender.AddFilter(sb.ToString());
        }

        private void FltrByFormName(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }
            if (htmlElem == null)
            {
                return;
            }

            IHTMLFormElement formElem = null;
            try
            {
                // The cast asks the COM object for IHTMLFormElement and throws for elements that
                // are not forms, which ends the handler.
                formElem = (IHTMLFormElement)htmlElem.GetHTMLElem();
            }
            catch (Exception)
            {
                return;
            }
            if (formElem == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();

            // The form name is written as it is, without escaping quotes.
            sb.Append(  "@form_name=\"");
            sb.Append(  formElem.name);
            sb.Append(  "\"");
            oSender.AddFilter(sb.ToString());
        }

        private void FltrByUrl(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }
            // Only the top node of an HTML path gets the url condition, which ties the whole path
            // to one document.
            if (htmlElem.GetParent() != null)
            {
                return;
            }
            try
            {
                IHTMLDocument2 document2 = (IHTMLDocument2)htmlElem.GetHTMLElem().document;
                // The query string is cleared so that pages which differ only in their parameters
                // still match.
                Uri urlComponents = new Uri(document2.url);
                UriBuilder urlBuilder = new UriBuilder(urlComponents);
                urlBuilder.Query = "";
                StringBuilder sb = new StringBuilder();

                sb.Append("@url#\"");

                //This should be for the escaped version. 
                String regexp = Regex.Escape(new Uri(urlBuilder.ToString()).ToString()); ;
                
                sb.Append(regexp);
                
                sb.Append("(.*)\"");
                oSender.AddFilter(sb.ToString());
            }
            catch (Exception)
            {
                return;
            }
        }

        private void FltrByImageProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }

            if (htmlElem == null)
            {
                return;
            }
            IHTMLImgElement imageElem = null;

            try
            {
                // Fails for elements that are not images, which ends the handler before any
                // condition is built.
                imageElem = (IHTMLImgElement)htmlElem.GetHTMLElem();
            }
            catch (Exception)
            {
                return;
            }
            if (imageElem == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("@tag_name=\"img\"");
            sb.Append(" and @src=\"");
            String strSrc = "";
            // A missing src, or one that is not a string, gives an empty src value rather than
            // dropping the condition.
            try
            {
                String strSrc1 = (string)htmlElem.GetHTMLElem().getAttribute("src", 0);
                strSrc = ((strSrc1 != null) ? strSrc1 : "");
            }
            catch (InvalidCastException e)
            {
                e.ToString();
            }
            sb.Append(strSrc);
            sb.Append("\"");
            oSender.AddFilter(sb.ToString());
        }

        private void FltrByButtonProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }

            if (htmlElem == null)
            {
                return;
            }
            IHTMLButtonElement buttonElem = null;

            try
            {
                // Succeeds only for button elements; the condition pairs the tag name with the
                // button's name attribute.
                buttonElem = (IHTMLButtonElement)htmlElem.GetHTMLElem();
            }
            catch (Exception)
            {
                return;
            }
            if (buttonElem == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("@tag_name=\"button\"");
            sb.Append(" and @name=\"");
            sb.Append(buttonElem.name);
            sb.Append("\"");
   
            oSender.AddFilter(sb.ToString());
        }

        private String NameValueReplaceInPath(String strInput)
        { 
            String strOut;
            strOut = m_Regx_Eq_Match.Replace(strInput, ".*");

            // The leading slash is removed because the scheme part built by ExtractAnchorUrl
            // already ends with the slash that closes the authority.
            if (strOut[0] == '/')
            { strOut = strOut.Remove(0, 1); }
            return strOut;
        }

        private void FltrByAnchorProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }

            if (htmlElem == null)
            {
                return;
            }
            IHTMLAnchorElement anchorElem = null;

            try
            {
                // Only anchor elements pass this cast; all others end the handler.
                anchorElem = (IHTMLAnchorElement)htmlElem.GetHTMLElem(); 
            }
            catch (Exception)
            {
                return;
            }
            if (anchorElem == null)
            {
                return;
            }
            StringBuilder sb                        = new StringBuilder();

            sb.Append("@tag_name=\"a\"");

            // When the href cannot be split into scheme and path, the catch blocks fall back to an
            // exact href match with the raw href.
            try
            {
                ExtractAnchorUrl(sb, anchorElem.href);
            }
            catch (System.UriFormatException uriFormatException)
            {
                sb.Append(" and @href=\"");
                sb.Append(anchorElem.href);
                uriFormatException.ToString();
            }
            catch (Exception exception)
            {
                sb.Append(" and @href=\"");
                sb.Append(anchorElem.href);
                exception.ToString();
            }

            // The closing quote is added here for both the pattern form from ExtractAnchorUrl and
            // the exact form from the catch blocks.
            sb.Append("\"");
            oSender.AddFilter(sb.ToString());
        }

        private void ExtractAnchorUrl(StringBuilder sb, String URL)
        {
            int iQueryIndex = URL.IndexOf('?');
            // get rid of stuff past the ending "?" , if it exists.
            if (iQueryIndex != -1)
            {
                URL = URL.Substring(0, iQueryIndex);
            }

            // Searches for the first slash after "//" (or from the start when there is none); that
            // slash ends the authority. In the example "//" is at 5 and the slash at 11.
            int iAuthorityEnd = URL.IndexOf("//");
            iAuthorityEnd = URL.IndexOf('/', ((iAuthorityEnd == -1) ? 0 : (iAuthorityEnd + 2)));     //// to end authority
            // Takes the text up to and including that slash; when no slash is found the next
            // Substring throws and the caller's catch uses the exact href instead.
            string strApproximateScheme = URL.Substring(0, iAuthorityEnd + 1);
            // For javascript: links the pattern starts with just the javascript: prefix, and the
            // text up to the first slash is dropped.
            if (URL.ToLower().StartsWith("javascript:"))
            {
                strApproximateScheme = "javascript:";
            }

            string strProper_Path = URL.Substring(iAuthorityEnd);              //// to end path

            sb.Append(" and @href#\"");

            // Escaping makes dots and other regex characters in the host match literally.
            sb.Append(Regex.Escape(strApproximateScheme));

            String strPath = Regex.Escape(strProper_Path);
            strPath = NameValueReplaceInPath(strPath);

            sb.Append(strPath);

            sb.Append(".*");
        }
        
        /// <summary>
        /// Input elements get their name and type, and for button, reset and submit types also
        /// their value, since such inputs often share name and type.
        /// </summary>
        private void FltrByInputProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }

            if (htmlElem == null)
            {
                return;
            }
            IHTMLInputElement inputElem = null;

            try
            {
                inputElem = (IHTMLInputElement)htmlElem.GetHTMLElem(); 
            }
            catch (Exception)
            {
                return;
            }
            if (inputElem == null)
            {
                return;
            }
            StringBuilder sb                        = new StringBuilder();
            sb.Append("@input_name=\"");
            sb.Append(inputElem.name);
            sb.Append("\"");
            sb.Append(" and @input_type=\"");
            sb.Append(inputElem.type);
            sb.Append("\"");
            // The comparison is made in lower case, so any casing of the three types adds the
            // value condition.
            string strInputType = inputElem.type.ToLower();
            if ((strInputType == "button") || 
                (strInputType == "reset") ||
                (strInputType == "submit"))
            {
                sb.Append(" and @value=\"");
                sb.Append(inputElem.value);
                sb.Append("\"");
            }
            oSender.AddFilter(sb.ToString());
        }

        /// <summary>
        /// Runs for every HTML node, not just one element type, adding id and title when they are
        /// present and joining them with "and" when both are.
        /// </summary>
        private void FltrByElemProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            HTMLTreeElement.CHTMLElement htmlElem;
            try
            {
                htmlElem = (HTMLTreeElement.CHTMLElement)oNode;
            }
            catch (Exception)
            {
                return;
            }

            if (htmlElem == null)
            {
                return;
            }
            IHTMLElement mshtmlElem = null;

            try
            {
                mshtmlElem = htmlElem.GetHTMLElem(); 
            }
            catch (Exception)
            {
                return;
            }
            StringBuilder sb                        = new StringBuilder();

            if (  ( mshtmlElem.id      != null)
               && (!mshtmlElem.id.Equals(""))
               )
            {
                sb.Append("@id=\"");
                sb.Append(mshtmlElem.id);
                sb.Append("\"");
            }

            if (  ( mshtmlElem.title      != null)
               && (!mshtmlElem.title.Equals(""))
               )
            {
                // The joiner is only needed when the id condition was already written.
                if (sb.Length > 0)
                {
                    sb.Append(" and ");
                }
                sb.Append("@elem_title=\"");
                sb.Append(mshtmlElem.title);
                sb.Append("\"");
            }

            // When neither id nor title is set, an empty string is still passed to AddFilter.
            oSender.AddFilter(sb.ToString());
        }

        /// <summary>
        /// Only web page nodes get a condition, made from the host and scheme of the page url; the
        /// path and query are not used.
        /// </summary>
        private void FltrByUrlProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CWebPage webPage;
            try
            {
                webPage = (CWebPage)oNode;
            }
            catch (Exception)
            {
                // only deal with web pages
                return;
            }
            Uri address = new Uri(webPage.GetUrl());
            StringBuilder sb    = new StringBuilder();
            sb.Append("@domain=\"");
            sb.Append(address.Host);
            sb.Append("\"");
            sb.Append(" and @protocol=\"");
            sb.Append(address.Scheme); // will only return the protocol without // etc
            sb.Append("\"");
            oSender.AddFilter(sb.ToString());
        }

        // ################### EXE SPECIFIC FILTERS ##################
        private void FltrByExeProperties(XPathBuilder oSender, CTreeNodeElement oNode)
        {
            CProcessElement processElem;
            try
            {
                processElem = (CProcessElement)oNode;
            }
            catch (Exception)
            {
                // only deal with processes
                return;
            }
            string strPath = processElem.GetPath();
            if (strPath == null)
            {
                return;
            }
            
            StringBuilder sb = new StringBuilder();
            try
            {
                // Only the file name is kept, so the same exe matches from any folder; for example
                // C:\Apps\tool.exe gives tool.exe.
                string strExeName = System.IO.Path.GetFileName(strPath);
                sb.Append("@exe_name=\"");
                sb.Append(strExeName);
                sb.Append("\"");

                // Version strings are read from the first translation unit only.
                CVersion cVersion = CVersion.GetFileVersion(strPath);
                // optional filters
                CVersion.LangAndCodePage[]
                            translationUnits = cVersion.GetTranslationUnits();
                // With no version translation table the method returns here; the finally block
                // still adds the exe_name condition.
                if (translationUnits == null)
                {
                    return;
                }
                string strVersion;
                strVersion = cVersion.GetValue(translationUnits[0], "CompanyName");
                if (strVersion != null)
                {
                    sb.Append(" and @company_name=\"");
                    sb.Append(strVersion);
                    sb.Append("\"");
                }
                strVersion = cVersion.GetValue(translationUnits[0], "FileVersion");
                if (strVersion != null)
                {
                    sb.Append(" and @file_version=\"");
                    sb.Append(strVersion);
                    sb.Append("\"");
                }
            }
            finally
            {
                oSender.AddFilter(sb.ToString());
            }
        }
        
        // #################### XPATH VERIFIER ##################################

        public bool DetermineCorrectness(string strXPath, CWindowElement e)
        {
            if (strXPath == null || e == null)
            {
                return false;
            }
            // Reset first so that any failure below leaves Invalid.
            m_EValidationResult = XPathValidationResult.Invalid;
            CXPathProcessorClass eval;
            XPathEvaluationRetCode rescode = default(XPathEvaluationRetCode);
            try
            {
                eval = new CXPathProcessorClass();

                // get all the windows that match the given xpath
                //
                Array matchedWIndowHandleArray
                    = eval.EvaluteWinXPath(strXPath, 0, ref rescode);
                if (matchedWIndowHandleArray == null)
                {
                    return false;
                }
                if (matchedWIndowHandleArray.Length == 0)
                { 
                    return false; 
                }
                // IndexOf compares by value; for example 3 matches that include the target give
                // SelectsMoreThanOne and true, while 1 match that is the target gives
                // ExactlyValid.
                int index = Array.IndexOf(matchedWIndowHandleArray, ((IntPtr)e.GetHandle()).ToInt32());
                m_EValidationResult = (index < 0 ? 
                                            XPathValidationResult.Invalid :
                                           (matchedWIndowHandleArray.Length == 1 ?
                                           XPathValidationResult.ExactlyValid :
                                           XPathValidationResult.SelectsMoreThanOne)
                                      );
                return (m_EValidationResult != XPathValidationResult.Invalid ? true : false);
            }
            catch (Exception)
            {
                return false;
            }
        }

        // find all the windows that match the given xpath
        public Array FindWindowElement(string strXPath)
        {
            CXPathProcessorClass eval;
            XPathEvaluationRetCode rescode = default(XPathEvaluationRetCode);
            try
            {
                eval = new CXPathProcessorClass();
                Array matchedWIndowHandleArray = eval.EvaluteWinXPath(strXPath, 0, ref rescode);
                if (matchedWIndowHandleArray == null)
                {
                    return null;
                }
                Array matchedWindowElementArray = Array.CreateInstance(typeof(CElement), matchedWIndowHandleArray.Length);
                int i = 0;
                // Each element of the evaluator's array is unboxed as int here, which expects the
                // same integer handles that DetermineCorrectness searches.
                foreach (int nHandle in matchedWIndowHandleArray)
                {
                    IntPtr hnd = new IntPtr(nHandle);
                    CWindowElement winElem = new CWindowElement(hnd);
                    matchedWindowElementArray.SetValue(winElem, i++);
                }
                return matchedWindowElementArray;
            }
            catch (Exception)
            {
                return null;
            }
        }
        // this has to be first passed in IHTMLDocument2 to the xpath evaluator
        // can do this or modify class to take in the third parameter.
        public bool DetermineCorrectness(string strXPath, CHTMLElement he)
        {
            try
            {
                // get the mshtml elem.
                IHTMLElement2 heele = he.GetHtmlElement();
                if (heele == null)
                {
                    return false;
                }
                // matchedHtmElementArray will contain MSHTMLElements ONLY, don't apply CHTMLElements.ConvertToHTMLElement on it 
                // since this contains IPOINTER elements, and too many ipointers has to be accessed to 
                // get the elem_position. 
                Array allMatchedHtmlElements = FindAllMSHtmlElements(strXPath, he.GetHandle());
               
                int iCount = allMatchedHtmlElements.Length;
                m_EValidationResult = XPathValidationResult.Invalid;
                for (int i = 0; i < iCount; i++)
                {
                    // Matching is by reference identity, so the target counts only when the
                    // evaluator returns the very same object as GetHtmlElement.
                    if (object.ReferenceEquals(allMatchedHtmlElements.GetValue(i), heele))
                    {
                        // The result depends on the total match count: 1 gives ExactlyValid and
                        // more gives SelectsMoreThanOne.
                        m_EValidationResult = (iCount == 1 ? XPathValidationResult.ExactlyValid : XPathValidationResult.SelectsMoreThanOne);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Given the IE server handle this will find all html elements on that IE server
        public Array FindAllMSHtmlElements(string strXPath, IntPtr hIEServerWindow)
        {
            try
            {
                // get all the documents in the ie server
                Array DocumentsIDispatch
                    = CDocumentCollector.GetDocuments(hIEServerWindow);

                if (DocumentsIDispatch == null)
                {
                    return null;
                }

                // convert it to an array of idispatch, so that it can be passed in to the
                // driver.
                int nSize = DocumentsIDispatch.Length;
                // Each document is wrapped in DispatchWrapper so it is marshalled to the evaluator
                // as an IDispatch pointer.
                Array oArrayIDisp
                    = Array.CreateInstance(typeof(DispatchWrapper), nSize);
                int n = 0;
                foreach (IHTMLDocument2 element in DocumentsIDispatch)
                {
                    oArrayIDisp.SetValue(new DispatchWrapper(element), n++);
                }
                // now find all the elements that match the given xpath
                Array matchedMSHtmlElements = FindHTMLElement(strXPath, oArrayIDisp);
                // matchedMSHtmlElements will contain MSHTML Elements only. Do not use with CHTMLGetLocation application.
                return matchedMSHtmlElements;
            }
            catch (Exception)
            {
                return null;
            }
        }
        // Given the IE server handle this will find all html elements on that IE server
        public Array FindAllHtmlElements(string strXPath, IntPtr hIEServerWindow)
        {
            Array matchedHtmElementArray;
            try
            {
                // get all the documents in the ie server
                Array DocumentsIDispatch
                    = CDocumentCollector.GetDocuments(hIEServerWindow);

                // convert it to an array of idispatch, so that it can be passed in to the
                // driver.
                int nSize = DocumentsIDispatch.Length;
                Array oArrayIDisp
                    = Array.CreateInstance(typeof(DispatchWrapper), nSize);
                int n = 0;
                foreach (IHTMLDocument2 element in DocumentsIDispatch)
                {
                    oArrayIDisp.SetValue(new DispatchWrapper(element), n++);
                }
                // now find all the elements that match the given xpath
                //
                matchedHtmElementArray = FindHTMLElement(strXPath, oArrayIDisp);

                // Working out positions costs COM calls per element, so above the limit the user
                // is told and null is returned instead of converting.
                if (matchedHtmElementArray.Length > m_nMaxAllowedHTMLElementsConversion)
                {
                    GalmeTia.OKMessageBox.Show(
                        "The number of elements found for the given XPath is " + matchedHtmElementArray.Length +
                        " which is greater than " + m_nMaxAllowedHTMLElementsConversion + ".\n"               +
                        "Cannot Convert the elements to CHTMLElements.", "Exception"
                    );
                    return null;
                }

                matchedHtmElementArray
                    = ConvertToHTMLElement(matchedHtmElementArray, hIEServerWindow);
            }
            catch (Exception)
            {
                matchedHtmElementArray = null;
            }
            return matchedHtmElementArray;
        }
        // find the elements that match the given xpath
        public Array FindHTMLElement(string strXPath, Array arrayIDisp)
        {
            // error checking
            if (arrayIDisp == null || strXPath == null)
            {
                return null;
            }

            CXPathProcessorClass eval;
            XPathEvaluationRetCode rescode = default(XPathEvaluationRetCode);
            try
            {
                eval = new CXPathProcessorClass();

                // get all the elements that match the given xpath
                //
                Array matchedWebElementArray
                    = eval.EvaluateWebXPath(strXPath, arrayIDisp, ref rescode);
                return matchedWebElementArray;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds one CHTMLElement per MSHTML element, in the same order, with the position found
        /// across frames and the given IE server handle.
        /// </summary>
        public Array ConvertToHTMLElement(Array arrayMshtmlElem, IntPtr hIEServer)
        {
            Array arrayHtmlElem
                = Array.CreateInstance(typeof(CHTMLElement), arrayMshtmlElem.Length);
            int i = 0;
            Point ptElemPos;
            CHTMLElement elem;
            foreach (IHTMLElement mshtmlElem in arrayMshtmlElem)
            {
                ptElemPos = CHTMLElementFinder.FindElementPosition_IncludingFrames(mshtmlElem);
	            elem = new CHTMLElement((IHTMLElement2) mshtmlElem, hIEServer, ptElemPos);
                arrayHtmlElem.SetValue(elem, i++);
            }
            return arrayHtmlElem;
        }
        // Highlight Elements
        public void HighLightAllElements(Array arrayElement)
        {
            if (arrayElement == null)
            {
                return;
            }
            foreach (CElement element in arrayElement)
            {
                CElementHighligter.Highlight(element);
            }
        }

        /// <summary>
        /// Upper bound on matches FindAllHtmlElements will convert, because each conversion
        /// computes an element position.
        /// </summary>
        private const int m_nMaxAllowedHTMLElementsConversion = 50;

        /// <summary>
        /// Written only by the DetermineCorrectness overloads and read through ValidationResult;
        /// Invalid until the first check.
        /// </summary>
        XPathValidationResult m_EValidationResult;
        bool m_bIncludeVisibilityCheck;
        bool m_bIncludeTitle = true;
        /// <summary>
        /// Matches one or more consecutive path segments that contain '=', such as /b=c in
        /// /a/b=c/d; NameValueReplaceInPath replaces each run with .*.
        /// </summary>
        Regex m_Regx_Eq_Match = new Regex("(/[^/]*=[^/]*)+");
    }
}
