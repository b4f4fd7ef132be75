/*
 * Turns an XML connector description into a drawable figure and paints it with GDI+. The
 * constructor reads three things, each moved by the tx,ty offset: a text label with x/y
 * attributes, a curve from a path's d attribute, and two polygons for the head and tail. Only a
 * constructor that gets through to the polygons marks the object renderable. Render then draws the
 * curve, the polygons and the label using the "mouse not over" font, pen and brush from the
 * display state. The first draw records the label's bounds, and hit testing never reports the
 * mouse as over the connector.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LogUtils;

namespace GalmeTia
{
    class UIRepPinnedStateToWidgetConnector : UIRepObject
    {
        /// <summary>
        /// Chosen once from dsIn and never changed, so Render always uses this object's "mouse not
        /// over" styles.
        /// </summary>
        private UIRepPinnedStateToWidgetConnectorDisplayState m_oCurDisplayState;
        /// <summary>
        /// Curve points from the path, already offset. Stays null when there is no path.
        /// </summary>
        protected Point[] m_arPt;
        protected string m_sText;
        protected Point[] m_arPtPoly1;
        protected Point[] m_arPtPoly2;
        /// <summary>
        /// Label anchor: the label is centred horizontally on it and drawn above it.
        /// </summary>
        protected Point m_ptTopLeft;
        protected Point m_ptTailTopLeft;
        private int m_nTailWidth;
        private int m_nTailHeight;
        /// <summary>
        /// Label bounds, filled only on the first render.
        /// </summary>
        private Rectangle m_rctTextLocation;
        /// <summary>
        /// Set only as the constructor's last step. Any early return leaves it false, and then
        /// Render draws nothing.
        /// </summary>
        protected bool m_bRenderable;
        protected bool m_bFirstRender;
        public override NodeRepType Type
        {
            get
            {
                return NodeRepType.nrt_trigger;
            }
        }
        public UIRepPinnedStateToWidgetConnector
                                            (
                                                XmlNode xnSSOSite,
                                                XmlNode xnPinnedStateConnector,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn
                                            )
        {
            m_oCurDisplayState = UIRepPinnedStateToWidgetConnectorDisplayState.GetDisplayStateObject(dsIn);
            m_xnSSOSite = xnSSOSite;
            m_bFirstRender = true;
            m_sId = "";
            m_rctTextLocation = new Rectangle();

            // The label is taken only when both x and y exist; otherwise m_sText stays null and
            // the anchor stays at (0,0).
            XmlNode xnText = xnPinnedStateConnector.SelectSingleNode(".//text");
            if (xnText != null)
            {
                Point pt = new Point();
                XmlNode xnX = xnText.SelectSingleNode("@x");
                XmlNode xnY = xnText.SelectSingleNode("@y");
                if (xnX != null && xnY != null)
                {
                    // The cast truncates toward zero, so "12.7" becomes 12.
                    pt.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    pt.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    m_sText = xnText.InnerText;
                    pt.X += tx;
                    pt.Y += ty;
                    m_ptTopLeft.X = pt.X;
                    m_ptTopLeft.Y = pt.Y;
                }
            }

            XmlNode xnPath = xnPinnedStateConnector.SelectSingleNode(".//path/@d");
            if (xnPath != null)
            {
                // Matches a command letter M/m/C/c or a whitespace character, then an integer pair
                // "x,y". For example, "M10,20 C30,40 50,60 70,80" gives four points.
                string sPatternPath = @"[MmCc\s]([\-0-9]+),([\-0-9]+)";
                string sInput = xnPath.Value.ToString();
                Match oMatch = Regex.Match(sInput, sPatternPath);

                if (oMatch == null)
                {
                    return;
                }
                // The first pass only counts matches so the array can be sized; the second pass
                // fills it.
                int nCount = 0;
                for (; oMatch.Success; oMatch = oMatch.NextMatch())
                {
                    nCount++;
                }
                Match nm = Regex.Match(sInput, sPatternPath);
                m_arPt = new Point[nCount];
                int nIndex = 0;
                for (; nm.Success; nm = nm.NextMatch())
                {
                    if (nm.Groups.Count < 3)
                    {
                        return;
                    }
                    int x = (int)Convert.ToDouble(nm.Groups[1].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    int y = (int)Convert.ToDouble(nm.Groups[2].Value.ToString(), DataUtils.GenericNumberFormatInfo);
                    m_arPt[nIndex].X = x + tx;
                    m_arPt[nIndex].Y = y + ty;
                    nIndex++;
                }
            }

            // Only the first two polygons are used, as head and tail; any more are ignored.
            XmlNodeList xnlPolygons = xnPinnedStateConnector.SelectNodes(".//polygon");
            if (xnlPolygons.Count < 2)
            {
                Log.Write(Log.ll_low, "Got less than two polygons for head and tail elements");
                return;
            }
            GetPolygonData(xnlPolygons[0], tx, ty, out m_arPtPoly1);
            GetPolygonData(xnlPolygons[1], tx, ty, out m_arPtPoly2);


            m_bRenderable = true;
        }
        /// <summary>
        /// Draws in this order: curve, polygons, then the label over them.
        /// </summary>
        private void DoRendering(
                                    Graphics graph,
                                    Font arial,
                                    Pen pen,
                                    Brush brushTrigger
                                )
        {
            if (m_arPt != null)
            {
                // GDI+ needs 1+3n points here, such as 4 or 7.
                graph.DrawBeziers(pen, m_arPt);
            }

            if (m_arPtPoly1 != null)
            {
                graph.DrawPolygon(pen, m_arPtPoly1);
            }

            if (m_arPtPoly2 != null)
            {
                graph.DrawPolygon(pen, m_arPtPoly2);
            }
            SizeF szf = graph.MeasureString(this.m_sText, arial);
            Point ptTemp = new Point();
            ptTemp.X = m_ptTopLeft.X;
            ptTemp.Y = m_ptTopLeft.Y;
            // The label is raised by 85% of its height and moved left by half its width. For
            // example, a 40x16 label at (100,50) starts at (80,37).
            ptTemp.Y -= (int)(szf.Height * 0.85);
            ptTemp.X -= (int)(szf.Width / 2);

            // Later renders never update the bounds, even if the font or text size changes.
            if (m_bFirstRender == true)
            {
                m_rctTextLocation.X = ptTemp.X;
                m_rctTextLocation.Y = ptTemp.Y;
                m_rctTextLocation.Height = (int)szf.Height;
                m_rctTextLocation.Width = (int)szf.Width;
                m_bFirstRender = false;
            }
            DrawString(
                        graph,
                        this.m_sText,
                        (int)szf.Width,
                        arial,
                        brushTrigger,
                        ptTemp
                    );
        }

        public
        int
        Render(Graphics graph)
        {
            if (m_bRenderable)
            {
                DoRendering(
                            graph,
                            m_oCurDisplayState.MouseNotOverTextFont,
                            m_oCurDisplayState.MouseNotOverLinePen,
                            m_oCurDisplayState.MouseNotOverTextBrush
                            );
            }
            // Returns 1 whether or not anything was drawn.
            return 1;
        }

        /// <summary>
        /// Searches the whole document of the site node for a trigger whose first child has a
        /// trigger_id equal to sId. sId is inserted between single quotes in the XPath. Returns
        /// null when there is no site or no match.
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
        /// Always false, and bChanged is left as the caller passed it.
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            return false;
        }
    }
}
