/*
 * Builds the display objects for a laid-out XML file whose root element is dtx, turning each
 * matching group element into one UIRep object appended to a caller-supplied list.
 * CreateUIRepObjects is the only public entry: it loads the file, reads the canvas size and the
 * translate offset, adds the extra simple-support height to both, and then runs one Extract method
 * per element kind. Each Extract method selects groups by class (node, edge or cluster) and id
 * with an XPath query and picks a display state from the profile type. It hands each match to an
 * Add method that constructs one object from the site node, the group node and the offset. Trigger
 * objects also receive the trigger and action dictionaries plus shared action and error lists, and
 * the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Text.RegularExpressions;
using LogUtils;

namespace GalmeTia
{
    // Implements the factory design pattern by constructing all UIRepObjects into the supplied lists
    class UIRepObjectFactory
    {
        /// <summary>
        /// Height in pixels added to the canvas height and to the vertical offset of every element
        /// when the simple-support profile view is shown.
        /// </summary>
        private const int mc_nConvertEditFieldHeight = 60;

        /// <summary>
        /// Nothing is set up here and the class has no instance fields, so one instance can serve
        /// any number of CreateUIRepObjects calls.
        /// </summary>
        public UIRepObjectFactory()
        {
        }

        // Create all the UIRepObjectsonce
        public void CreateUIRepObjects(
                                        XmlNode xnSSOSite,
                                        Dictionary<string, XmlNode> triggers,
                                        Dictionary<string, XmlNode> actions,
                                        string sOutputFilePath,
                                        ref Point ptCanvasSizeRequired,
                                        ShownProfileType sptIn,
                                        PlayableUIObjList<UIRepState> lStates,
                                        List<UIRepExpandedWidgetState> lExpandedWidgetStates,
                                        List<UIRepPinnedState> lPinnedStates,
                                        PlayableUIObjList<UIRepTrigger> lTriggers,
                                        List<UIRepCollapsedTrigger> lCollapsedTriggers,
                                        List<UIRepAction> lActions,
                                        List<UIRepError> lErrors,
                                        List<UIRepPinnedStateToWidgetConnector> lPinnedStateConnectors,
                                        List<UIRepPinnableStateToWidgetConnector> lPinnableStateConnectors,
                                        List<UIRepPinnableState> lPinnableStates,
                                        List<UIRepWidget> lWidgets,
                                        List<UIRepExpandedWidget> lExpandedWidgets,
                                        List<UIRepExpandedWidgetTrigger> lExpandedWidgetTriggers,
                                        List<UIRepExpandedWidgetAction> lExpandedWidgetActions,
                                        List<UIRepExpandedWidgetCollapsedTrigger> lExpandedWidgetCollapsedTriggers
                                       )
        {
            // Offsets stay 0,0 when the file has no transform attribute or the translate values
            // can't be read.
            int nTranslateX = 0;
            int nTranslateY = 0;

            // Any exception raised in this block is written to the log and then dropped, so the
            // caller gets no error back. If the failure comes before the canvas size is assigned,
            // ptCanvasSizeRequired keeps the value the caller passed in.
            try
            {
                XmlDocument xdOut = new XmlDocument();
                // Load throws on a missing or malformed file rather than returning null, so such
                // failures go to the catch below and leave every list unchanged.
                xdOut.Load(sOutputFilePath);
                if (xdOut == null)
                {
                    Log.Write(Log.ll_low, "Got Null handle for xml document for file at " + sOutputFilePath);
                    return;
                }

                // The canvas size is read before any element is built; an exception in any later
                // step leaves the lists only partly filled.
                ptCanvasSizeRequired = CalcRequiredCanvasSize(xdOut);
                // The offset is read after the canvas size and before the simple-support shift, so
                // that shift is added on top of the file's own value. For example, translate(4
                // 812) in simple-support mode gives tx=4 and ty=872.
                GetTranslationCoords(xdOut, out nTranslateX, out nTranslateY);
                // Both the canvas height and the vertical offset grow by the same amount in
                // simple-support mode, which keeps the lowest element inside the canvas.
                NormalizeCanvasSizeForSimpleSupport(sptIn, ref ptCanvasSizeRequired);
                // Only the vertical offset moves; the horizontal offset keeps the value read from
                // the file.
                NormalizeCoordsForSimpleSupport(sptIn, ref nTranslateX, ref nTranslateY);

                // Expanded widgets are built first, and triggers come after all states; each kind
                // is queried separately from the layout file, so this order only fixes the order
                // in which objects are created.
                ExtractExpandedWidgets(xnSSOSite, ref lExpandedWidgets, nTranslateX, nTranslateY, ref xdOut);
                // Widgets get the simple-support display state only in simple-support mode, and
                // ds_enabled for every other profile type.
                ExtractWidgets(xnSSOSite, sptIn, ref lWidgets, nTranslateX, nTranslateY, ref xdOut);
                // Expanded-widget states and plain states both append to the same lPinnedStates
                // list. Because this call comes first, the pinned states that expanded states add
                // come before those added by plain states.
                ExtractExpandedWidgetStates(xnSSOSite, sptIn, ref lExpandedWidgetStates, ref lPinnedStates, nTranslateX, nTranslateY, ref xdOut);
                // Plain states go into a PlayableUIObjList rather than a List, unlike most other
                // kinds here.
                ExtractStates(xnSSOSite, sptIn, ref lStates, ref lPinnedStates, nTranslateX, nTranslateY, ref xdOut);
                ExtractPinnableStates(xnSSOSite, sptIn, ref lPinnableStates, nTranslateX, nTranslateY, ref xdOut);
                // Actions and errors of expanded-widget triggers go into the expanded-widget
                // action list and the shared error list, not into lActions.
                ExtractExpandedWidgetTriggers(xnSSOSite, triggers, actions, sptIn, ref lActions, ref lErrors, ref lExpandedWidgetTriggers, ref lExpandedWidgetActions, ref lExpandedWidgetCollapsedTriggers, nTranslateX, nTranslateY, ref xdOut);
                // Collapsed triggers of expanded widgets share lExpandedWidgetActions and lErrors
                // with the expanded-widget triggers built in the call just above.
                ExtractExpandedWidgetCollapsedTriggers(xnSSOSite, triggers, actions, sptIn, ref lExpandedWidgetCollapsedTriggers, ref lExpandedWidgetActions, ref lErrors, nTranslateX, nTranslateY, ref xdOut);
                // Plain triggers and the collapsed triggers built next both add to lActions and
                // lErrors, so those lists mix the two kinds in creation order.
                ExtractTriggers(xnSSOSite, triggers, actions, sptIn, ref lTriggers, ref lActions, ref lErrors, nTranslateX, nTranslateY, ref xdOut);
                ExtractCollapsedTriggers(xnSSOSite, triggers, actions, sptIn, ref lCollapsedTriggers, ref lActions, ref lErrors, nTranslateX, nTranslateY, ref xdOut);
                // Connectors are built last; each one receives only the site node, its own edge
                // group, the offset and the display state.
                ExtractPinnedStateToWidgetConnectors(xnSSOSite, sptIn, ref lPinnedStateConnectors, nTranslateX, nTranslateY, ref xdOut);
                ExtractPinnableStateToWidgetConnectors(xnSSOSite, sptIn, ref lPinnableStateConnectors, nTranslateX, nTranslateY, ref xdOut);
            }
            catch (Exception exc)
            {
                // The full exception text is logged at the low level. Lists filled before the
                // failure keep their new items.
                Log.Write(Log.ll_low, "Caught exception in ShowOutputFile = " + exc.ToString());
            }

        }
        /// <summary>
        /// Every node group whose id is WIDGET becomes a widget drawn in the simple-support or the
        /// enabled display state.
        /// </summary>
        private void ExtractWidgets(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref List<UIRepWidget> lWidgets,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            // The absolute path only matches groups that are direct children of a top-level group
            // under the dtx root; deeper nesting is not picked up.
            XmlNodeList xnl = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='node' and @id='WIDGET']");
            // SelectNodes gives an empty list when nothing matches, so a file without widget
            // groups adds nothing. An absolute XPath path is resolved from the document root,
            // whichever node it is called on. Unprefixed names do not match elements that sit in a
            // default namespace.
            foreach (XmlNode xn in xnl)
            {
                // Matches are visited in document order, so lWidgets ends up in the same order as
                // the groups in the file.
                AddWidget(xnSSOSite, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lWidgets);
            }

        }

        /// <summary>
        /// Each top-level node group whose id is PINNABLE_STATE becomes a pinnable state, appended
        /// in document order.
        /// </summary>
        private void ExtractPinnableStates(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref List<UIRepPinnableState> lPinnableStates,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            XmlNodeList xnl = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='node' and @id='PINNABLE_STATE']");
            foreach (XmlNode xn in xnl)
            {
                // The display state follows the same rule as for widgets: simple-support mode maps
                // to ds_simple_support, and any other profile type maps to ds_enabled.
                AddPinnableState(xnSSOSite, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lPinnableStates);
            }

        }

        /// <summary>
        /// Each edge group whose id is PINNABLE_STATE_TO_WIDGET_CONNECTOR becomes one connector
        /// object in lPinnableStateConnectors.
        /// </summary>
        private void ExtractPinnableStateToWidgetConnectors(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref List<UIRepPinnableStateToWidgetConnector> lPinnableStateConnectors,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            // Connectors are matched as edge groups, not node groups, so a node carrying this id
            // is not picked up.
            XmlNodeList xnl = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='PINNABLE_STATE_TO_WIDGET_CONNECTOR']");
            foreach (XmlNode xn in xnl)
            {
                AddPinnableStateConnector(xnSSOSite, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lPinnableStateConnectors);
            }

        }
        /// <summary>
        /// Each edge group whose id is PINNED_STATE_TO_WIDGET_CONNECTOR becomes one connector
        /// object, built the same way as the pinnable connectors.
        /// </summary>
        private void ExtractPinnedStateToWidgetConnectors(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref List<UIRepPinnedStateToWidgetConnector> lPinnedStateConnectors,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            XmlNodeList xnl = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='PINNED_STATE_TO_WIDGET_CONNECTOR']");
            foreach (XmlNode xn in xnl)
            {
                AddPinnedStateConnector(xnSSOSite, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lPinnedStateConnectors);
            }

        }
        /// <summary>
        /// Each edge group whose id is COLLAPSED_TRIGGER becomes a collapsed trigger. Its actions
        /// and errors go into the same lActions and lErrors lists that plain triggers use.
        /// </summary>
        private void ExtractCollapsedTriggers(
                                                    XmlNode xnSSOSite,
                                                    Dictionary<string, XmlNode> triggers,
                                                    Dictionary<string, XmlNode> actions,
                                                    ShownProfileType sptIn,
                                                    ref List<UIRepCollapsedTrigger> lCollapsedTriggers,
                                                    ref List<UIRepAction> lActions,
                                                    ref List<UIRepError> lErrors,
                                                    int tx,
                                                    int ty,
                                                    ref XmlDocument xd
                                                  )
        {
            XmlNodeList xnlCollapsedTriggers = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='COLLAPSED_TRIGGER']");
            foreach (XmlNode xn in xnlCollapsedTriggers)
            {
                // The trigger and action dictionaries are passed through unchanged. Any lookup in
                // them happens inside the UIRepCollapsedTrigger constructor.
                AddCollapsedTrigger(xnSSOSite, triggers, actions, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lCollapsedTriggers, ref lActions, ref lErrors);
            }
        }

        /// <summary>
        /// Each edge group whose id is TRIGGER becomes a UIRepTrigger in the playable list. Its
        /// actions and errors are added to lActions and lErrors.
        /// </summary>
        private void ExtractTriggers(
                                        XmlNode xnSSOSite,
                                        Dictionary<string, XmlNode> triggers,
                                        Dictionary<string, XmlNode> actions,
                                        ShownProfileType sptIn,
                                        ref PlayableUIObjList<UIRepTrigger> lTriggers,
                                        ref List<UIRepAction> lActions,
                                        ref List<UIRepError> lErrors,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            XmlNodeList xnlTriggers = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='TRIGGER']");
            foreach (XmlNode xn in xnlTriggers)
            {
                // Because lActions and lErrors are shared across calls, items from earlier
                // triggers stay in those lists while later triggers are built.
                AddTrigger(xnSSOSite, triggers, actions, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lTriggers, ref lActions, ref lErrors);
            }
        }

        /// <summary>
        /// Each edge group whose id is EXPANDED_WIDGET_COLLAPSED_TRIGGER becomes one object. Its
        /// actions go into lExpandedWidgetActions rather than lActions.
        /// </summary>
        private void ExtractExpandedWidgetCollapsedTriggers(
                                                            XmlNode xnSSOSite,
                                                            Dictionary<string, XmlNode> triggers,
                                                            Dictionary<string, XmlNode> actions,
                                                            ShownProfileType sptIn,
                                                            ref List<UIRepExpandedWidgetCollapsedTrigger> lExpandedWidgetCollapsedTriggers,
                                                            ref List<UIRepExpandedWidgetAction> lExpandedWidgetActions,
                                                            ref List<UIRepError> lErrors,
                                                            int tx,
                                                            int ty,
                                                            ref XmlDocument xd
                                                           )
        {
            XmlNodeList xnlExpandedWidgetCollapsedTriggers = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='EXPANDED_WIDGET_COLLAPSED_TRIGGER']");
            foreach (XmlNode xn in xnlExpandedWidgetCollapsedTriggers)
            {
                // The display state follows the profile type, as it does for the other trigger
                // kinds.
                AddExpandedWidgetCollapsedTrigger(xnSSOSite, triggers, actions, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lExpandedWidgetCollapsedTriggers, ref lExpandedWidgetActions, ref lErrors);
            }
        }

        /// <summary>
        /// Returns the matched trigger edges as well as adding them; the caller ignores the return
        /// value.
        /// </summary>
        private XmlNodeList ExtractExpandedWidgetTriggers(
                                                    XmlNode xnSSOSite,
                                                    Dictionary<string, XmlNode> triggers,
                                                    Dictionary<string, XmlNode> actions,
                                                    ShownProfileType sptIn,
                                                    ref List<UIRepAction> lActions,
                                                    ref List<UIRepError> lErrors,
                                                    ref List<UIRepExpandedWidgetTrigger> lExpandedWidgetTriggers,
                                                    ref List<UIRepExpandedWidgetAction> lExpandedWidgetActions,
                                                    ref List<UIRepExpandedWidgetCollapsedTrigger> lExpandedWidgetCollapsedTriggers,
                                                    int tx,
                                                    int ty,
                                                    ref XmlDocument xd
                                                  )
        {
            // Only edge groups whose id is exactly EXPANDED_WIDGET_TRIGGER match, so collapsed
            // expanded-widget triggers are not caught by this query.
            XmlNodeList xnlExpandedWidgetTriggers = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='edge' and @id='EXPANDED_WIDGET_TRIGGER']");
            foreach (XmlNode xn in xnlExpandedWidgetTriggers)
            {
                // lExpandedWidgetActions, not lActions, is the list handed on, so these triggers'
                // actions stay separate from those of plain triggers.
                AddExpandedWidgetTrigger(xnSSOSite, triggers, actions, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lExpandedWidgetTriggers, ref lExpandedWidgetActions, ref lErrors);
            }
            return xnlExpandedWidgetTriggers;
        }
        /// <summary>
        /// Each node group whose id is STATE becomes a UIRepState, and it shares the pinned-state
        /// list filled earlier by expanded-widget states.
        /// </summary>
        private void ExtractStates(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref PlayableUIObjList<UIRepState> lStates,
                                        ref List<UIRepPinnedState> lPinnedStates,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            XmlNodeList xnlStates = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='node' and @id='STATE']");
            foreach (XmlNode xn in xnlStates)
            {
                // The display state is chosen per profile type, unlike expanded-widget states,
                // which always use ds_enabled.
                AddState(xnSSOSite, xn, tx, ty, (sptIn == ShownProfileType.spt_simple_support ? DisplayState.ds_simple_support : DisplayState.ds_enabled), ref lStates, ref lPinnedStates);
            }
        }

        /// <summary>
        /// Each node group whose id is EXPANDED_STATE becomes an expanded-widget state, and any
        /// pinned states it adds go into the shared list.
        /// </summary>
        private void ExtractExpandedWidgetStates(
                                        XmlNode xnSSOSite,
                                        ShownProfileType sptIn,
                                        ref List<UIRepExpandedWidgetState> lExpandedWidgetStates,
                                        ref List<UIRepPinnedState> lPinnedStates,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            // Expanded states are always drawn enabled, whatever the profile type.
            XmlNodeList xnlStates = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='node' and @id='EXPANDED_STATE']");
            foreach (XmlNode xn in xnlStates)
            {
                AddExpandedWidgetState(xnSSOSite, xn, tx, ty, DisplayState.ds_enabled, ref lExpandedWidgetStates, ref lPinnedStates);
            }
        }

        /// <summary>
        /// Unlike the other Extract methods, this one takes no profile type, so expanded widgets
        /// are built the same way in every mode.
        /// </summary>
        private void ExtractExpandedWidgets(
                                        XmlNode xnSSOSite,
                                        ref List<UIRepExpandedWidget> lExpandedWidgets,
                                        int tx,
                                        int ty,
                                        ref XmlDocument xd
                                      )
        {
            // Every cluster group becomes an expanded widget, with no id filter, unlike the other
            // element kinds.
            XmlNodeList xnlExpandedWidgets = xd.DocumentElement.SelectNodes("/dtx/g/g[@class='cluster']");
            foreach (XmlNode xn in xnlExpandedWidgets)
            {
                // No display state is passed, so the constructor only gets the site node, the
                // cluster group and the offset.
                AddExpandedWidget(xnSSOSite, xn, tx, ty, ref lExpandedWidgets);
            }
        }

        /// <summary>
        /// Only y changes, and only in simple-support mode. For example, an offset of (4, 812)
        /// becomes (4, 872), while any other profile type leaves it unchanged.
        /// </summary>
        private void NormalizeCoordsForSimpleSupport(ShownProfileType sptIn, ref int x, ref int y)
        {
            if (sptIn == ShownProfileType.spt_simple_support)
            {
                y += mc_nConvertEditFieldHeight;
            }
        }
        /// <summary>
        /// Point is a value type, so the ref parameter is what lets the caller's size change. For
        /// example, a height of 600 becomes 660 in simple-support mode.
        /// </summary>
        private void NormalizeCanvasSizeForSimpleSupport(ShownProfileType sptIn, ref Point pt)
        {
            if (sptIn == ShownProfileType.spt_simple_support)
            {
                pt.Y += mc_nConvertEditFieldHeight;
            }
        }

        /// <summary>
        /// The Point is used as a size pair: X holds the width and Y holds the height read from the
        /// dtx root. It is (0,0) when those cannot be read.
        /// </summary>
        private Point CalcRequiredCanvasSize(XmlDocument xd)
        {
            int nWidth, nHeight;
            nWidth = nHeight = 0;
            GetMinimumSize(xd, out nWidth, out nHeight);
            Point pt = new Point(nWidth, nHeight);
            return pt;
        }
        /// <summary>
        /// Reads the width and height attributes of the dtx root; both stay 0 when the document,
        /// the root or an attribute is missing.
        /// </summary>
        private void GetMinimumSize(XmlDocument xd, out int nWidth, out int nHeight)
        {
            nWidth = 0;
            nHeight = 0;
            if (xd == null)
            {
                return;
            }
            // SelectSingleNode returns null when the root element is not named dtx, and then both
            // sizes stay 0.
            XmlNode xn = xd.DocumentElement.SelectSingleNode("/dtx");
            if (xn == null)
            {
                return;
            }
            // The string defaults mean a missing attribute parses as 0, and the other dimension is
            // still read.
            string sWidth = "0";
            string sHeight = "0";
            // GetNamedItem gives null for an absent attribute, which leaves the "0" default in
            // place.
            XmlNode xnWidth = xn.Attributes.GetNamedItem("width");
            if (xnWidth != null)
            {
                sWidth = xnWidth.Value.ToString();
                // Values longer than three characters lose their last two characters, which strips
                // a two-letter unit suffix; "1024pt" becomes "1024". Values of three characters or
                // fewer are left whole, so "2pt" fails to parse.
                if (sWidth.Length > 3)
                {
                    sWidth = sWidth.Substring(0, sWidth.Length - 2);
                }
            }
            XmlNode xnHeight = xn.Attributes.GetNamedItem("height");
            if (xnHeight != null)
            {
                // The height uses the same suffix rule as the width. A fractional value such as
                // "612.5pt" becomes "612.5", which the integer conversion below rejects.
                sHeight = xnHeight.Value.ToString();
                if (sHeight.Length > 3)
                {
                    sHeight = sHeight.Substring(0, sHeight.Length - 2);
                }
            }
            // If the width fails to parse, both values stay 0; if only the height fails, the width
            // is kept.
            try
            {
                // Convert.ToInt32 accepts only a whole number with optional sign and surrounding
                // whitespace. For example, "1024" gives 1024, while "612.5" or a leftover unit
                // letter throws a FormatException.
                nWidth = Convert.ToInt32(sWidth);
                nHeight = Convert.ToInt32(sHeight);
            }
            catch(Exception exc)
            {
                // When parsing fails, the exception is logged and the method returns normally with
                // whatever values were set.
                Log.Write(Log.ll_low, "Caught exception while casting width and height to int = " + exc.ToString());
            }
        }
        /// <summary>
        /// Pulls the two translate values from the transform attribute of the first top-level
        /// group; "rotate(0) translate(4 812)" yields x=4, y=812.
        /// </summary>
        private void GetTranslationCoords(XmlDocument xd, out int x, out int y)
        {
            // Both values start at 0 and are assigned only after every check passes, so any
            // failure leaves the offset at 0,0.
            x = 0;
            y = 0;
            // SelectSingleNode returns the transform attribute of the first top-level group that
            // has one, in document order. It returns null when no such group exists.
            XmlNode xnTranslation = xd.DocumentElement.SelectSingleNode("/dtx/g/@transform");
            if (xnTranslation != null)
            {
                // The digit groups accept only unsigned integers, so a negative or decimal
                // translate gives an empty or truncated group.
                string sPatternTranslation = @".*translate\(([0-9]*)\s([0-9]*).*";
                // For "rotate(0) translate(4 812)", the leading .* skips up to translate(, group 1
                // captures "4", a whitespace character is matched, and group 2 captures "812".
                string sInput = xnTranslation.Value.ToString();
                Match sm = Regex.Match(sInput, sPatternTranslation);
                // The match fails when the two values are separated by a comma instead of
                // whitespace, or when x is negative or decimal. In those cases no whitespace
                // follows the digits, and the offset stays 0,0.
                if (sm == null || !sm.Success)
                {
                    Log.Write(Log.ll_low, "Didn't match the translate co-ordinates, using 0,0");
                    return;
                }
                // "translate(4 -812)" still matches, but group 2 is empty because the digit group
                // can match nothing before the minus sign. This check then keeps the offset at
                // 0,0.
                if (sm.Groups.Count < 3 || sm.Groups[1].Value.Length == 0 || sm.Groups[2].Value.Length == 0)
                {
                    Log.Write(Log.ll_low, "Didn't find the two translate co-ordinates, using 0,0");
                    return;
                }
                // The groups hold only ASCII digits, so parsing with
                // DataUtils.GenericNumberFormatInfo and casting to int yields the same whole
                // number. For example, "812" gives 812.
                x = (int)Convert.ToDouble(sm.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                y = (int)Convert.ToDouble(sm.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo);
            }
        }

        /// <summary>
        /// Each cluster group is turned into one expanded widget and appended. The list keeps the
        /// document order of the cluster groups.
        /// </summary>
        private void AddExpandedWidget(
                                                XmlNode xnSSOSite,
                                                XmlNode xn,
                                                int tx,
                                                int ty,
                                                ref List<UIRepExpandedWidget> lExpandedWidgets
                                               )
        {
            UIRepExpandedWidget ui = new UIRepExpandedWidget(xnSSOSite, xn, tx, ty);
            lExpandedWidgets.Add(ui);
        }

        private void AddExpandedWidgetTrigger
                                            (
                                                XmlNode xnSSOSite,
                                                Dictionary<string, XmlNode> triggers,
                                                Dictionary<string, XmlNode> actions,
                                                XmlNode xnTrigger,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepExpandedWidgetTrigger> lExpandedWidgetTriggers,
                                                ref List<UIRepExpandedWidgetAction> lExpandedWidgetActions,
                                                ref List<UIRepError> lErrors
                                            )
        {
            // The action and error lists are handed to the constructor itself. The trigger is
            // appended only after its constructor returns, so a constructor that throws adds no
            // trigger.
            UIRepExpandedWidgetTrigger ui = new UIRepExpandedWidgetTrigger(xnSSOSite, triggers, actions, xnTrigger, tx, ty, lExpandedWidgetActions, lErrors, dsIn);
            lExpandedWidgetTriggers.Add(ui);
        }

        private void AddTrigger
                                            (
                                                XmlNode xnSSOSite,
                                                Dictionary<string, XmlNode> triggers,
                                                Dictionary<string, XmlNode> actions,
                                                XmlNode xnTrigger,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref PlayableUIObjList<UIRepTrigger> lTriggers,
                                                ref List<UIRepAction> lActions,
                                                ref List<UIRepError> lErrors
                                            )
        {
            // The constructor receives the shared lActions and lErrors lists; the trigger joins
            // the playable list only once construction succeeds.
            UIRepTrigger ui = new UIRepTrigger(xnSSOSite, triggers, actions, xnTrigger, tx, ty, lActions, lErrors, dsIn);
            lTriggers.Add(ui);
        }

        private void AddPinnedStateConnector(
                                                XmlNode xnSSOSite,
                                                XmlNode xnPinnedStateConnector,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepPinnedStateToWidgetConnector> lPinnedStateConnectors
                                            )
        {
            // The connector is built from its edge group, the offset and the display state, then
            // appended.
            UIRepPinnedStateToWidgetConnector ui = new UIRepPinnedStateToWidgetConnector(xnSSOSite, xnPinnedStateConnector,tx,ty, dsIn);
            lPinnedStateConnectors.Add(ui);
        }

        private void AddPinnableStateConnector(
                                                XmlNode xnSSOSite,
                                                XmlNode xnPinnableStateConnector,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepPinnableStateToWidgetConnector> lPinnableStateConnectors
                                            )
        {
            // The construction and append are the same as for pinned connectors, but the result
            // goes into the pinnable connector list.
            UIRepPinnableStateToWidgetConnector ui = new UIRepPinnableStateToWidgetConnector(xnSSOSite, xnPinnableStateConnector, tx, ty, dsIn);
            lPinnableStateConnectors.Add(ui);
        }

        private void AddPinnableState(
                                                XmlNode xnSSOSite,
                                                XmlNode xnPinnableState,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepPinnableState> lPinnableStates
                                            )
        {
            // The object is built from the site node, its group node and the offset, then
            // appended.
            UIRepPinnableState ui = new UIRepPinnableState(xnSSOSite, xnPinnableState, tx, ty);
            lPinnableStates.Add(ui);
        }

        private void AddWidget(
                                                XmlNode xnSSOSite,
                                                XmlNode xnWidget,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepWidget> lWidgets
                                        )
        {
            // The widget is constructed with the chosen display state and appended in the order
            // its group was found.
            UIRepWidget ui = new UIRepWidget(xnSSOSite, xnWidget, tx, ty, dsIn);
            lWidgets.Add(ui);
        }

        private void AddCollapsedTrigger(
                                                XmlNode xnSSOSite,
                                                Dictionary<string, XmlNode> triggers,
                                                Dictionary<string, XmlNode> actions,
                                                XmlNode xnTrigger,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepCollapsedTrigger> lCollapsedTriggers,
                                                ref List<UIRepAction> lActions,
                                                ref List<UIRepError> lErrors
                                        )
        {
            // The collapsed trigger's constructor gets the same shared action and error lists as
            // plain triggers.
            UIRepCollapsedTrigger ui = new UIRepCollapsedTrigger(xnSSOSite, triggers, actions, xnTrigger, tx, ty, lActions, lErrors, dsIn);
            lCollapsedTriggers.Add(ui);
        }

        private void AddExpandedWidgetCollapsedTrigger(
                                                XmlNode xnSSOSite,
                                                Dictionary<string, XmlNode> triggers,
                                                Dictionary<string, XmlNode> actions,
                                                XmlNode xnTrigger,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepExpandedWidgetCollapsedTrigger> lExpandedWidgetCollapsedTriggers,
                                                ref List<UIRepExpandedWidgetAction> lExpandedWidgetActions,
                                                ref List<UIRepError> lErrors
                                        )
        {
            // The constructor gets lExpandedWidgetActions and the shared error list, the same pair
            // that expanded-widget triggers use.
            UIRepExpandedWidgetCollapsedTrigger ui = new UIRepExpandedWidgetCollapsedTrigger(xnSSOSite, triggers, actions, xnTrigger, tx, ty, lExpandedWidgetActions, lErrors, dsIn);
            lExpandedWidgetCollapsedTriggers.Add(ui);
        }
        private void AddExpandedWidgetState(
                                                XmlNode xnSSOSite,
                                                XmlNode xnState,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref List<UIRepExpandedWidgetState> lExpandedWidgetStates,
                                                ref List<UIRepPinnedState> lPinnedStates
                                        )
        {
            // The shared pinned-state list is passed into the constructor, so this list can grow
            // while expanded-widget states are being built.
            UIRepExpandedWidgetState ui = new UIRepExpandedWidgetState(xnState, lPinnedStates, tx, ty, dsIn);
            lExpandedWidgetStates.Add(ui);
        }

        private void AddState(
                                                XmlNode xnSSOSite,
                                                XmlNode xnState,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn,
                                                ref PlayableUIObjList<UIRepState> lStates,
                                                ref List<UIRepPinnedState> lPinnedStates
                                        )
        {
            // Plain states add their pinned states to the caller's shared list.
            UIRepState ui = new UIRepState(xnState, lPinnedStates, tx, ty, dsIn);
            // The state is added to the playable list only after its constructor returns.
            lStates.Add(ui);
        }
    }
}
