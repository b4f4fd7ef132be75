/*
 * Loads a help meta file in XML, whose path comes from ASConfig, and turns its entries into
 * display text for per-form help and for help on a pane and control. Callers get one shared
 * instance through GetInstance. Its constructor resolves the path, loads the document and caches
 * the root's "context_sensitive_help" and "per_form_help" child nodes. Any failure sets m_bErr, so
 * both public lookups return 0 with empty output without querying. Each lookup builds an optional
 * id header and a title, then appends the text GetDescFromXmlNode assembles from description,
 * choices, examples, tips and tech notes, with "{n:...}" markers replaced by ExpandNames. Lookups
 * return 1 on success and 0 when nothing is found or an error occurs.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using LogUtils;

/*
 * This class provides a way for the AccessStudio app to retrieve the information in the constructed meta info file
 * Be sure to call GetInstance method when accessing this class.
 */

namespace GalmeTia {
    public class ASHelpProvider {
        /// <summary>
        /// Created on the first GetInstance call and returned by every later call.
        /// </summary>
        private static ASHelpProvider spInstance;

        private XmlDocument XmlDoc;
        private string FileName;
        /// <summary>
        /// True when the path lookup or the XML load failed; checked first by GetFormHelpItem and
        /// GetHelpStrings.
        /// </summary>
        private bool m_bErr;
        /// <summary>
        /// Null when the root has no such child; lookups then find no item and return 0.
        /// </summary>
        private XmlNode m_xnCSHelp;
        private XmlNode m_xnFormHelp;

        public ASHelpProvider() {
            m_bErr = false;
            int nRet;
            string sAsMetaFile;
            // Only a return value of 1 counts as success; any other value leaves the document
            // unloaded and marks the instance as failed.
            nRet = ASConfig.GetAsHelpMetaFilePath(out sAsMetaFile);
            if (nRet != 1) {
                Log.Write(Log.ll_low, "Failed to get the meta file path from ASConfig with nRet = " + nRet);
                m_bErr = true;
            } else {
                bool b = LoadHelpProvider(sAsMetaFile);
                if (!b) {
                    Log.Write(Log.ll_low, "Failed to load the meta file path with nRet = " + nRet + " File path was = " + sAsMetaFile);
                    m_bErr = true;
                }
            }
        }

        /// <summary>
        /// A failed load is still stored as the shared instance, so later calls do not retry and
        /// keep returning 0 from the lookups.
        /// </summary>
        public static ASHelpProvider GetInstance() {
            if (spInstance == null) {
                spInstance = new ASHelpProvider();
            }
            return spInstance;
        }

