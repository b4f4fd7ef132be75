/*
 * Draws a pinned state's label text with a small ellipse marker at its left edge and tracks
 * whether the mouse is over it. The constructor reads the label position and text from an XML
 * node, offsets them by tx/ty, and may switch to the faded display state based on a leading marker
 * character. Render chooses a style by hover and selection, and DoRendering measures and draws the
 * label. The label rectangle is recorded on the first DoRendering and is the area that
 * CheckMouseOver tests.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalmeTia
{
	internal class UIRepPinnedState : UIRepObject // draws the pinned state text
	{
		// render state
		private UIRepStateDisplayState m_oCurDisplayState;
		private int m_nHeight;
		private int m_nWidth;
		private int m_nHeightInside;
		private int m_nWidthInside;
		private Point[] m_arPtPoly;
		private Point[] m_arPtPolyInside;
		private Rectangle m_rctTextLocation; // where the text is, and where the center point of the circle is
		private bool m_bRenderable; // whether this is able to be rendered and is valid
		private Point m_ptTextTopLeft; // where this shape is
		private bool m_bMouseIsOver;
		private Point m_ptTopLeft = new Point(0,0);
		private Point m_ptTopLeftInside = new Point(0,0); // not used in this class
		private string m_sText = "";
		// record keeping
		private string m_sPinnedStateId = "";
		private string m_sWidgetId = "";
        /// <summary>
        /// Set true in the constructor so the first DoRendering records the label rectangle.
        /// </summary>
        private bool m_bFirstRender;

		public override NodeRepType Type
		{
			get
			{
				return NodeRepType.nrt_pinned_state;
			}
		}
        public void DoRendering(Graphics graph, Brush brushState,  Font arial, Pen pen, Brush brushText)
		{
			Point ptToDraw = new Point(m_ptTextTopLeft.X, m_ptTextTopLeft.Y);
			SizeF sz = graph.MeasureString(m_sText, arial);
			// Same label placement as the expanded widget but without the extra 10 pixel shift,
			// e.g. anchor (100,50) and 40x20 text draws at (80,32).
			ptToDraw.Y -= (int)((((float)sz.Height)*0.9));
			ptToDraw.X -= (int)(((float)sz.Width)/2);
			if (m_bFirstRender)
			{
				m_rctTextLocation.X = ptToDraw.X;
				m_rctTextLocation.Y = ptToDraw.Y;
				m_rctTextLocation.Height = (int)sz.Height;
				m_rctTextLocation.Width = (int)sz.Width;
				m_bFirstRender = false;
			}

			// A 10x6 ellipse centered horizontally on the label's left edge, 3 pixels below its
			// top.
			Rectangle rctCenterCircle = new Rectangle(m_rctTextLocation.Left - 5, m_rctTextLocation.Top + 3, 10, 6);

			DrawString(graph, m_sText, (int)sz.Width, arial, brushText, ptToDraw);
			graph.DrawEllipse(pen, rctCenterCircle);
			// The fill always uses the enabled widget's unselected brush, so only the outline pen
			// varies with hover and selection.
			graph.FillEllipse(UIRepWidgetDisplayState.GetDisplayStateObject(DisplayState.ds_enabled).UnselectedBrush, rctCenterCircle);
		}
		public int Render(Graphics graph)
		{
			if (m_bRenderable)
			{
				if (m_bMouseIsOver && m_bSelected)
				{
					DoRendering(graph, m_oCurDisplayState.MouseOverAndSelectedBrush, m_oCurDisplayState.MouseOverAndSelectedTextFont, m_oCurDisplayState.MouseOverAndSelectedBorderPen, m_oCurDisplayState.MouseOverAndSelectedTextBrush);
				}
				else if (m_bMouseIsOver)
				{
					DoRendering(graph, m_oCurDisplayState.MouseOverBrush, m_oCurDisplayState.MouseOverTextFont, m_oCurDisplayState.MouseOverBorderPen, m_oCurDisplayState.MouseOverTextBrush);
				}
				else if (m_bSelected)
				{
					DoRendering(graph, m_oCurDisplayState.SelectedBrush, m_oCurDisplayState.SelectedTextFont, m_oCurDisplayState.SelectedBorderPen, m_oCurDisplayState.SelectedTextBrush);
				}
				else
				{
					DoRendering(graph, m_oCurDisplayState.UnselectedBrush, m_oCurDisplayState.MouseNotOverTextFont, m_oCurDisplayState.MouseNotOverBorderPen, m_oCurDisplayState.MouseNotOverTextBrush);
				}
				// Returns 1 when drawn and 0 when the constructor had no node to read.
				return 1;
			}
			return 0;
		}
		public UIRepPinnedState(string sWidgetId, string sPinnedStateId, XmlNode xnPinnedState, int tx, int ty, DisplayState dsIn)
		{
			m_sWidgetId = sWidgetId;
			m_sPinnedStateId = sPinnedStateId;
			m_oCurDisplayState = UIRepStateDisplayState.GetDisplayStateObject(dsIn);
			m_bFirstRender = true;
			m_ptTextTopLeft = new Point();
			m_rctTextLocation = new Rectangle(0, 0, 0, 0);
			if (xnPinnedState != null)
			{
				XmlNode xnX = xnPinnedState.SelectSingleNode("@x");
				XmlNode xnY = xnPinnedState.SelectSingleNode("@y");
				if (xnX != null && xnY != null)
				{
					m_ptTextTopLeft.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
					m_ptTextTopLeft.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo);
					m_sText = xnPinnedState.InnerText;
					// A leading "|" is stripped; a leading ":" is stripped and the faded display
					// state replaces the one passed in; a one-character text is kept as is.
					if (m_sText.Length > 1 && m_sText.Substring(0, 1) == "|")
					{
						m_sText = m_sText.Substring(1, m_sText.Length - 1);
					}
					else if (m_sText.Length > 1 && m_sText.Substring(0, 1) == ":")
					{
						m_sText = m_sText.Substring(1, m_sText.Length - 1);
						m_oCurDisplayState = UIRepStateDisplayState.GetDisplayStateObject(DisplayState.ds_faded);
					}
					m_ptTextTopLeft.X += tx;
					m_ptTextTopLeft.Y += ty;

				}

				// The id joins the widget id and trimmed pinned-state id with an "x", e.g. "W1"
				// and " 3 " give "W1x3"; it is set even when @x or @y is missing.
				m_sId = m_sWidgetId + "x" + m_sPinnedStateId.Trim();
				m_bRenderable = true;
			}
		}
		public override bool CheckMouseOver(Point pt, ref bool bChanged)
		{
			bChanged = false;
			GraphicsPath gpPath = new GraphicsPath();
			// Until the first DoRendering the rectangle is zero-sized at the origin.
			gpPath.AddRectangle(m_rctTextLocation);
			bool bWasIn = gpPath.IsVisible(pt);
			// bChanged is true only when the mouse crosses the rectangle's boundary since the
			// previous call, telling the caller to redraw.
			if (bWasIn != m_bMouseIsOver)
			{
				bChanged = true;
			}
			m_bMouseIsOver = bWasIn;
			return bWasIn;
		}
		public override Rectangle GetRectangleToCenter()
		{
			return new Rectangle(m_ptTopLeft.X,
				m_ptTopLeft.Y,
				m_nWidth,
				m_nHeight);
		}

    }

}
