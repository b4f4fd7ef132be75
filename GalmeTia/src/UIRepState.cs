/*
 * Builds a drawable state from an SVG-like XML node and then draws it, hit-tests it and outlines
 * it when played. The constructor reads up to two ellipses for geometry, parses the nearest
 * preceding XML comment for the state id, any widget/state pairs and the index of the label text,
 * and turns each other text element into a UIRepPinnedState added to the caller's list. A state
 * with no ellipse is left unrenderable, so Render draws nothing and returns 0. The drawing methods
 * pick brushes, fonts and pens from the current display-state object according to the mouse-over
 * and selection flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using System.Drawing.Drawing2D ;
using System.Text.RegularExpressions ;

using LogUtils ;


namespace GalmeTia
{
    class UIRepState : PlayableUIRepObject
    {
        public override NodeRepType Type
        {
            get { return NodeRepType.nrt_state; }
        }

        #region DisplayState
        private UIRepStateDisplayState m_oCurDisplayState;

        /// <summary>
        /// True when the node has a second ellipse, which is drawn as an inner ring.
        /// </summary>
        private bool m_bStartState;
        #endregion

        private int m_nHeight;  //height of the ellipse
        private int m_nWidth;   //width of the ellipse
        private int m_nHeightInside;    //height of the inner ellipse
        private int m_nWidthInside;     //width of the inner ellipse

        /// <summary>
        /// Top-left of the outer ellipse's bounding box, already shifted by the tx/ty offset.
        /// </summary>
        private System.Drawing.Point m_ptTopLeft = new System.Drawing.Point(0,  0);
        private System.Drawing.Point m_ptTopLeftInside = new System.Drawing.Point(0, 0);
        private Point[] m_arPtPoly;
        private Point[] m_arPtPolyInside;

        private Rectangle m_rctTextLocation;

        /// <summary>
        /// Set only after at least one ellipse has been read; Render checks it first.
        /// </summary>
        private bool m_bRenderable = false;

        private List<string> m_lsText = new List<string>();
        /// <summary>
        /// Anchor point of the label from the text element's x/y plus the offset, before it is
        /// centred on screen.
        /// </summary>
        private System.Drawing.Point m_ptTextTopLeft;
        private string m_sText = "";   //text inside the ellipse

        private bool m_bMouseIsOver = false;
        /// <summary>
        /// Makes DoRendering record the label rectangle only once, on the first draw.
        /// </summary>
        private bool m_bFirstRender;

        public UIRepState(XmlNode xnState, List<UIRepPinnedState> lPinnedStates, int tx, int ty, 
            DisplayState dsIn)
        {
            // Calls the virtual hook, so a subclass override runs before that subclass's own
            // constructor body.
            m_oCurDisplayState = GetDisplayObject(dsIn);

            m_bFirstRender = true;

            m_bStartState = false;
            m_ptTextTopLeft = new Point();

            m_rctTextLocation = new System.Drawing.Rectangle(0, 0, 0, 0);

            XmlNodeList lEllipses = xnState.SelectNodes("ellipse");
            // The inner ellipse is read first, but the order does not matter because each ellipse
            // writes to its own fields.
            if (lEllipses.Count > 1)
            {
                m_bStartState = true;
                GetEllipseData(tx, ty, lEllipses[1], ref m_ptTopLeftInside, ref m_nWidthInside, ref m_nHeightInside);
            }

            if (lEllipses.Count > 0)
            {
                GetEllipseData(tx, ty, lEllipses[0], ref m_ptTopLeft, ref m_nWidth, ref m_nHeight);
            }
            else
                return;

            // The [1] on this reverse axis selects the nearest preceding comment sibling, which
            // carries the state's metadata.
            XmlNode xnId = xnState.SelectSingleNode("preceding-sibling::comment()[1]");
            if (xnId != null)
            {
                string sComment = xnId.InnerText;

                // Because the match is unanchored, in " STATE
                // {STATE_ID=s1}{WIDGET_ID=w1,STATE_ID=a}" group 1 is "s1" and group 2 is the rest
                // after the first closing brace.
                Match m = Regex.Match(sComment, @"\sSTATE\s{STATE_ID=(.+?)}(.*)");
                if (m.Groups.Count > 1)
                {
                    m_sId = m.Groups[1].Value;

                    SetPlayStatus();
                }

                #region Pinned States
                List<string> lWidgetIds = new List<string>();
                List<string> lStateIds = new List<string>();
                if (m.Groups.Count > 2)
                {
                    string sRest = m.Groups[2].Value;
                    // Each pass takes one {WIDGET_ID=...,STATE_ID=...} pair and keeps what
                    // follows, so "{WIDGET_ID=w1,STATE_ID=a}{WIDGET_ID=w2,STATE_ID=b}" gives w1/a
                    // and then w2/b, and the loop stops at the first text with no further pair.
                    while (sRest.Trim().Length > 0)
                    {
                        Match m2 = Regex.Match(sRest, @"{WIDGET_ID=(.+?),STATE_ID=(.+?)}(.*)");
                        if (!m2.Success) break;

                        lWidgetIds.Add(m2.Groups[1].Value.Trim());
                        lStateIds.Add(m2.Groups[2].Value.Trim());

                        sRest = m2.Groups[3].Value;
                    }
                }
                #endregion

                #region Current State Location
                // Defaults to text element 0. The pattern allows digits only, so a failed
                // conversion, such as an overflow, is logged and the default is kept.
                string sLocation = "0";
                int nCurrentStateLocation = 0;
                Match m3 = Regex.Match(sComment, @".*{CURRENT_STATE_LOCATION=([0123456789]+)}.*");
                if (m3.Groups.Count > 1)
                {
                    sLocation = m3.Groups[1].Value;
                    try
                    {
                        nCurrentStateLocation = Convert.ToInt32(sLocation);
                    }
                    catch (System.Exception ex)
                    {
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while converting location = " + sLocation + ", to numeric. Exception = " + ex.ToString());
                    }
                }
                #endregion

                XmlNodeList lTexts = xnState.SelectNodes("text");
                int nPinnedStateIndex = 0;
                int nLocation = 0;
                // Every text element except the one at the current-location index is taken to be a
                // pinned state, matched with the parsed pairs in order. For example, with location
                // 1 and three texts, text 0 uses pair 0, text 1 becomes the label and text 2 uses
                // pair 1.
                foreach (XmlNode xnText in lTexts)
                {
                    if (xnText != null)
                    {
                        if (nLocation == nCurrentStateLocation)
                        {
                            XmlNode x = xnText.Attributes.GetNamedItem("x");
                            XmlNode y = xnText.Attributes.GetNamedItem("y");
                            if (x != null && y != null)
                            {
                                // Coordinates are parsed as doubles with the shared number format
                                // and truncated, so "12.7" becomes 12.
                                m_ptTextTopLeft.X = (int)Convert.ToDouble(x.Value.ToString(), DataUtils.GenericNumberFormatInfo); 
                                m_ptTextTopLeft.Y = (int)Convert.ToDouble(y.Value.ToString(), DataUtils.GenericNumberFormatInfo); 
                                
                                m_sText = xnText.InnerText;

                                // A leading marker character is stripped and selects the style:
                                // "|" keeps the current one, ":" switches to faded, and "^"
                                // switches to the pinnable enabled style. Text one character long
                                // is left as is.
                                if (m_sText.Length > 1 && m_sText.Substring(0,1) == "|")
                                {
                                    m_sText = m_sText.Substring(1);
                                }
                                else if (m_sText.Length > 1 && m_sText.Substring(0, 1) == ":")
                                {
                                    m_sText = m_sText.Substring(1);
                                    // These two branches call the base display classes directly
                                    // rather than the virtual hooks, so a subclass override does
                                    // not affect them.
                                    m_oCurDisplayState = UIRepStateDisplayState.GetDisplayStateObject(DisplayState.ds_faded);
                                }
                                else if (m_sText.Length > 1 && m_sText.Substring(0, 1) == "^")
                                {
                                    m_sText = m_sText.Substring(1);
                                    m_oCurDisplayState = UIRepPinnableStateDisplayState.GetDisplayStateObject(DisplayState.ds_enabled);
                                }

                                m_ptTextTopLeft.X += tx;
                                m_ptTextTopLeft.Y += ty;
                            }
                        }
                        else
                        {
                            ++nPinnedStateIndex;
                            // A text beyond the number of parsed pairs is skipped rather than
                            // indexed past the end of the lists.
                            if (lWidgetIds.Count >= nPinnedStateIndex && lStateIds.Count >= nPinnedStateIndex)
                            {
                                lPinnedStates.Add(new UIRepPinnedState(lWidgetIds[nPinnedStateIndex-1], 
                                    lStateIds[nPinnedStateIndex-1], xnText, tx, ty, dsIn));
                            }
                        }
                    }

                    ++nLocation;
                }
            }

            // Also reached when no comment precedes the node, leaving the id unset and the label
            // empty.
            m_bRenderable = true;
        }

        /// <summary>
        /// Turns centre/radius attributes into a bounding box. A missing attribute counts as 0,
        /// since rx and ry copy cx before cx is read. For example, cx=50, cy=30, rx=20, ry=10 with
        /// offset (100,200) gives top-left (130,220) and a 40x20 box.
        /// </summary>
        private void GetEllipseData(int tx, int ty, XmlNode xnE, ref System.Drawing.Point ptTopLeft, ref int nWidth, ref int nHeight)
        {
            if (xnE == null) 
            {
                Log.Write(Log.ll_low, "Passed ellipse xml node is null");
                return;
            }

            string cy = "0";
            string cx = "0";
            string rx = cx;
            string ry = cx;

            if(xnE != null)
            {
                XmlNode xnCx = xnE.Attributes.GetNamedItem("cx");
                XmlNode xnSvgCy = xnE.Attributes.GetNamedItem("cy");
                XmlNode xnSvgRx = xnE.Attributes.GetNamedItem("rx");
                XmlNode xnSvgRy = xnE.Attributes.GetNamedItem("ry");
                if(xnCx != null) cx = xnCx.Value.ToString();
                if(xnSvgCy != null) cy = xnSvgCy.Value.ToString();
                if(xnSvgRx != null) rx = xnSvgRx.Value.ToString();
                if(xnSvgRy != null) ry = xnSvgRy.Value.ToString();

                // Each value is truncated to an int on its own before the subtraction.
                int nTopLeftCx = (int)Convert.ToDouble(cx, DataUtils.GenericNumberFormatInfo);
                int nTopLeftCy = (int)Convert.ToDouble(cy, DataUtils.GenericNumberFormatInfo);
                int nTopLeftRx = (int)Convert.ToDouble(rx, DataUtils.GenericNumberFormatInfo);
                int nTopLeftRy = (int)Convert.ToDouble(ry, DataUtils.GenericNumberFormatInfo); 

                ptTopLeft.X = tx + nTopLeftCx - nTopLeftRx;
                ptTopLeft.Y = ty + nTopLeftCy - nTopLeftRy;

                nWidth = 2 * nTopLeftRx;
                nHeight = 2 * nTopLeftRy;
            }
        }

        public int Render(Graphics graph)
        {
            if (!m_bRenderable) return 0;

            #region Render
            // Mouse-over together with selection takes precedence, then mouse-over alone, then
            // selection alone, then the default style.
            if (m_bMouseIsOver && m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverAndSelectedBrush,
                    m_oCurDisplayState.MouseOverAndSelectedTextFont,
                    m_oCurDisplayState.MouseOverAndSelectedBorderPen,
                    m_oCurDisplayState.MouseOverAndSelectedTextBrush);
            }
            else if (m_bMouseIsOver)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverBrush,
                    m_oCurDisplayState.MouseOverTextFont,
                    m_oCurDisplayState.MouseOverBorderPen,
                    m_oCurDisplayState.MouseOverTextBrush);
            }
            else if (m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.SelectedBrush,
                    m_oCurDisplayState.SelectedTextFont,
                    m_oCurDisplayState.SelectedBorderPen,
                    m_oCurDisplayState.SelectedTextBrush);
            }
            else
            {
                DoRendering(graph, m_oCurDisplayState.UnselectedBrush,
                    m_oCurDisplayState.MouseNotOverTextFont,
                    m_oCurDisplayState.MouseNotOverBorderPen,
                    m_oCurDisplayState.MouseNotOverTextBrush);
            }

            // The played outline is drawn last so it sits on top of the state.
            if (Played) DoHightlight(graph);
            #endregion

            return 1;
        }

        protected virtual UIRepStateDisplayState GetDisplayObject(DisplayState dsIn)
        {
            return UIRepStateDisplayState.GetDisplayStateObject(dsIn);
        }

        protected virtual UIRepStateDisplayState GetPinnedStateDisplayObject(DisplayState dsIn)
        {
            return UIRepPinnableStateDisplayState.GetDisplayStateObject(dsIn);
        }

        public void DoRendering(Graphics graph, Brush brushState, Font arial, Pen pen, Brush brushText)
        {
            // The fill is drawn before the border so the border stays visible; the inner start
            // ellipse is outlined only.
            graph.FillEllipse(brushState, m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
            graph.DrawEllipse(pen, m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);

            if (m_bStartState)
            {
                graph.DrawEllipse(pen, m_ptTopLeftInside.X, m_ptTopLeftInside.Y, m_nWidthInside, m_nHeightInside);
            }

            Point locBased = new Point(m_ptTextTopLeft.X, m_ptTextTopLeft.Y);
            SizeF measuredText = graph.MeasureString(m_sText, arial);

            // The text is centred on the anchor's x and raised by 90% of its height. For example,
            // anchor (100,50) and measured text of 40x20 draw at (80,32).
            locBased.Y -= (int)(measuredText.Height * 0.9);
            locBased.X -= (int)(measuredText.Width / 2);

            if (m_bFirstRender)
            {
                // Captured with the font of the first draw; later style changes do not update it.
                m_rctTextLocation.X = locBased.X;
                m_rctTextLocation.Y = locBased.Y;
                m_rctTextLocation.Height = (int)measuredText.Height;
                m_rctTextLocation.Width = (int)measuredText.Width;
                m_bFirstRender = false;
            }

            DrawString(graph, m_sText, (int)measuredText.Width, arial, brushText, locBased);
        }

        public override bool CheckMouseOver(System.Drawing.Point pt, ref bool bChanged)
        {
            bChanged = false;

            // The test uses the outer ellipse's own shape, so its whole interior counts but the
            // corners of its bounding box do not.
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
            bool bOver = gp.IsVisible(pt);

            // bChanged reports only a change of hover state, not hover itself.
            if(bOver != m_bMouseIsOver) bChanged = true;
            m_bMouseIsOver = bOver;

            return bOver;
        }

        public override Rectangle GetRectangleToCenter()
        {
            // The outer ellipse's bounding box, excluding the label and the played outline.
            return new Rectangle(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
        }

        private void DoHightlight(Graphics graphics)
        {
            // The outline sits 5 pixels outside the outer ellipse on every side, so a 40x20
            // ellipse gets a 50x30 ring.
            int nHighlightOffset = 0x05;

            graphics.DrawEllipse(m_oCurDisplayState.PlayedBorderPen, 
                m_ptTopLeft.X - nHighlightOffset, 
                m_ptTopLeft.Y - nHighlightOffset, 
                m_nWidth + 2 * nHighlightOffset, 
                m_nHeight + 2 * nHighlightOffset);
        }

    }
}