        /// <summary>
        /// An unreadable file, malformed XML or a missing root element throws inside the try and
        /// yields false. A missing section only leaves its cached node null and still returns true.
        /// </summary>
        private bool LoadHelpProvider(string filename) {
            FileName = filename;
            XmlDoc = new XmlDocument();
            try {
                XmlDoc.Load(FileName);
                m_xnCSHelp = XmlDoc.DocumentElement.SelectSingleNode("context_sensitive_help");
                m_xnFormHelp = XmlDoc.DocumentElement.SelectSingleNode("per_form_help");
            } catch (Exception e) {
                Log.Write(Log.ll_high, "Error loading the Meta Info file into a XmlDom, error = " + e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Searches the cached per_form_help section.
        /// </summary>
        public int GetFormHelpItem(string sFormId, out string sDescWithBreaks) {
            return GetFormHelpItem(m_xnFormHelp, sFormId, out sDescWithBreaks);
        }

        /// <summary>
        /// Looks up the first form_help_item child whose id attribute equals sFormId. On a hit it
        /// returns 1 with the header, title and description joined by blank lines.
        /// </summary>
        public int GetFormHelpItem(XmlNode xnFormHelp, string sFormId, out string sDescWithBreaks) {
            string sXPath = "./form_help_item[@id='" + sFormId + "']";
            // Assigned before any early return, so every 0 result leaves the caller with an empty
            // string.
            sDescWithBreaks = "";
            if (m_bErr) {
                Log.Write(Log.ll_low, "Could not find the help file");
                return 0;
            }
            // A null section gives a null item, which ends in the 0 return at the bottom.
            XmlNode xnFormHelpItem = xnFormHelp == null ? null : xnFormHelp.SelectSingleNode(sXPath);

            string sDesc;
            int nRet;
            StringBuilder sb = new StringBuilder();
            if (ASConfig.ShowPaneAndCtrlIds()) {
                sb.Append("FORM-ID: " + sFormId);
                sb.Append("\r\n\r\n");
            }

            // Empty when the item is missing or has no non-empty title. The header and title are
            // built even for a missing item, but they are dropped by the 0 return.
            string sTitle = GetPerFormTitle(xnFormHelpItem);
            if (sTitle.Length > 0) {
                sb.Append(ExpandNames(sTitle));
                sb.Append("\r\n\r\n");
            }

            // Example: id "f1" with ids shown, title "T" and description "D" give "FORM-ID:
            // f1\r\n\r\nT\r\n\r\nD".
            if (xnFormHelpItem != null) {
                nRet = GetDescFromXmlNode(xnFormHelpItem, out sDesc);
                if (nRet != 1) {
                    Log.Write(Log.ll_low, "GetDescFromXmlNode returned error");
                    return 0;
                }
                sb.Append(sDesc);
                sDescWithBreaks = sb.ToString();
                return 1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Returns the inner text of the first title child, or "" for a null node or a missing or
        /// empty title.
        /// </summary>
        private string GetPerFormTitle(XmlNode xn) {
            if (xn == null) return "";
            XmlNode xnTitle = xn.SelectSingleNode("title");
            if (xnTitle != null && xnTitle.InnerText.Length > 0) {
                return xnTitle.InnerText;
            } else {
                return "";
            }
        }

        /// <summary>
        /// Returns 1 and fills the name and text for the first matching help item. It returns 0
        /// with both outputs empty on a load error, no match or a description failure.
        /// </summary>
        public int GetHelpStrings(string pn, string ctrl, out string sName, out string sDescWithBreaks) {
            sName = "";
            sDescWithBreaks = "";
            int nRet;
            if (m_bErr) {
                Log.Write(Log.ll_low, "Could not find the help file");
                return 0;
            }

            // The two conditions are tested separately over all panes, so the pane holding the
            // matching ctrl need not be the pane whose id equals pn.
            string sXPath = "./help_items/help_item[panes/pane/@id='" + pn + "' and panes/pane" +
                                                "/ctrls/ctrl/@id='" + ctrl + "']";
            XmlNode xnNode = m_xnCSHelp == null ? null : m_xnCSHelp.SelectSingleNode(sXPath);
            string sTitle;
            string sDesc;
            if (xnNode != null) {
                XmlNode xnTmp;
                // A missing name or title element becomes "" rather than stopping the lookup.
                xnTmp = xnNode.SelectSingleNode("name");
                if (xnTmp != null) {
                    sName = xnTmp.InnerText;
                } else {
                    sName = "";
                }
                xnTmp = xnNode.SelectSingleNode("title");
                if (xnTmp != null) {
                    sTitle = xnTmp.InnerText;
                } else {
                    sTitle = "";
                }
                nRet = GetDescFromXmlNode(xnNode, out sDesc);
                if (nRet != 1) {
                    Log.Write(Log.ll_low, "GetDescFromXmlNode returned error");
                    return 0;
                }
                StringBuilder sb = new StringBuilder();
                //Only print the paneid and ctrlid if there is a name to display
                if (sName.Trim().Length > 0 && ASConfig.ShowPaneAndCtrlIds()) {
                    sb.Append("PANE-ID: " + pn + ", CTRL-ID: " + ctrl + " NAME: \r\n\r\n");
                }
                // Unlike the per-form title, this title is appended without ExpandNames.
                if (sTitle.Trim().Length > 0) sb.Append(sTitle);
                // The blank line goes only before a non-empty description. A title with no
                // description therefore ends without trailing breaks, and a description with no
                // title or header starts with "\r\n\r\n".
                if (sDesc.Length > 0) {
                    sb.Append("\r\n\r\n");
                    sb.Append(sDesc);
                }
                sDescWithBreaks = sb.ToString();
                return 1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Builds the text in a fixed order: description, then choices, examples, tips and tech
        /// notes. Each list section starts with a heading from ASResourceProvider, and each entry
        /// follows a blank line as a "• " bullet. It returns 1 even when none of these children
        /// exist, leaving sDesc empty. Any exception returns 0 with sDesc empty.
        /// </summary>
        public int GetDescFromXmlNode(XmlNode xn, out string sDesc) {
            sDesc = "";
            if (xn == null) {
                Log.Write(Log.ll_low, "Passed XmlNode is null");
                return 0;
            }
            try {
                StringBuilder sb = new StringBuilder();
                XmlNode xnText = xn.SelectSingleNode("description");
                if (xnText != null && xnText.InnerText.Length > 0) {
                    sb.Append(xnText.InnerText);
                }
                XmlNodeList xnList = xn.SelectNodes("choices/choice");
                if (xnList != null && xnList.Count > 0) {
                    // Choices are separated by three line breaks, the other sections by two.
                    // Example: description "Pick" and one choice name="A" with text "x" give
                    // "Pick\r\n\r\n\r\n" + heading + "\r\n\r\n• A - x".
                    if (sb.Length > 0) {
                        sb.Append("\r\n\r\n\r\n");
                    }
                    sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_Choices"));
                    foreach (XmlNode choice in xnList) {
                        sb.Append("\r\n\r\n");
                        sb.Append("• ");
                        // A choice without a name attribute still gets its bullet, with nothing
                        // after it.
                        if (choice.Attributes["name"] != null && choice.Attributes["name"].Value != null &&
                            choice.InnerText != null) {
                            sb.Append(choice.Attributes["name"].Value);
                            sb.Append(" - ");
                            sb.Append(choice.InnerText);
                        }
                    }
                }

                xnList = xn.SelectNodes("examples/example");
                if (xnList != null && xnList.Count > 0) {
                    if (sb.Length > 0) {
                        sb.Append("\r\n\r\n");
                    }
                    sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_Examples"));
                    foreach (XmlNode ex in xnList) {
                        sb.Append("\r\n\r\n");
                        sb.Append("• ");
                        sb.Append(ex.InnerText);
                    }
                }

                xnList = xn.SelectNodes("tips/tip");
                if (xnList != null && xnList.Count > 0) {
                    if (sb.Length > 0) {
                        sb.Append("\r\n\r\n");
                    }
                    sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_Tips"));
                    foreach (XmlNode tip in xnList) {
                        sb.Append("\r\n\r\n");
                        sb.Append("• ");
                        sb.Append(tip.InnerText);
                    }
                }

                xnList = xn.SelectNodes("tech_notes/tech_note");
                if (xnList != null && xnList.Count > 0) {
                    if (sb.Length > 0) {
                        sb.Append("\r\n\r\n");
                    }
                    sb.Append(ASResourceProvider.GetInstance().GetString("AS_RES_TechNotes"));
                    foreach (XmlNode tn in xnList) {
                        sb.Append("\r\n\r\n");
                        sb.Append("• ");
                        sb.Append(tn.InnerText);
                    }
                }

                // Markers are expanded once over the whole assembled text, including list entries.
                sDesc = ExpandNames(sb.ToString());
            } catch (Exception e) {
                Log.Write(Log.ll_low, "Caught exception = " + e.ToString());
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Replaces each "{n:X}" marker with the simple name looked up for X. Example: "Use {n:ab}
        /// now" finds start 4 and end 9, and extracts "ab" via Substring(7, 2). If the lookup
        /// returns "Alpha", the text becomes "Use Alpha now" and the search resumes at 4 + 5 = 9,
        /// so inserted text is never rescanned.
        /// </summary>
        private string ExpandNames(string sIn) {
            if (sIn == null) return "";
            try {
                int nSearchFrom = 0;
                while (true) {
                    StringBuilder sb = new StringBuilder();
                    int nNameStart = sIn.IndexOf("{n:", nSearchFrom);
                    // No further opening marker, or an opening with no closing brace after it,
                    // ends the scan with the text as it stands.
                    if (nNameStart == -1) break;
                    int nNameEnd = sIn.IndexOf("}", nNameStart);
                    if (nNameEnd == -1) break;
                    string sInternalName = sIn.Substring(nNameStart + 3, nNameEnd - nNameStart - 3);
                    string sSimpleName =
                        SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sInternalName);
                    // Moving past the brace first lets a marker with a null or empty lookup stay
                    // in the text untouched while the scan goes on.
                    nSearchFrom = nNameEnd + 1;
                    if (sSimpleName == null) continue;
                    if (sSimpleName.Length > 0) {
                        sb.Append(sIn.Substring(0, nNameStart));
                        sb.Append(sSimpleName);
                        // When the brace is the last character, there is no tail to copy.
                        if (nNameEnd < sIn.Length - 1) {
                            sb.Append(sIn.Substring(nNameEnd + 1));
                        }
                        sIn = sb.ToString();
                        nSearchFrom = nNameStart + sSimpleName.Length;
                    }
                }
            } catch (Exception e) {
                // Returns the text as far as it had been expanded before the exception.
                Log.Write(Log.ll_low, "Caught exception while ExpandingNames, string was = " + sIn);
                return sIn;
            }
            return sIn;
        }

        /// <summary>
        /// Wraps text into lines of at most 100 characters. If a window already contains "\r\n",
        /// the text is copied through that break. Otherwise the window is cut at its last space,
        /// which is dropped, or hard at 100 characters if it has none.
        /// </summary>
        string AddLineBreaksToDesc(string sDesc) {
            if (sDesc == "") return sDesc;
            //Find the next 100 characters
            int nPos = 0;
            int nLBPos = 0;
            StringBuilder sb = new StringBuilder();
            while (nPos < sDesc.Length) {
                int nLine = 100;
                string sTmp;
                // When 100 or fewer characters remain, the window shrinks to the remaining tail.
                if (100 >= (sDesc.Length - nPos)) {
                    nLine = sDesc.Length - nPos;
                }
                // Example: 150 characters with one space at index 80 and no breaks. The first
                // window emits characters 0 to 79 plus "\r\n" and moves to 81. The remaining 69
                // characters are then appended unchanged.
                nLBPos = sDesc.IndexOf("\r\n", nPos, nLine);
                if (nLBPos >= 0) {
                    //found in the line
                    sb.Append(sDesc.Substring(nPos, nLBPos + 2 - nPos));
                    nPos = nLBPos + 2;
                } else {
                    // Only a window cut below 100 characters is treated as the final tail and
                    // appended as is.
                    if (nLine == 100) {
                        int nLastWS;
                        //find last white space
                        nLastWS = sDesc.LastIndexOf(" ", nPos + nLine, nLine);
                        if (nLastWS >= 0) {
                            sTmp = sDesc.Substring(nPos, nLastWS - nPos);
                            nPos = nLastWS + 1;
                        } else {
                            //there is no white space
                            sTmp = sDesc.Substring(nPos, nLine);
                            nPos = nLine + nPos;
                        }
                        sb.Append(sTmp);
                        sb.Append("\r\n");
                    } else {
                        sb.Append(sDesc.Substring(nPos));
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
