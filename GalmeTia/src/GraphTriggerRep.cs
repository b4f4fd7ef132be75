/*
 * Builds a drawable trigger arrow from an SVG-like XML fragment, with every coordinate shifted by
 * the tx, ty offset. The constructor turns the path d attribute into Bezier points, the polygon
 * into the head outline, the ellipse into the tail bounds, and the text elements into the trigger
 * label plus one GraphActionRep per later text, appended to the caller's list with an id taken by
 * position from the "___"-separated item_ids. It then calls the overridable PopulateErrorList to
 * add a schema error marker to the shared error list. Render picks pen, font and brush from the
 * hover and selection flags and, on its first call, fixes the label rectangle. CheckMouseOver
 * hit-tests against that rectangle and the tail and head shapes, and sets the flags that Render
 * and GetDndData read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms ;
using System.Drawing ;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace GalmeTia
{
    class GraphTriggerRep : GraphObjectRep
    {
        public override NodeRepType Type { get { return NodeRepType.nrt_trigger; } }

        /// <summary>
        /// Holds the pens, fonts and brushes for the current display state, and is switched to the
        /// faded set when the label text starts with ":".
        /// </summary>
        private UIRepTriggerDisplayState m_oCurDisplayState ;

        protected Point[] m_arPt = null;  // the beziers
        protected string m_sText ;

        /// <summary>
        /// Head polygon points, already offset, and left null when the fragment has no polygon.
        /// </summary>
        protected Point[] m_arPtPoly = null;

        /// <summary>
        /// Label anchor from the first text element; Render centres the label horizontally on it.
        /// </summary>
        protected Point m_ptTopLeft;

        /// <summary>
        /// Top-left corner of the tail ellipse's bounding box; it stays (0,0) when the fragment has
        /// no ellipse.
        /// </summary>
        protected Point m_ptTailTopLeft;
        private int m_nTailWidth;
        private int m_nTailHeight;

        protected bool m_bMouseIsOverTail = false;
        protected bool m_bMouseIsOverHead = false;
        protected bool m_bMouseIsOverText = false;

        /// <summary>
        /// Set only at the end of the constructor, so an early return during path parsing leaves
        /// the arrow undrawn by Render.
        /// </summary>
        protected bool m_bRenderable = false;
        protected bool m_bFirstRender = true;

        /// <summary>
        /// Hit rectangle for the label, set to 100x15 at the tail corner by the constructor and
        /// replaced by the measured label size on the first render.
        /// </summary>
        protected System.Drawing.Rectangle m_rctTextLocation = new System.Drawing.Rectangle(0, 0, 0, 0);

        private GraphErrorRep m_gerError = null;

        public GraphTriggerRep( XmlNode xnSSOSite, XmlNode xnTrigger, int tx, int ty, List<GraphActionRep> lActions, List<GraphErrorRep> lErrors, DisplayState dsIn )
        {
            m_oCurDisplayState = UIRepTriggerDisplayState.GetDisplayStateObject(dsIn) ;

            m_xnSSOSite = xnSSOSite;

            m_sId = "";

            string[] arIds = new string[] { "" };
            XmlNode xnIds = xnTrigger.SelectSingleNode("a/item_ids");
            if (xnIds != null)
            {
                string sIdsPath = xnIds.InnerText;
                // For example "T1___A1___A2" gives ["T1", "A1", "A2"]: index 0 is the trigger id,
                // and later entries are matched to text elements by position.
                arIds = sIdsPath.Split(new string[] { "___" }, StringSplitOptions.None);
                if (arIds.Length > 0)
                {
                    m_sId = arIds[0];
                }
            }

            // parse the path to curve the dotted line
            XmlNode xnPath = xnTrigger.SelectSingleNode( ".//path/@d" );

            #region Parse the path to draw curved dotted line between head and tail
            if ( xnPath != null )
            {
                // Captures comma-separated pairs of digits and minus signs that follow M, m, C, c
                // or whitespace, so relative and absolute commands are handled alike.
                string pattern = "[MmCc\\s]([\\-0-9]+),([\\-0-9]+)" ;

                string sPath = xnPath.Value.ToString() ;
                Match m = Regex.Match( sPath, pattern ) ;
                if ( m == null )
                {
                    return ;
                }

                // The first pass only counts matches so that the array can be sized, and the
                // second pass from a fresh match fills it.
                int nMatchCount = 0 ;
                while ( m.Success )
                {
                    nMatchCount++ ;
                    m = m.NextMatch() ;
                }

                m = Regex.Match( sPath, pattern ) ;

                m_arPt = new Point[nMatchCount] ;

                int nPoint = 0 ;

                while ( m.Success )
                {
                    if ( m.Groups.Count < 3 )
                    {
                        return ;
                    }

                    int nX = (int) ( Convert.ToDouble( m.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo ) ) ;
                    int nY = (int) ( Convert.ToDouble( m.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo ) ) ;

                    // For example "M10,20" with tx 100 and ty 5 stores the point (110, 25).
                    m_arPt[nPoint].X = nX + tx ;
                    m_arPt[nPoint].Y = nY + ty ;

                    nPoint++ ;

                    m = m.NextMatch() ;
                }
            }
            #endregion Parse the path

            #region Parse out the action head
            XmlNode xnPoly = xnTrigger.SelectSingleNode(".//polygon");
            if (xnPoly != null)
            {
                // Converts the polygon with the same offset into the head outline used for drawing
                // and hit testing.
                GetPolygonData(xnPoly, tx, ty, out m_arPtPoly);
            }
            #endregion Parse out the action head

            #region Parse out the trigger tail
            XmlNode xnEl = xnTrigger.SelectSingleNode(".//ellipse");
            if (xnEl != null)
            {
                string sCX = "0";
                string sCY = "0";
                string sRX = "0";
                string sRY = "0";

                if (xnEl.SelectSingleNode("@cx") != null)
                {
                    sCX = xnEl.SelectSingleNode("@cx").Value.ToString();
                }
                if (xnEl.SelectSingleNode("@cy") != null)
                {
                    sCY = xnEl.SelectSingleNode("@cy").Value.ToString();
                }
                if (xnEl.SelectSingleNode("@rx") != null)
                {
                    sRX = xnEl.SelectSingleNode("@rx").Value.ToString();
                }
                if (xnEl.SelectSingleNode("@ry") != null)
                {
                    sRY = xnEl.SelectSingleNode("@ry").Value.ToString();
                }

                // Attributes that are absent were left as "0", so a missing radius gives a
                // zero-sized tail.
                int nCX = (int)(Convert.ToDouble(sCX, DataUtils.GenericNumberFormatInfo));
                int nCY = (int)(Convert.ToDouble(sCY, DataUtils.GenericNumberFormatInfo));
                int nRX = (int)(Convert.ToDouble(sRX, DataUtils.GenericNumberFormatInfo));
                int nRY = (int)(Convert.ToDouble(sRY, DataUtils.GenericNumberFormatInfo));

                m_ptTailTopLeft = new Point();
                // The centre minus the radius gives the bounding box corner: cx 50, rx 6 and tx
                // 100 give X 144 and width 12.
                m_ptTailTopLeft.X = tx + nCX - nRX;
                m_ptTailTopLeft.Y = ty + nCY - nRY;

                m_nTailWidth = 2 * nRX;
                m_nTailHeight = 2 * nRY;
            }
            #endregion Parse the tail

            #region Parse text nodes (name is at head, stuff is at tail)
            XmlNodeList xnlTexts = xnTrigger.SelectNodes(".//text");
            bool bFirst = true;
            int nSideCounter = 0;

            // The counter advances for every non-null text, including texts without coordinates,
            // so the index into arIds follows each text's position in the list.
            foreach (XmlNode xn in xnlTexts)
            {
                if (xn != null)
                {
                    Point pt = new Point();

                    XmlNode xnX = xn.SelectSingleNode("@x");
                    XmlNode xnY = xn.SelectSingleNode("@y");

                    if (xnX != null && xnY != null)
                    {
                        pt.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
                        pt.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo);

                        string sText = xn.InnerText;

                        pt.X += (int)tx;
                        pt.Y += (int)ty;

                        if (bFirst)
                        {
                            m_sText = sText;

                            // A leading "|" is only stripped, while a leading ":" is stripped and
                            // switches the label to the faded display state; a one-character text
                            // is kept as it is.
                            if (m_sText.Length > 1 && m_sText.Substring(0, 1) == @"|")
                            {
                                m_sText = m_sText.Substring(1);
                            }
                            else if ( m_sText.Length > 1 && m_sText.Substring( 0, 1 ) == ":" )
                            {
                                m_sText = m_sText.Substring( 1 ) ;
                                m_oCurDisplayState = UIRepTriggerDisplayState.GetDisplayStateObject( DisplayState.ds_faded ) ;
                            }

                            m_ptTopLeft.X = pt.X;
                            m_ptTopLeft.Y = pt.Y;
                        }
                        else
                        {
                            string sNodeId = "";
                            // Texts beyond the number of ids get an empty node id.
                            if (nSideCounter < arIds.Length)
                            {
                                sNodeId = arIds[nSideCounter];
                            }
                            else
                            {
                                sNodeId = "";
                            }

                            DisplayState dsState = dsIn ;

                            if ( sText.Length > 1 && sText.Substring(0, 1) == @"|" )
                            {
                                sText = sText.Substring(1);
                            }
                            else if ( sText.Length > 1 && sText.Substring(0, 1) == ":" )
                            {
                                sText = sText.Substring(1);
                                // Only this action is faded; the trigger's own display state is
                                // left as it was.
                                dsState = DisplayState.ds_faded;
                            }

                            GraphActionRep action = new GraphActionRep(xnSSOSite, sText, sNodeId, pt, lErrors, dsState);
                            lActions.Add(action);
                        }

                        bFirst = false;
                    }

                    nSideCounter++;
                }
            }
            #endregion Parse out the nodes

            m_bRenderable = true;

            // A provisional hit rectangle used until the first Render measures the label.
            m_rctTextLocation.X = m_ptTailTopLeft.X;
            m_rctTextLocation.Y = m_ptTailTopLeft.Y;
            m_rctTextLocation.Width = 100;
            m_rctTextLocation.Height = 15;

            PopulateErrorList(xnSSOSite, m_sId, lErrors);
        }

        /// <summary>
        /// Called from the constructor: when the trigger element matching the id has schema errors,
        /// a marker is created at (0,0), added to the shared list and kept so that Render can move
        /// it beside the label.
        /// </summary>
        protected virtual void PopulateErrorList(XmlNode xnSSOSite, string sId, List<GraphErrorRep> lErrors)
        {
            XmlNode xnNode = GetXmlNodeForSchemaCheck(xnSSOSite, sId);

            List<string> lErrorDescriptions = null;
            bool hasSchemaErrors = HasSchemaErrors(xnNode, out lErrorDescriptions);

            if (hasSchemaErrors)
            {
                m_gerError = new GraphErrorRep(new Point(0, 0), lErrorDescriptions);
                lErrors.Add(m_gerError);
            }
        }

        public override GraphObjectDndData GetDndData()
        {
            GraphTriggerDndData d = new GraphTriggerDndData();

            d.Id = m_sId;

            if (m_bMouseIsOverHead)
            {
                d.DraggedPartType = TriggerPartType.Head;
            }
            else if (m_bMouseIsOverTail)
            {
                d.DraggedPartType = TriggerPartType.Tail;
            }
            else
            {
                d.DraggedPartType = TriggerPartType.Body;
            }

            return d;
        }

        /// <summary>
        /// Returns 1 whether or not anything was drawn.
        /// </summary>
        public int Render(Graphics graph)
        {
            if (m_bRenderable)
            {
                Pen pen = null;
                Font font = null;
                Brush brush;

                // The combined hover-and-selected style takes precedence, then selected, then
                // hover, then the plain style.
                if (m_bMouseIsOverText && m_bSelected)
                {
                    font = m_oCurDisplayState.MouseOverAndSelectedTextFont ;
                    pen = m_oCurDisplayState.MouseOverAndSelectedLinePen ;
                    brush = m_oCurDisplayState.MouseOverAndSelectedTextBrush ;
                }
                else if (m_bSelected)
                {
                    font = m_oCurDisplayState.SelectedTextFont;
                    pen = m_oCurDisplayState.SelectedLinePen;
                    brush = m_oCurDisplayState.SelectedTextBrush;
                }
                else if (m_bMouseIsOverText)
                {
                    font = m_oCurDisplayState.MouseOverTextFont ;
                    pen = m_oCurDisplayState.MouseOverLinePen ;
                    brush = m_oCurDisplayState.MouseOverTextBrush ;
                }
                else
                {
                    font = m_oCurDisplayState.MouseNotOverTextFont;
                    pen = m_oCurDisplayState.MouseNotOverLinePen;
                    brush = m_oCurDisplayState.MouseNotOverTextBrush;
                }
            

                if (m_arPt != null)
                {
                    graph.DrawBeziers(pen, m_arPt);
                }

                if (m_arPtPoly != null)
                {
                    // Under the mouse the head is filled before its outline is drawn, so the
                    // outline stays visible on top.
                    if (m_bMouseIsOverHead)
                    {
                        graph.FillPolygon( m_oCurDisplayState.MouseOverFillBrush, m_arPtPoly );
                        graph.DrawPolygon(pen, m_arPtPoly);
                    }
                    else
                    {
                        graph.DrawPolygon(pen, m_arPtPoly);
                    }
                }


                if (m_bMouseIsOverTail)
                {
                    graph.FillEllipse(m_oCurDisplayState.MouseOverFillBrush , m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
                    graph.DrawEllipse(pen, m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
                }
                else
                {
                    graph.DrawEllipse(pen, m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
                }


                SizeF fttr = graph.MeasureString(m_sText, font);
                Point ptDraw;

                ptDraw = new Point();
                ptDraw.X = m_ptTopLeft.X;
                ptDraw.Y = m_ptTopLeft.Y;

                // Centres the label horizontally on the anchor and lifts it by 85% of its height:
                // anchor (200, 100) with a 40x16 measurement gives the point (180, 87).
                ptDraw.Y -= (int)(fttr.Height * 0.85);
                ptDraw.X -= (int)(fttr.Width / 2);

                // The rectangle is fixed only once, so later font changes from hover or selection
                // do not alter the hit area.
                if (m_bFirstRender)
                {
                    m_rctTextLocation.X = ptDraw.X;
                    m_rctTextLocation.Y = ptDraw.Y;
                    m_rctTextLocation.Height = (int)fttr.Height;
                    m_rctTextLocation.Width = (int)fttr.Width;

                    m_bFirstRender = false;
                }

                // Places the error marker directly to the right of the label, level with its top.
                if (m_gerError != null)
                {
                    Point ptErr;
                    ptErr = new Point();
                    ptErr.Y = ptDraw.Y;
                    ptErr.X = ptDraw.X + (int)fttr.Width;
                    m_gerError.SetTopLeftPoint(ptErr);
                }

                if (ShowMoveLocator)
                {
                    Point ptBottomLeft = ptDraw;
                    // The locator line runs 2 pixels below the label, across its measured width.
                    ptBottomLeft.Y += ((int)fttr.Height) + 2;

                    Point ptBottomRight = ptDraw;
                    ptBottomRight.X += ((int)fttr.Width);
                    ptBottomRight.Y += ((int)fttr.Height) + 2;

                    // This reassignment also makes the label below be drawn in the plain font
                    // whenever the locator is shown.
                    font = m_oCurDisplayState.MouseNotOverTextFont;
                    DrawMoveLocator( graph, ptBottomLeft, ptBottomRight ) ;
                }

                // draw the text at head
                graph.DrawString(m_sText, font, brush, ptDraw);
            }

            return 1;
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
        /// Updates the tail, head and label hover flags for point pt and sets bChanged to true when
        /// any flag changes, never back to false, so a caller can check several objects with one
        /// variable.
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            GraphicsPath gpTail = new GraphicsPath();
            gpTail.AddEllipse(m_ptTailTopLeft.X, m_ptTailTopLeft.Y, m_nTailWidth, m_nTailHeight);
            bool bInTail = gpTail.IsVisible(pt);
            if (bInTail)
            {
                m_bMouseIsOverTail = false;
            }

            if (bInTail != m_bMouseIsOverTail)
            {
                bChanged = true;
            }
            m_bMouseIsOverTail = bInTail;

            GraphicsPath gpHead = new GraphicsPath();
            bool bInHead;

            // When there is no head polygon the head flag keeps its previous value.
            if (m_arPtPoly != null)
            {
                gpHead.AddPolygon(m_arPtPoly);
                bInHead = gpHead.IsVisible(pt);
                if (bInHead != m_bMouseIsOverHead)
                {
                    bChanged = true;
                }
                m_bMouseIsOverHead = bInHead;
            }

            gpTail = new GraphicsPath();
            gpTail.AddRectangle(m_rctTextLocation);
            bool bInText = gpTail.IsVisible(pt);
            if (bInText != m_bMouseIsOverText)
            {
                bChanged = true;
            }
            m_bMouseIsOverText = bInText;

            // True when the point is over the tail, the head or the label.
            return (m_bMouseIsOverTail || m_bMouseIsOverHead || m_bMouseIsOverText);
        }
    }
}
