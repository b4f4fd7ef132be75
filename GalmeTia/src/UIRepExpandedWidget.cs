/*
 * Builds a hover-sensitive widget shape from an XML graph node: the constructor reads a polygon, a
 * label position and text, and an item id, shifting coordinates by the tx/ty offset. Render picks
 * a brush, font, pen and text brush by hover and selection state, and DoRendering draws the
 * polygon and the centered label. CheckMouseOver and CheckMouseOverText store hover flags that the
 * next Render reads, so callers redraw when they report a change. The label rectangle is fixed on
 * the first render and then reused for centering and text hit tests.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalmeTia
{
	/// <summary>
	///  this has a proper drawing thing, with x and y, and an id. it is basically a hotspot for being able to determine when the mouse is hovering over it
	/// </summary>
	internal class UIRepExpandedWidget : UIRepObject
	{
		private UIRepWidgetDisplayState m_oCurDisplayState;
		private Point[] m_arPtPoly;
        private bool m_bMouseIsOver;
		private bool m_bMouseIsOverText;
		private bool m_bRenderable;
		private Point m_ptTextTopLeft = new Point();
		private string m_sText = "";
        private bool m_bFirstRender = true;
        private Rectangle m_rctTextLocation = new Rectangle();

		public UIRepExpandedWidget(XmlNode xnSSOSite, XmlNode xnGraph, int tx, int ty)
		{
  			// The display state is always the enabled one for this widget, whatever the XML holds.
  			m_oCurDisplayState = UIRepExpandedWidgetDisplayState.GetDisplayStateObject(DisplayState.ds_enabled);
            if (xnGraph == null)
                return;

			m_xnSSOSite = xnSSOSite;

			XmlNode xnPolygon = xnGraph.SelectSingleNode("a/polygon");
			// Each missing node returns early and leaves m_bRenderable false, so only a graph with
			// polygon, text and item_ids all present is drawn.
			if (xnPolygon == null)
				return;
			GetPolygonData(xnPolygon, tx, ty, out m_arPtPoly);

			XmlNode xnText = xnGraph.SelectSingleNode("a/text");
			if (xnText == null)
				return;
			XmlNode xnItemIds = xnGraph.SelectSingleNode("a/item_ids");
			if (xnItemIds == null)
				return;
			m_sId = xnItemIds.InnerText;

			XmlNode xnX = xnText.SelectSingleNode("@x");
			XmlNode xnY = xnText.SelectSingleNode("@y");

			if (xnX != null && xnY != null)
			{
				// Coordinates are parsed as doubles and truncated, e.g. "12.7" becomes 12 before
				// tx is added.
				m_ptTextTopLeft.X = (int)Convert.ToDouble(xnX.Value.ToString(), DataUtils.GenericNumberFormatInfo);
				m_ptTextTopLeft.Y = (int)Convert.ToDouble(xnY.Value.ToString(), DataUtils.GenericNumberFormatInfo); ;

				m_sText = xnText.InnerText;
				m_ptTextTopLeft.X += tx;
				m_ptTextTopLeft.Y += ty;
			}

			m_bRenderable = true;
		}
		public override NodeRepType Type
		{
			get
			{
				return NodeRepType.nrt_expanded_widget;
			}
		}
		private void DoRendering(Graphics graph, Brush brush, Font ft, Pen pn, Brush brushText)
		{
			if (m_arPtPoly == null)
				return;

			// draw the polygon and its text
			Point ptToDraw = new Point(m_ptTextTopLeft.X, m_ptTextTopLeft.Y);
			// The label is shifted up by 90% of its height and left by half its width plus 10,
			// e.g. anchor (100,50) with a 40x20 measurement draws at (70,32).
			SizeF sz = graph.MeasureString(m_sText, ft);
			ptToDraw.Y -= (int)((((float)sz.Height) * 0.9));
            ptToDraw.X -= (int)(((float)sz.Width) / 2);
            ptToDraw.X -= 10;

			// Only the first measurement is kept, so a later hover or selected font of another
			// size does not move the rectangle used for centering and text hit tests.
			if (m_bFirstRender)
			{
				m_rctTextLocation.X = ptToDraw.X;
				m_rctTextLocation.Y = ptToDraw.Y;
				m_rctTextLocation.Height = (int)sz.Height;
				m_rctTextLocation.Width = (int)sz.Width;
				m_bFirstRender = false;
			}

			if (m_arPtPoly != null)
			{
				graph.FillPolygon(brush, m_arPtPoly);
				graph.DrawPolygon(pn, m_arPtPoly);
			}
			DrawString(graph, m_sText, (int)sz.Width, ft, brushText, ptToDraw);
		}
		public int Render(Graphics graph)
		{
			if (m_bRenderable)
			{
				// Mouse-over with selection wins, then mouse-over, then selection, then the
				// default style.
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
			}
			// Returns 1 whether or not anything was drawn.
			return 1;
		}
		public override Rectangle GetRectangleToCenter()
		{
			return m_rctTextLocation;
		}

		protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
		{
			if (xnSSOSite == null)
				return null;
			// An id with an apostrophe cannot sit inside a quoted XPath literal, so it is split
			// into a concat, e.g. a'b becomes concat('a', "'", 'b').
			string sLiteral = (sId != null && sId.Contains("'"))
				? "concat('" + sId.Replace("'", "', \"'\", '") + "')"
				: "'" + sId + "'";
			// Matches any trigger in the document whose first child element has a trigger_id equal
			// to the id.
			return xnSSOSite.SelectSingleNode("//trigger[./child::*[1]/trigger_id=" + sLiteral + "]");
		}
		public bool CheckMouseOverText(Point pt, ref bool bChanged)
		{
			bChanged = false;

			GraphicsPath gpPath = new GraphicsPath();
			
			Rectangle rctToUse = m_rctTextLocation;
            // The hit area is a fixed 10 wide by 20 high box at the label's top-left corner, not
            // the measured text size; before the first render it sits at the origin.
            rctToUse.Height = 20;
            rctToUse.Width = 10;

			gpPath.AddRectangle(rctToUse);
						
            bool bWasIn = gpPath.IsVisible(pt);
			if (bWasIn != m_bMouseIsOverText)
			{
				bChanged = true;
			}
			m_bMouseIsOverText = bWasIn;
			return bWasIn;

		}
		public override bool CheckMouseOver(Point pt, ref bool bChanged)
		{
			bChanged = false;
			GraphicsPath gpPath = new GraphicsPath();
			// The polygon may never have been parsed, as the constructor can return before setting
			// it; the mouse is then never over the widget.
			if (m_arPtPoly == null)
				return false;
			gpPath.AddPolygon(m_arPtPoly);
			bool bWasIn = gpPath.IsVisible(pt);
			// bChanged reports only a transition into or out of the shape since the previous call.
			if (bWasIn != m_bMouseIsOver)
			{
				bChanged = true;
			}
			m_bMouseIsOver = bWasIn;
			return bWasIn;

		}
	}
}
