/*
 * Draws a dark red "! " marker beside a graph item, and answers mouse hit tests and error-text
 * requests for it. Render measures the text, draws it and records its bounds. CheckMouseOver then
 * hit-tests against those bounds, so hover results reflect only the most recent Render. Before the
 * first Render the bounds are an empty rectangle at the origin. ErrorText turns the error list
 * given to the constructor into display lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalmeTia
{
    /// <summary>
    /// Graph object objectrep that renders a red exclamation point pointing at a failed node.
    /// </summary>
    class GraphErrorRep:GraphObjectRep
    {
        /// <summary>
        /// Hover result from the previous CheckMouseOver call, kept so the next call can tell
        /// whether it changed.
        /// </summary>
        private bool m_bMouseIsOver = false;
        private List<string> m_lsErrors = null;

        private Point m_ptTopLeft = new Point();
        /// <summary>
        /// Bounds of the marker as Render last drew it. These and the size below stay zero until
        /// Render runs.
        /// </summary>
        private Point m_ptNormalizedTopLeft = new Point();
        private Point m_ptNormalizedSize = new Point();
        public GraphErrorRep(Point pt, List<string> olErrors)
        {
            m_ptTopLeft = pt;
            m_bMouseIsOver = false;
            m_lsErrors = olErrors;
        }

        /// <summary>
        /// Only moves where the next Render draws; hit testing keeps the old bounds until then.
        /// </summary>
        public void SetTopLeftPoint(Point pt)
        {
            this.m_ptTopLeft = pt;
        }
        public override NodeRepType Type
        {
            get
            {
                return NodeRepType.nrt_error;
            }
        }

        /// <summary>
        /// Render the node onto the graphics object
        /// </summary>
        public void Render(Graphics graph)
        {
            string sText = "! ";
            SolidBrush sbColor = new SolidBrush(Color.DarkRed);
            FontStyle fsStyle = FontStyle.Bold;
            Font fFont = new Font(new FontFamily("Arial"), 12, fsStyle);

            SizeF sfSize = graph.MeasureString(sText, fFont);
            Point pt;
            pt = new Point();
            // Example: a top-left of (10, 20) gives a draw origin of (11, 18).
            pt.X = this.m_ptTopLeft.X + 1;
            pt.Y = this.m_ptTopLeft.Y - 2;

            m_ptNormalizedTopLeft = pt;
            // The float size is truncated to whole pixels for the hit rectangle.
            m_ptNormalizedSize.X = (int)sfSize.Width;
            m_ptNormalizedSize.Y = (int)sfSize.Height;

            graph.DrawString(sText, fFont, sbColor, pt);
        }

       public List<string> ErrorText
        {
           get
           {
               List<string> lsOut = new List<string>();

               string sText = "The item has either incomplete or invalid content. Please check the Properties to make sure that all fields marked * are specified. The following schema errors were detected";

               lsOut.Add(sText);

               // A null or empty list yields only the header line.
               if(m_lsErrors!=null&&m_lsErrors.Count>0)
               {
                   int iErrorCount = 0;

                   foreach(string sError in m_lsErrors)
                   {
                       // Numbering starts at 1, so errors "a" and "b" become "  1. a" and "  2.
                       // b".
                       iErrorCount++;
                       sText = "  " + iErrorCount + ". ";
                       sText += sError;
                       lsOut.Add(sText);
                   }
               }
               return lsOut;
           }
        }
        /// <summary>
        /// Determine whether the mouse point is contained within this object, and if so return true with bChanged indicating whether this information is different from the previous check.
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            //check native coordinate overlap
            System.Drawing.Drawing2D.GraphicsPath graphPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphPath.AddRectangle(new Rectangle(m_ptNormalizedTopLeft.X, m_ptNormalizedTopLeft.Y, m_ptNormalizedSize.X, m_ptNormalizedSize.Y));

            bool bMouseOver = graphPath.IsVisible(pt);

            // bChanged is only ever set to true here and is never cleared, so callers must pass
            // false to learn whether the hover state flipped.
            if (bMouseOver != m_bMouseIsOver)
            {
                bChanged = true;
            }
            m_bMouseIsOver = bMouseOver;
            return bMouseOver;
        }
    }
}
