/*
 * Builds a drawable ellipse node from an SVG-like XML fragment, shifted by a translation (tx, ty),
 * and draws it with a text label above it. The constructor reads the first ellipse as the outline.
 * When a second ellipse exists, it marks the node as a start state and reads that ellipse as an
 * inner ring; it then reads the label position and string. Render draws only if construction
 * reached its end, and the first draw caches the label rectangle. CheckMouseOver hit-tests the
 * outer ellipse and reports hover changes, and GetRectangleToCenter returns the outer ellipse
 * bounds.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalmeTia
{

    class UIRepPinnableState : UIRepObject
    {
        UIRepStateDisplayState m_oCurDisplayState;
        /// <summary>
        /// True when the fragment has a second ellipse; DoRendering then also draws the inner ring.
        /// </summary>
        bool m_bStartState; 
        int m_nHeight, m_nWidth;
        int m_nHeightInside, m_nWidthInside;
        Point[] m_arPtPoly, m_arPtPolyInside;
        /// <summary>
        /// Label bounds captured on the first draw from the measured string; nothing here updates
        /// them afterwards.
        /// </summary>
        Rectangle m_rctTextLocation;
        /// <summary>
        /// Set only as the constructor's last step, so a fragment without any ellipse leaves it
        /// false and Render draws nothing.
        /// </summary>
        bool m_bRenderable;
        Point m_ptTextTopLeft;
        bool m_bMouseIsOver;
        bool m_bFirstRender;

        public override NodeRepType Type { get { return NodeRepType.nrt_state; } }
        public void DoRendering(Graphics graph, Brush brushState, Font arial, Pen pen, Brush brushText)
        {
            graph.FillEllipse(brushState, m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
            graph.DrawEllipse(pen, m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);

            if (m_bStartState) { graph.DrawEllipse(pen, m_ptTopLeftInside.X, m_ptTopLeftInside.Y, m_nWidthInside, m_nHeightInside); }

            // draw text, vertically adjusted so text is directly above
            Point ptText = new Point(m_ptTextTopLeft.X, m_ptTextTopLeft.Y);
            // The stored text point is the label's bottom-centre: it is moved up by 90% of the
            // measured height and left by half the width. For example, anchor (200,100) with a
            // 60x20 text gives a top-left of (170,82).
            SizeF sizeText = graph.MeasureString(m_sText, arial);
            ptText.Y -= (int)((sizeText.Height) * 0.9);
            ptText.X -= (int)(sizeText.Width / 2.0);
            // The rectangle is recorded only on the first draw, so a later change of text or font
            // does not move it.
            if (m_bFirstRender)
            {
                m_rctTextLocation.X = ptText.X;
                m_rctTextLocation.Y = ptText.Y;
                m_rctTextLocation.Height = (int)sizeText.Height;
                m_rctTextLocation.Width = (int)sizeText.Width;
                m_bFirstRender = false;
            }
            DrawString(graph, m_sText, (int)sizeText.Width, arial, brushText, ptText);
        }
        public int Render(Graphics graph)
        {
            // Always uses the unselected, mouse-not-over style set, since the hover flag from
            // CheckMouseOver is not read here; returns 1 when drawn and 0 otherwise.
            if (m_bRenderable)
            { 
                DoRendering(graph, m_oCurDisplayState.UnselectedBrush, m_oCurDisplayState.MouseNotOverTextFont, m_oCurDisplayState.MouseNotOverBorderPen, m_oCurDisplayState.MouseNotOverTextBrush);
            return 1; 
            }

            return 0;
        }
        Point m_ptTopLeft = new Point(0, 0), m_ptTopLeftInside = new Point(0, 0);
        List<string> m_lsText = new List<string>();
        string m_sText = "";
        public UIRepPinnableState(XmlNode xnState, XmlNode xnPinnableState, int tx, int ty) //this is the _after_parent node _and_ and _after name change_
        {
            // The display state is fixed to enabled here; none of the parameters select it.
            m_oCurDisplayState = UIRepPinnableStateDisplayState.GetDisplayStateObject(DisplayState.ds_enabled);
            m_bFirstRender = true;
            m_bStartState = false;
            m_ptTextTopLeft = new Point();
            m_rctTextLocation = new Rectangle(0, 0, 0, 0);

            #region Getting Ellipse data
            XmlNodeList xnlEllipses = xnPinnableState.SelectNodes("ellipse");
            // The inner ellipse at index 1 is read before the outline at index 0, and both get the
            // same translation.
            if (xnlEllipses.Count > 1) //May be Null
            {
                m_bStartState = true;
            
                GetEllipseData(tx, ty, xnlEllipses[1], ref m_ptTopLeftInside, ref m_nWidthInside, ref m_nHeightInside);
            }
            
            // Without any ellipse the constructor returns here, skipping the text and leaving
            // m_bRenderable false.
            if (xnlEllipses.Count > 0) //May be Null
            {
                GetEllipseData(tx, ty, xnlEllipses[0], ref m_ptTopLeft, ref m_nWidth, ref m_nHeight);
            }
            else {return;}

            #endregion
            
            #region Getting Text data
            XmlNode xnText = xnPinnableState.SelectSingleNode("text");
            XmlNode xnX = xnText != null ? xnText.SelectSingleNode("@x") : null;
            XmlNode xnY = xnText != null ? xnText.SelectSingleNode("@y") : null;
            // The label is taken only when both x and y attributes exist; otherwise it stays empty
            // at an untranslated (0,0).
            if (xnX != null && xnY != null && xnText != null)
            {
                // Coordinates are parsed as doubles and truncated toward zero before the
                // translation is added.
                m_ptTextTopLeft.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
                m_ptTextTopLeft.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo);

                m_sText = xnText.InnerText;

                m_ptTextTopLeft.X += tx;
                m_ptTextTopLeft.Y += ty;
            }
            #endregion
            m_bRenderable = true;
        }
        /// <summary>
        /// Converts centre and radius attributes into a bounding box: top-left is translation +
        /// centre - radius, and the size is 2 * radius. For example, cx=50, cy=40, rx=20, ry=10
        /// with tx=5, ty=0 gives (35,30) and 40x20. Missing attributes count as 0, and a null node
        /// leaves the ref outputs untouched.
        /// </summary>
        private void GetEllipseData(int tx, int ty, XmlNode xnE, ref Point ptTopLeft, ref int nWidth, ref int nHeight)
        {
            if (xnE == null) { LogUtils.Log.Write(LogUtils.Log.ll_low, "Passed ellipse xml node is null"); return; }
            string sCx, sCy, sRx, sRy;
            sRx = sRy = sCx = sCy = "0";
            if (xnE != null)
            {
                if (xnE.SelectSingleNode("@cx") != null) { sCx = xnE.SelectSingleNode("@cx").Value.ToString(); }
                if (xnE.SelectSingleNode("@cy") != null) { sCy = xnE.SelectSingleNode("@cy").Value.ToString(); }
                if (xnE.SelectSingleNode("@rx") != null) { sRx = xnE.SelectSingleNode("@rx").Value.ToString(); }
                if (xnE.SelectSingleNode("@ry") != null) { sRy = xnE.SelectSingleNode("@ry").Value.ToString(); }

                int x = (int)Convert.ToDouble(sCx, DataUtils.GenericNumberFormatInfo);
                int y = (int)Convert.ToDouble(sCy, DataUtils.GenericNumberFormatInfo);
                int rx = (int)Convert.ToDouble(sRx, DataUtils.GenericNumberFormatInfo);
                int ry = (int)Convert.ToDouble(sRy, DataUtils.GenericNumberFormatInfo);

                ptTopLeft.X = tx + x - rx;
                ptTopLeft.Y = ty + y - ry;

                nWidth = 2 * rx;
                nHeight = 2 * ry;
            }
        }
        /// <summary>
        /// Tests only the outer ellipse. bChanged is true when the result differs from the previous
        /// call, and the result is stored for the next comparison.
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            bChanged = false;
            GraphicsPath path = new GraphicsPath();
            
            path.AddEllipse(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
            bool bIsOver = path.IsVisible(pt);
            if (bIsOver != m_bMouseIsOver)
            {
                bChanged = true;
            }
            m_bMouseIsOver = bIsOver;
            return bIsOver;
        }
        public override Rectangle GetRectangleToCenter()
        {
            return new Rectangle(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
        }
    }

    class UIRepExpandedWidgetPinnableState : UIRepPinnableState 
    {
        /// <summary>
        /// dsIn is not passed on, so the base constructor's enabled display state applies.
        /// </summary>
        public UIRepExpandedWidgetPinnableState(XmlNode xnState, XmlNode xnPinnableState, int tx, int ty, DisplayState dsIn)
            : base(xnState, xnPinnableState, tx, ty) {}
    }

}
