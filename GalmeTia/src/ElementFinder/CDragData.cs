/*
 * Tracks which element lies under the cursor during a mouse drag and highlights it. OnDrag maps
 * the point, asks the finder for an element, drops elements that belong to the sender, and
 * highlights only when the element differs from the last one kept in m_oPrevious. DragFinish
 * passes false to HighLight for the last element. HighLight reads m_oSender, which is set only in
 * OnDrag, so a drag event must come before any highlighting.
 */
using System;
using System.Drawing;


namespace ElementFinder
{
    public class CDragData
    {
        public CDragData(CElementFinder oFinder)
        {
            m_oFinder = oFinder;
            m_oPrevious = null;
            m_oSender = null;
        }

        /// <summary>
        /// gets called on every mouse drag event, so select elements
        /// </summary>
        public void OnDrag(IDragEventSender oSender, Point pt)
        {
            Point ptTrans;
            if (!CheckAndTransformCursorPosition(pt, out ptTrans)) return;

            CElement oElement = m_oFinder.FindElement(this, ptTrans);
            if (oElement == null) return;

            m_oSender = oSender;
            // m_oSender is already updated here, but a rejected element leaves m_oPrevious and the
            // change flag untouched.
            if (!CheckForValidity(oSender, oElement)) return;

            // Compared before m_oPrevious is overwritten below; HasElementChanged reports this
            // result.
            m_bElementNoChange = (oElement.Equals(m_oPrevious));

            if (m_bActOrNot) ActOnElement(oElement);
            // Kept even when acting is off, so GetElement and HasElementChanged still follow the
            // cursor.
            m_oPrevious = oElement;
        }

        public bool ShouldActOnElement
        {
            get { return m_bActOrNot; }
            set { m_bActOrNot = value; }
        }

        public bool HasElementChanged
        {
            get { return !m_bElementNoChange; }
        }

        /// <summary>
        /// gets called when mouse drag ends, so remove any effect
        /// </summary>
        public void DragFinish(IDragEventSender oSender)
        {
            // Nothing was ever found during the drag, so there is nothing to clear.
            if (m_oPrevious == null) return;
            if (m_bActOrNot) HighLight(m_oPrevious, false);
        }

        #region|Private Members|

        private bool CheckForValidity(IDragEventSender oSender, CElement e)
        {
            return !oSender.IsElementOfSender(e);
        }

        private CElementFinder m_oFinder;

        private CElement m_oPrevious;
        private IDragEventSender m_oSender;
        private bool m_bElementNoChange;
        private bool m_bActOrNot = true;

        /// <summary>
        /// return false if the point is not in orginal view
        /// </summary>
        protected virtual bool CheckAndTransformCursorPosition(Point ptIn, out Point pt)
        {
            // The base version accepts every point unchanged; subclasses can map it or return
            // false to skip the event.
            pt = ptIn;
            return true;
        }

        protected void ActOnElement(CElement e)
        {
            if (e == null) return;

            // Hovering over the same element causes no repeated highlighting; on the first hit
            // m_oPrevious is null, and HighLight returns at once for it.
            if (e.Equals(m_oPrevious)) return;
            HighLight(m_oPrevious, false);
            HighLight(e, true);
        }

        protected virtual void HighLight(CElement e, bool bHighLight)
        {
            if (e == null) return;
            if (bHighLight)
            {
                System.Drawing.Rectangle oRect = e.GetBoundingRect();
                m_oSender.ReportHighlightingRectangle(oRect);
            }
            CElementHighligter.Highlight(e);
        }

        #endregion

        
        public CElement GetElement()
        {
            return m_oPrevious;
        }
    }
}
