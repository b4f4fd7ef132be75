/*
 * Builds drawable trigger arrows from an SVG-like XML fragment: a Bezier path, a polygon head, an
 * ellipse tail and text labels, all shifted by (tx, ty). The first text becomes the trigger's own
 * label. Each later text becomes an action object appended to the caller's list, paired with the
 * id at the same position in the '___'-joined item_ids. Schema errors for the trigger are looked
 * up and added to the caller's error list, and their marker is placed next to the label at draw
 * time. Render chooses a pen, font and brush set from the play, selection and hover state that
 * CheckMouseOver updates for each part. The collapsed variant stands for several triggers between
 * two states, offers expand menus and builds a comment that lists them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml;
using System.Drawing.Printing;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace GalmeTia
{
    class UIRepTrigger : PlayableUIRepObject
    {
        UIRepTriggerDisplayState m_oCurDisplayState;
        /// <summary>
        /// Bezier points in drawing order; DrawBeziers needs 1 + 3n of them.
        /// </summary>
        protected Point[] m_arPt;
        protected string m_sText;
        protected Point[] m_arPtPoly;
        protected Point m_ptTopLeft;
        protected Point m_ptTailTopLeft;
        int m_nTailWidth, m_nTailHeight;
        protected bool m_bMouseIsOverTail, m_bMouseIsOverHead, m_bMouseIsOverText;
        protected bool m_bRenderable;
        protected bool m_bFirstRender;
        protected Rectangle m_rctTextLocation;
        /// <summary>
        /// Non-null only when PopulateErrorList found schema errors; DoRendering then positions it
        /// beside the label.
        /// </summary>
        protected UIRepError m_gerError;

        public override NodeRepType Type { get { return NodeRepType.nrt_trigger; } }

        public UIRepTrigger(XmlNode xnSSOSite, Dictionary<string, XmlNode> triggers, Dictionary<string, XmlNode> actions, XmlNode xnTrigger, int tx, int ty, object oActions, object oErrors, DisplayState dsIn)
        {
            m_oCurDisplayState = UIRepTriggerDisplayState.GetDisplayStateObject(dsIn);

            m_xnSSOSite = xnSSOSite;
            m_bFirstRender = true;
            m_sId = "";
            m_bMouseIsOverTail = false;
            m_bMouseIsOverHead = false;
            m_bMouseIsOverText = false;

            m_rctTextLocation = new Rectangle(0, 0, 0, 0);

            #region Find id
            // The one-element default lets later texts look up an id by position and get an empty
            // id when item_ids is absent.
            string[] arsId = new string[] { "" };
            XmlNode xnId = xnTrigger.SelectSingleNode("a/item_ids");
            if (xnId != null)
            {
                string sId = xnId.InnerText;
                string[] arsSeparators = new string[] { "___" }; //match with the separator that was used to join them in PrepareSVGDocForRefresh
                // For example, 'T1___A1___A2' splits into [T1, A1, A2]. T1 becomes the trigger id,
                // while A1 and A2 go to the second and third text nodes, because the array is
                // indexed by text position.
                arsId = sId.Split(arsSeparators, StringSplitOptions.None);

                if (arsId.Length > 0)
                {
                    m_sId = arsId[0]; // The Id is the first id in the array
                    // Called only once an id was found, after m_sId has been assigned.
                    SetPlayStatus();
                }
            }
            #endregion

            #region Get this trigger's child
            // Null when the id has no entry in triggers; PopulateErrorList then searches the site
            // XML instead.
            XmlNode xnTriggerChild = triggers.ContainsKey(m_sId) ? triggers[m_sId] : null; //this trigger node without its child
            #endregion

            #region Get the path data
            XmlNode xnPath = xnTrigger.SelectSingleNode(".//path/@d");
            if (xnPath != null)
            {
                // Captures integer x,y pairs that follow M, m, C, c or whitespace, with one point
                // per match. For example, 'M10,20 C30,40 50,60 70,80' gives 4 points, which is the
                // 1 + 3n shape DrawBeziers expects.
                string sPattern = "[MmCc\\s]([\\-0-9]+),([\\-0-9]+)";
                string sPath = xnPath.Value.ToString();
                
                Match mm = Regex.Match(sPath, sPattern);
                if (mm == null) { return; }
                int nCount = 0;
                // The first pass only counts matches so that the array can be sized exactly, and
                // the second pass fills it.
                while (mm.Success) { nCount++; mm = mm.NextMatch(); }
                Match m = Regex.Match(sPath, sPattern);
                m_arPt = new Point[nCount];
                int nRealDataCount = 0;

                while (m.Success)
                {
                    if (m.Groups.Count < 3) { return; }
                    int x = (int)Convert.ToDouble(m.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    int y = (int)Convert.ToDouble(m.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    m_arPt[nRealDataCount].X = x + tx;
                    m_arPt[nRealDataCount].Y = y + ty;
                    nRealDataCount++;
                    m = m.NextMatch();
                }
            }
            #endregion

            #region Get the polygon data
            XmlNode xnPoly = xnTrigger.SelectSingleNode(".//polygon");
            if (xnPoly != null)
            {
                // Fills m_arPtPoly; without a polygon it stays null, and the head is neither drawn
                // nor hit-tested.
                GetPolygonData(xnPoly, tx, ty, out m_arPtPoly);
            }
            #endregion

            #region Get the ellipse data
            XmlNode xnEllipse = xnTrigger.SelectSingleNode(".//ellipse");
            if (xnEllipse != null)
            {
                string sCx, sCy, sRx, sRy;
                sRx = sRy = sCx = sCy = "0";
                if (xnEllipse.SelectSingleNode("@cx") != null) { sCx = xnEllipse.SelectSingleNode("@cx").Value.ToString(); }
                if (xnEllipse.SelectSingleNode("@cy") != null) { sCy = xnEllipse.SelectSingleNode("@cy").Value.ToString(); }
                if (xnEllipse.SelectSingleNode("@rx") != null) { sRx = xnEllipse.SelectSingleNode("@rx").Value.ToString(); }
                if (xnEllipse.SelectSingleNode("@ry") != null) { sRy = xnEllipse.SelectSingleNode("@ry").Value.ToString(); }

                int x = (int)Convert.ToDouble(sCx, DataUtils.GenericNumberFormatInfo);
                int y = (int)Convert.ToDouble(sCy, DataUtils.GenericNumberFormatInfo);
                int rx = (int)Convert.ToDouble(sRx, DataUtils.GenericNumberFormatInfo);
                int ry = (int)Convert.ToDouble(sRy, DataUtils.GenericNumberFormatInfo);

                // Uses the same centre-minus-radius conversion as for state ellipses: cx=50 and
                // rx=4 with tx=10 give X=56 and a width of 8. Without an ellipse the tail keeps
                // zero size.
                m_ptTailTopLeft = new Point();
                m_ptTailTopLeft.X = tx + x - rx;
                m_ptTailTopLeft.Y = ty + y - ry;

                m_nTailWidth = 2 * rx;
                m_nTailHeight = 2 * ry;
            }
            #endregion

            #region Get the text data

            XmlNodeList xnlTexts = xnTrigger.SelectNodes(".//text");
            bool bFirstText = true;
            int nTextNumber = 0;
            foreach (XmlNode xnText in xnlTexts)
            {
                if (xnText != null)
                {
                    Point ptTopLeft = new Point();
                    XmlNode xnX = xnText.Attributes.GetNamedItem("x");
                    XmlNode xnY = xnText.Attributes.GetNamedItem("y");
                    if (xnX != null && xnY != null)
                    {
                        ptTopLeft.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
                        ptTopLeft.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo);


                        string sText = xnText.InnerText;

                        ptTopLeft.X += tx;
                        ptTopLeft.Y += ty;
                        // Only the first text that has both coordinates becomes the trigger label,
                        // and its anchor is kept in m_ptTopLeft.
                        if (bFirstText)
                        {
                            m_sText = sText;
                            // A leading '|' is stripped. A leading ':' is stripped and switches
                            // the whole trigger to the faded style. Single-character texts are
                            // kept unchanged.
                            if (m_sText.Length > 1 && m_sText.Substring(0, 1) == "|")
                            {
                                m_sText = m_sText.Substring(1);
                            }
                            else if (m_sText.Length > 1 && m_sText.Substring(0, 1) == ":")
                            {
                                m_sText = m_sText.Substring(1);
                                m_oCurDisplayState = UIRepTriggerDisplayState.GetDisplayStateObject(DisplayState.ds_faded);
                            }

                            m_ptTopLeft.X = ptTopLeft.X;
                            m_ptTopLeft.Y = ptTopLeft.Y;
                        }
                        else
                        {
                            string sActionExecId;
                            if (nTextNumber < arsId.Length)
                            {
                                sActionExecId = arsId[nTextNumber];
                            }
                            else
                            {
                                sActionExecId = "";
                            }

                            // Action texts get the same prefix handling, but ':' fades only that
                            // action, through its own display state.
                            DisplayState dsLocal = dsIn;
                            if (sText.Length > 1 && sText.Substring(0, 1) == "|")
                            {
                                sText = sText.Substring(1);
                            }
                            else if (sText.Length > 1 && sText.Substring(0, 1) == ":")
                            {
                                sText = sText.Substring(1);
                                dsLocal = DisplayState.ds_faded;
                            }

                            // Virtual so that subclasses can change how each action is built.
                            this.CreateAction(xnSSOSite, actions, sText, sActionExecId, ptTopLeft, oActions, oErrors, dsLocal);
                        }
                        bFirstText = false;
                    }
                    // Counts every text node, with or without coordinates, so the ids from
                    // item_ids stay aligned with text positions.
                    nTextNumber++;
                }
            }
            #endregion
            m_bRenderable = true;

            #region fix __actionexec bug
            // Seeds the text hit area at the tail with a fixed 100x15 size so that hovering works
            // before anything is drawn; the first DoRendering call replaces it with the measured
            // label box.
            m_rctTextLocation.X = m_ptTailTopLeft.X;
            m_rctTextLocation.Y = m_ptTailTopLeft.Y;
            m_rctTextLocation.Width = 100;
            m_rctTextLocation.Height = 15;
            #endregion


            // Runs last; UIRepCollapsedTrigger overrides it to do nothing, and that override
            // already applies during this base construction.
            PopulateErrorList(xnSSOSite, xnTriggerChild, m_sId, oErrors);
        }
        protected virtual void CreateAction(XmlNode xnSSOSite, Dictionary<string, XmlNode> actions, string sText, string sId, Point pt, object oActions, object oErrors, DisplayState dsIn)
        {
            // The action is created in any case, but it is kept only if oActions is a
            // List<UIRepAction>.
            UIRepAction action = new UIRepAction(xnSSOSite, actions, sText, sId, pt, oErrors, dsIn);

            List<UIRepAction> alsActions = oActions as List<UIRepAction>;
            if (alsActions != null)
            {
                alsActions.Add(action);
            }
        }
        protected virtual void PopulateErrorList(XmlNode xnSSOSite, XmlNode stateEngineTrigger, string sId, object oErrors)
        {
            // Uses the state-engine trigger node when one is given, otherwise it searches the site
            // XML by id.
            XmlNode xnTrigger = stateEngineTrigger != null ? stateEngineTrigger : this.GetXmlNodeForSchemaCheck(xnSSOSite, sId);
            
            List<string> alsText = null;
            bool bError = HasSchemaErrors(xnTrigger, out alsText);
            if (bError)
            {
                // The marker starts at (0,0); DoRendering moves it beside the label on every draw.
                m_gerError = new UIRepError(new Point(0,0), alsText);
                
                List<UIRepError> alsErrors = oErrors as List<UIRepError>;
                if (alsErrors != null)
                {
                    alsErrors.Add(m_gerError);
                }
            }
        }
        public override UIRepObjectDnDData GetDndData()
        {
            UIRepTriggerDndData dnd = new UIRepTriggerDndData();
            dnd.Id = m_sId;
            // The head takes priority over the tail, and any other hover, text or path, counts as
            // dragging the body.
            if (m_bMouseIsOverHead)
            {
                dnd.DraggedPartType = TriggerPartType.Head;
            }
            else if (m_bMouseIsOverTail)
            {
                dnd.DraggedPartType = TriggerPartType.Tail;
            }
            else
            {
                dnd.DraggedPartType = TriggerPartType.Body;
            }
            return dnd;
        }

        protected virtual DashStyle GetTriggerLineDashStyle() { return DashStyle.Solid; }
                
        void DoRendering(Graphics graph, Font arial, Pen pen, Brush brushTrigger)
        {
            // Changes the DashStyle of the pen object passed in, which comes from the current
            // display-state set.
            pen.DashStyle = GetTriggerLineDashStyle();
            
            if( m_arPt != null )
            {
                graph.DrawBeziers(pen,m_arPt);
            }
            
            // draw head
            if (m_arPtPoly != null)
            {
                // The head and the tail are filled with the hover brush only while the pointer is
                // over that part, and their outline is drawn in both cases.
                if (m_bMouseIsOverHead)
                {
                    graph.FillPolygon(m_oCurDisplayState.MouseOverFillBrush, m_arPtPoly);
                    graph.DrawPolygon(pen, m_arPtPoly);
                }
                else
                {
                    graph.DrawPolygon(pen, m_arPtPoly);
                }
            }

            // draw tail (if tail found at all)
            if(m_bMouseIsOverTail)
            {
		        graph.FillEllipse(m_oCurDisplayState.MouseOverFillBrush, m_ptTailTopLeft.X,m_ptTailTopLeft.Y,m_nTailWidth,m_nTailHeight);
                graph.DrawEllipse(pen, m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
            }
            else
            {
                graph.DrawEllipse(pen, m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
            }

            // draw text, vertically adjusted so text is directly above
            SizeF sizeText = graph.MeasureString(m_sText, arial);
            Point ptText;
            ptText = new Point();
            ptText.X = m_ptTopLeft.X; ptText.Y = m_ptTopLeft.Y;
            // The label is anchored at bottom-centre using 85% of its height: anchor (120,80) with
            // a 50x20 text gives a top-left of (95,63).
            ptText.Y -= (int)((sizeText.Height) * 0.85);
            ptText.X -= (int)(sizeText.Width / 2.0);
            if (m_bFirstRender)
            {
                m_rctTextLocation.X = ptText.X;
                m_rctTextLocation.Y = ptText.Y;
                m_rctTextLocation.Height = (int)sizeText.Height;
                m_rctTextLocation.Width = (int)sizeText.Width;
                m_bFirstRender = false;
            }
            
            if (m_gerError != null)
            {
                Point ptError;
                ptError = new Point();
                ptError.Y = ptText.Y;

                // In a right-to-left UI the error marker sits 12 px left of the label; otherwise
                // it starts at the label's right edge.
                if (ASConfig.InstalledLangIsRtl())
                {
                    ptError.X = ptText.X - 12;
                }
                else
                {
                    ptError.X = ptText.X + (int)sizeText.Width;
                }
                m_gerError.SetTopLeftPoint(ptError);
            }
            
            if (this.ShowMoveLocator)
            {
                // The move locator runs from the label's left edge to its right edge, 2 px below
                // its bottom, and the label is then drawn with the not-over font.
                Point ptLocatorLeft = ptText; 
                ptLocatorLeft.Y += ((int)sizeText.Height) + 2;

                Point ptLocatorRight = ptText;
                ptLocatorRight.X = ptText.X + ((int)sizeText.Width); //BZ: 4110 
                ptLocatorRight.Y += ((int)sizeText.Height) + 2;
                arial = m_oCurDisplayState.MouseNotOverTextFont;
                this.DrawMoveLocator(graph, ptLocatorLeft, ptLocatorRight);
            }
            DrawString(graph, m_sText, (int)sizeText.Width, arial, brushTrigger, ptText);
        }

        public int Render(Graphics graph)
        {
            if(!m_bRenderable)
            {
                return 0;
            }

            // Returns 0 without drawing when the trigger is not renderable. Played state takes
            // precedence; after that the order is selected and text-hovered, then selected, then
            // text-hovered, then plain. Hovering over the head or tail alone does not change the
            // style set.
            if (this.Played)
            {
                DoRendering(graph, m_oCurDisplayState.SelectedTextFont, m_oCurDisplayState.PlayedLinePen, m_oCurDisplayState.SelectedTextBrush);
                return 1;
            }

            if (m_bMouseIsOverText && m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverAndSelectedTextFont, m_oCurDisplayState.MouseOverAndSelectedLinePen, m_oCurDisplayState.MouseOverAndSelectedTextBrush);
            }
            else if (m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.SelectedTextFont, m_oCurDisplayState.SelectedLinePen, m_oCurDisplayState.SelectedTextBrush);
            }
            else if (m_bMouseIsOverText)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverTextFont, m_oCurDisplayState.MouseOverLinePen, m_oCurDisplayState.MouseOverTextBrush);
            }
            else
            {
                DoRendering(graph, m_oCurDisplayState.MouseNotOverTextFont, m_oCurDisplayState.MouseNotOverLinePen, m_oCurDisplayState.MouseNotOverTextBrush);
            }
            return 1;
        }
        public override Rectangle GetRectangleToCenter()
        {
            return m_rctTextLocation;
        }

        /// <summary>
        /// Returns null without a site node; otherwise it returns the first trigger in the document
        /// whose first child has a trigger_id equal to sId.
        /// </summary>
        protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
        {
            if (xnSSOSite == null)
            {
                return null;
            }

            return xnSSOSite.SelectSingleNode("//trigger[./child::*[1]/trigger_id='" + sId + "']");
        }

        /// <summary>
        /// Updates the hover flags for the tail, the head (only when a polygon exists) and the text
        /// rectangle, and returns true if any of them is hovered. bChanged is only ever set to true
        /// here, so it keeps its incoming value when nothing changed.
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            #region Check tail
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
            bool bIsOverTail = path.IsVisible(pt);
            if (bIsOverTail)
            {
                m_bMouseIsOverTail = false;
            }
            if (bIsOverTail != m_bMouseIsOverTail)
            {
                bChanged = true;
            }
            m_bMouseIsOverTail = bIsOverTail;
            #endregion

            #region Check head
            GraphicsPath pathPoly = new GraphicsPath();
            if (m_arPtPoly != null)
            {
                pathPoly.AddPolygon(m_arPtPoly);
                bool bIsOverHead = pathPoly.IsVisible(pt);
                if (bIsOverHead != m_bMouseIsOverHead)
                {
                    bChanged = true;
                }
                m_bMouseIsOverHead = bIsOverHead;
            }
            #endregion


            #region Check text

            // The text hit area is the tail-based placeholder until the first draw replaces it.
            path = new GraphicsPath();
            path.AddRectangle(m_rctTextLocation);
            bool bIsOverText = path.IsVisible(pt);
            if (bIsOverText != m_bMouseIsOverText)
            {
                bChanged = true;
            }
            m_bMouseIsOverText = bIsOverText;
            #endregion
            int nIsOver = 0;
            if (m_bMouseIsOverText)
            {
                nIsOver++;
            }
            return (m_bMouseIsOverTail | m_bMouseIsOverHead | m_bMouseIsOverText );
        }
    }


    /// <summary>
    /// Stands for collapsed triggers leading from a base state to a next state, identified by
    /// item_ids of the form 'COLLAPSED::base___next'.
    /// </summary>
    class UIRepCollapsedTrigger : UIRepTrigger, ICommentProvider
    {
        string m_sBaseStateId = "";
        string m_sNextStateId = "";

        public override NodeRepType Type { get { return NodeRepType.nrt_collapsed_trigger; } }
        
        public UIRepCollapsedTrigger(XmlNode xnSSOSite, Dictionary<string, XmlNode> triggers, Dictionary<string, XmlNode> actions, XmlNode xnTrigger, int tx, int ty, object oActions, object oErrors, DisplayState dsIn)
            :base(xnSSOSite, triggers, actions,xnTrigger,  tx,  ty, oActions, oErrors, dsIn)
        {
            // With item_ids 'COLLAPSED::S1___S2', the base constructor has already set m_sId to
            // 'COLLAPSED::S1'; here it becomes 'COLLAPSED', with base id S1 and next id S2.
            m_sId = "COLLAPSED";
            #region Find ids
            string[] arsId = new string[] { "" };
            XmlNode xnId = xnTrigger.SelectSingleNode("a/item_ids");
            if (xnId != null)
            {
                string sId = xnId.InnerText;
                // Without the 11-character 'COLLAPSED::' prefix, both state ids stay empty.
                if (sId.Length < 11 || sId.Substring(0, 11) != "COLLAPSED::"){LogUtils.Log.Write(LogUtils.Log.ll_low, "Not a collapsed trigger node"); return;}
                sId = sId.Substring(11);
                string[] arsSeparators = new string[] { "___" }; //match with the separator that was used to join them in PrepareSVGDocForRefresh
                arsId = sId.Split(arsSeparators, StringSplitOptions.None);

                // With fewer than two parts both ids stay empty, and any parts after the second
                // are ignored.
                if (arsId.Length > 1)
                {
                    m_sBaseStateId = arsId[0]; 
                    m_sNextStateId = arsId[1]; 
                }
            }
            #endregion
        }
        /// <summary>
        /// Collapsed triggers never add error markers, so m_gerError stays null.
        /// </summary>
        protected override void PopulateErrorList(XmlNode xnSSOSite, XmlNode stateEngineTrigger, string sId, object oErrors)
        {
            //do nothing
        }
        public override UIRepObjectDnDData GetDndData()
        {
            // Carries the two state ids in place of a single trigger id.
            UIRepCollapsedTriggerDndData dnd = new UIRepCollapsedTriggerDndData();
            dnd.BaseId = m_sBaseStateId;
            dnd.NextId = m_sNextStateId;
            if (m_bMouseIsOverHead)
            {
                dnd.DraggedPartType = TriggerPartType.Head;
            }
            else if (m_bMouseIsOverTail)
            {
                dnd.DraggedPartType = TriggerPartType.Tail;
            }
            else
            {
                dnd.DraggedPartType = TriggerPartType.Body;
            }
            return dnd;
        } 
        public override Rectangle GetRectangleToCenter()
        {
            return m_rctTextLocation;
        }

        protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
        {
            if (xnSSOSite == null)
            {
                return null;
            }

            return xnSSOSite.SelectSingleNode("//trigger[./child::*[1]/trigger_id='" + sId + "']");
        }
        /// <summary>
        /// Shows an 'expand all' item tagged with niSSOSite and a submenu with one item for each
        /// matching collapsed trigger that resolves to a tree node; each submenu item calls that
        /// node's own expand handler. Shows no menu if the site XML, the state node or its triggers
        /// node is missing.
        /// </summary>
        public void ShowContextMenu(Control ctrl, NormalNodeInfo niSSOSite, Point pt)
        {
            if (m_xnSSOSite == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "member xml sso-site node is null"); return;
            }
            //Get the triggers that can be expanded

            ContextMenu cmn = new ContextMenu();
            MenuItem miExpand = new MenuItem(ASResourceProvider.GetInstance().GetString("AS_RES_ExpandTrigger")); //expanded
            // Selects the trigger_id of triggers under the state whose @id is the base id, where
            // the trigger's first child has next_state_id equal to the next id and contains an
            // as_info/collapsed element.
            XmlNodeList xnlTriggersFound = m_xnSSOSite.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[@id='" + m_sBaseStateId + "']/triggers/trigger/child::*[1][next_state_id='" + m_sNextStateId + "' and as_info/collapsed]/trigger_id");
            
            
            StateNodeInfo niState = niSSOSite.GetDescendentNodeWithTypeAndId("StateNodeInfo", m_sBaseStateId) as StateNodeInfo;  if (niState == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find any state with id " + m_sBaseStateId); return; }
            TriggersNodeInfo ntT = niState.GetFirstDescendentNodeOfType("TriggersNodeInfo") as TriggersNodeInfo; if (ntT == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Triggers node not found for state"); return; }
            
            foreach (XmlNode xnTriggerId in xnlTriggersFound)
            {
                BaseTriggerNodeInfo btni = ntT.GetChildNodeOfId(xnTriggerId.InnerText) as BaseTriggerNodeInfo;
                if (btni != null)
                {
                    MenuItem mi = new MenuItem(btni.SimpleName, new EventHandler(btni.ConMenuExpandHandler));
                    miExpand.MenuItems.Add(mi);
                }
            }

            MenuItem miExpandAll = new MenuItem(ASResourceProvider.GetInstance().GetString("AS_RES_ExpandAllTriggers"), new EventHandler(ConExpandAllTriggersHandler)); //fully expanded
            // The handler reads the site back from this tag; if the tag is not an SSOSiteNodeInfo,
            // the handler only logs.
            miExpandAll.Tag = niSSOSite;
            cmn.MenuItems.Add(miExpandAll);

            cmn.MenuItems.Add(new MenuItem("-"));
            cmn.MenuItems.Add(miExpand);
            cmn.Show(ctrl, pt);
        }
        public void ConExpandAllTriggersHandler(object sender, EventArgs e)
        {
            if (sender == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Sender object is null"); return; }
            MenuItem mi = sender as MenuItem; if (mi == null || mi.Tag == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Sender not a menu item or sender's tag is null"); return; }
            SSOSiteNodeInfo niSSOSite = mi.Tag as SSOSiteNodeInfo; if (niSSOSite == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Menu's tag is not an SSOSite object"); return; }
                        
            StateNodeInfo niState = niSSOSite.GetDescendentNodeWithTypeAndId("StateNodeInfo", m_sBaseStateId) as StateNodeInfo; 
            if (niState == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Couldn't find any state with id " + m_sBaseStateId); return; }
            // Expansion is delegated to the base state node, which is given the next-state id.
            niState.ExpandAllTriggersToState(m_sNextStateId);
        }
        private bool m_bCommentEvaluated = false;
        private string m_sComment = "";
        public string Comment
        {
            get
            {
                // Computed once and cached. The flag is set before the site check, so a missing
                // site gives an empty string on this call and on every later one.
                if (m_bCommentEvaluated)
                {
                    return m_sComment;
                }
                
                StringBuilder sbComment = new StringBuilder();
                
                m_bCommentEvaluated = true;
                if (m_xnSSOSite == null)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "member xml sso-site node is null"); return "";
                }
                XmlNodeList xnlTriggersFound = m_xnSSOSite.SelectNodes("storage_template_id_value_pair/value/sso_support/state_engine_sso_support/states/state[@id='" + m_sBaseStateId + "']/triggers/trigger/child::*[1][next_state_id='" + m_sNextStateId + "' and as_info/collapsed]/trigger_id");
                // Each trigger adds a line with the display name of its first child, followed by
                // one indented '    [name]' line per action child. For example, trigger T with
                // actions A and B gives 'T\n    [A]\n    [B]'.
                foreach (XmlNode xnTriggerId in xnlTriggersFound)
                {
                    string sNodeName = xnTriggerId.ParentNode.Name;
                    string sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sNodeName);
                    sbComment.Append(sSimpleName);
                    sbComment.Append("\n");
                    
                    XmlNodeList xnlInternalNeededActions = xnTriggerId.SelectNodes("parent::*/actions/action/child::*");
                    //get trigger child's actions
                    foreach (XmlNode xnAction in xnlInternalNeededActions)
                    {
                        sNodeName = xnAction.Name;
                        sSimpleName = SimpleNameForNodeProvider.GetInstance().GetSimpleNameFromInternalName(sNodeName);
                        sbComment.Append("    [");
                        sbComment.Append(sSimpleName);
                        sbComment.Append("]");
                        sbComment.Append("\n");
                    }

                }
                // Drops the final newline so that the text does not end with an empty line.
                if (sbComment.Length > 1) { sbComment.Remove(sbComment.Length - 1, 1); }
                m_sComment = sbComment.ToString();
                return m_sComment;
            }
        }
        public string Summary
        {
            get
            {
                // Always empty for this type.
                return "";
            }
        }
        //End ICommentProvider
    }

    class UIRepExpandedWidgetCollapsedTrigger : UIRepCollapsedTrigger
    {
        /// <summary>
        /// Passes every argument unchanged to the collapsed trigger constructor.
        /// </summary>
        public UIRepExpandedWidgetCollapsedTrigger(XmlNode xnSSOSite, Dictionary<string, XmlNode> triggers, Dictionary<string, XmlNode> actions, XmlNode xnTrigger, int tx, int ty, object oActions, object oErrors, DisplayState dsIn)
            : base( xnSSOSite,  triggers,  actions,  xnTrigger,  tx,  ty, oActions, oErrors, dsIn){}
    }
}
