/*
 * Models one action label on a drawing surface: its text, anchor point, hover and selection state,
 * and an optional error marker. The constructor looks up the action's XML in the supplied actions
 * map, or by an XPath search of the site document, and validates it against the schema. If
 * validation fails, it creates a UIRepError and appends it to the caller's error list. Render
 * picks a brush and font by hover and selection, and DoRendering measures and draws the text.
 * DoRendering also stores the drawn box that CheckMouseOver and GetRectangleToCenter use later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace GalmeTia
{
    internal class UIRepAction : PlayableUIRepObject
    {
        #region Members
        private UIRepActionDisplayState m_oCurDisplayState;
        private string m_sText;
        private Point m_ptTopLeft;
        private bool m_bMouseIsOver;
        private Point m_ptNormalizedTopLeft = new Point();
        private Point m_ptNormalizedSize = new Point();
        private bool m_bFirstTime = true;
        private UIRepError m_gerError;
        /// <summary>
        /// Box used for centering; it holds a 100 by 15 placeholder at the anchor until the first
        /// render replaces it with the measured text box.
        /// </summary>
        private Rectangle m_rctToCenter = new Rectangle();
        #endregion

        #region public methods
        public UIRepAction(XmlNode xnSSOSite, Dictionary<string, XmlNode> actions,  string sText, string sId, Point pt, object oErrors, DisplayState dsIn)
        {
            m_oCurDisplayState = UIRepActionDisplayState.GetDisplayStateObject(dsIn);
            m_xnSSOSite = xnSSOSite;
            m_sText = NormalizeForRTL(sText);
            m_sId = sId;
            // An id missing from the map yields null, which makes PopulateErrorList fall back to
            // searching the site XML.
            XmlNode seAction = actions.ContainsKey(m_sId) ? actions[m_sId] : null;
            m_ptTopLeft = new Point(pt.X, pt.Y);
            m_bMouseIsOver = false;
            
            PopulateErrorList(xnSSOSite, seAction, m_sId, oErrors);

            m_rctToCenter.X = m_ptTopLeft.X;
            m_rctToCenter.Y = m_ptTopLeft.Y;
            m_rctToCenter.Width = 100;
            m_rctToCenter.Height = 15;
        }
        protected virtual void PopulateErrorList(XmlNode xnSSOSite, XmlNode stateEngineAction, string sId, object oErrors)
        {
            // A node from the actions map takes priority; otherwise the site is searched, and a
            // null result counts as a schema error in HasSchemaErrors.
            XmlNode xnToCheck = (stateEngineAction != null) ? stateEngineAction : GetXmlNodeForSchemaCheck(xnSSOSite, sId);

            List<string> olSchemaErrors = null;
            bool bHasSchemaErrors = HasSchemaErrors(xnToCheck, out olSchemaErrors);
            if (bHasSchemaErrors)
            {
                // The marker starts at the origin; DoRendering moves it beside the text on every
                // render.
                m_gerError = new UIRepError(new Point(0, 0), olSchemaErrors);

                // Has schema errors add action warning to List
                List<UIRepError> oErrorList = oErrors as List<UIRepError>;
                if (null != oErrorList)
                {
                    oErrorList.Add(m_gerError);
                }
            }
        }
        public override NodeRepType Type
        {
            get
            {
                return NodeRepType.nrt_action;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Centers the text horizontally on the anchor and lifts it so the anchor sits three
        /// quarters of the way down the text. For anchor (200,100) and text measuring 80 by 20, the
        /// text is drawn at (160,85) and the stored box becomes (160,85,80,20).
        /// </summary>
        private void DoRendering(Graphics graph, Brush brushAction, Font arial)
        {
            SizeF sizeText = graph.MeasureString(m_sText, arial);

            Point pt = new Point();
            pt.X = m_ptTopLeft.X;
            pt.Y = m_ptTopLeft.Y;

            pt.Y -= (int ) (sizeText.Height * 0.75);

            pt.X -= (int) (sizeText.Width / 2);

            m_ptNormalizedTopLeft = pt;
            m_ptNormalizedSize.X = (int) sizeText.Width;
            m_ptNormalizedSize.Y = (int) sizeText.Height;

            m_rctToCenter.X = m_ptNormalizedTopLeft.X;
            m_rctToCenter.Y = m_ptNormalizedTopLeft.Y;
            m_rctToCenter.Width = m_ptNormalizedSize.X;
            m_rctToCenter.Height = m_ptNormalizedSize.Y;

            // The underline with end marks runs 2 pixels below the text, from (160,107) to
            // (240,107) in the example; in this case the text is drawn in the not-over font
            // whatever the hover or selection state.
            if (true == this.ShowMoveLocator)
            {
                Point ptMoveLocatorStart = pt;
                ptMoveLocatorStart.Y += m_ptNormalizedSize.Y + 2;

                Point ptMoveLocatorEnd = pt;
                ptMoveLocatorEnd.X += m_ptNormalizedSize.X;
                ptMoveLocatorEnd.Y += m_ptNormalizedSize.Y + 2;
                arial = m_oCurDisplayState.MouseNotOverFont;
                DrawMoveLocator(graph, ptMoveLocatorStart, ptMoveLocatorEnd);
            }

            DrawString(graph, m_sText, (int)sizeText.Width, arial, brushAction, pt);

            if (null != m_gerError)
            {
                Point ptError;
                ptError = new Point();
                ptError.Y = pt.Y;

                // The marker goes just right of the text, at x 240 in the example, or for
                // right-to-left languages 12 pixels left of the text start, at x 148.
                if (ASConfig.InstalledLangIsRtl())
                {
                    ptError.X = pt.X - 12;
                }
                else
                {
                    ptError.X = pt.X + (int)sizeText.Width;
                }

                m_gerError.SetTopLeftPoint(ptError);
            }
        }
        #endregion

        #region Public Methods
        public void Render(Graphics graph)
        {
            if (m_bFirstTime)
            {
                m_bFirstTime = false;
            }

            // Hover plus selection is checked first so that it gets its own style rather than
            // falling into either single state.
            if (m_bMouseIsOver && m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverAndSelectedBrush, m_oCurDisplayState.MouseOverAndSelectedFont);
            }
            else if (m_bMouseIsOver)
            {
                DoRendering(graph, m_oCurDisplayState.MouseOverBrush, m_oCurDisplayState.MouseOverFont);
            }
            else if (m_bSelected)
            {
                DoRendering(graph, m_oCurDisplayState.SelectedBrush, m_oCurDisplayState.SelectedFont);
            }
            else
            {
                DoRendering(graph, m_oCurDisplayState.MouseNotOverBrush, m_oCurDisplayState.MouseNotOverFont);
            }
        }
        public override Rectangle GetRectangleToCenter()
        {
            return m_rctToCenter;
        }
        protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
        {
            if (xnSSOSite == null)
            {
                return null;
            }

            // Matches any action element whose first child element has an action_id child equal to
            // the id; the // search covers the whole owning document, not only the site subtree.
            return xnSSOSite.SelectSingleNode("//action[./child::*[1]/action_id='" + sId + "']");
        }

        public override UIRepObjectDnDData GetDndData()
        {
            UIRepActionDndData oData = new UIRepActionDndData();
            oData.Id = m_sId;
            return oData;
        }

        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            // The hit test uses the box from the latest DoRendering, so before the first render it
            // tests a zero-size box at the origin.
            System.Drawing.Drawing2D.GraphicsPath oPath = new System.Drawing.Drawing2D.GraphicsPath();
            oPath.AddRectangle(new System.Drawing.Rectangle(m_ptNormalizedTopLeft.X, m_ptNormalizedTopLeft.Y, m_ptNormalizedSize.X, m_ptNormalizedSize.Y));

            bool bIsVisible = oPath.IsVisible(pt);

            // bChanged is only ever set to true here and never reset, so a caller can pass one
            // flag through many objects and learn whether any hover state flipped.
            if (bIsVisible != m_bMouseIsOver)
            {
                bChanged = true;
            }
            m_bMouseIsOver = bIsVisible;

            return bIsVisible;
        }
        #endregion
    }

    /// <summary>
    /// Hands the base a new empty list in place of oErrors, so schema errors still create this
    /// action's marker but are never appended to the caller's list.
    /// </summary>
    internal class UIRepExpandedWidgetAction : UIRepAction
    {
        /// <summary>
        /// Ignores schema errors for actions in widget wrapper... 
        /// </summary>
        /// <param name="xnSSOSite"></param>
        /// <param name="actions"></param>
        /// <param name="sText"></param>
        /// <param name="sId"></param>
        /// <param name="pt"></param>
        /// <param name="oErrors"></param>
        /// <param name="dsIn"></param>
        public UIRepExpandedWidgetAction(XmlNode xnSSOSite, Dictionary<string, XmlNode> actions, string sText, string sId, Point pt, object oErrors, DisplayState dsIn)
            : base(xnSSOSite, actions, sText, sId, pt, new List<UIRepError>(), dsIn)
        {
            // nothing else to do... 
        }
    }
}
