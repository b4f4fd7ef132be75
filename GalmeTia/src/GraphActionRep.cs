using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Draws one action as centered text on the graph canvas and, when its action node misses
	/// required schema parts, owns a GraphErrorRep that is placed just right of the text.
	/// </summary>
	internal class GraphActionRep : GraphObjectRep
	{
		private UIRepActionDisplayState m_oCurDisplayState;
		private string m_sText;
		private Point m_ptTopLeft;
		private bool m_bMouseIsOver;
		private Point m_ptNormalizedTopLeft = new Point();
		private Point m_ptNormalizedSize = new Point();
		private bool m_bFirstTime = true;
		private GraphErrorRep m_gerError = null;
		private Rectangle m_rctToCenter	= new Rectangle();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xnSSOSite">The xml doc for all objects.</param>
		/// <param name="sText">Text to display for this object.</param>
		/// <param name="sId">ID of the action.</param>
		/// <param name="pt">Position of the object.</param>
		/// <param name="lErrors">List of errors.</param>
		/// <param name="dsIn">Display state.</param>
		public GraphActionRep(XmlNode xnSSOSite, string sText, string sId, Point pt, List<GraphErrorRep> lErrors, DisplayState dsIn)
		{
			m_oCurDisplayState = UIRepActionDisplayState.GetDisplayStateObject(dsIn);
			m_xnSSOSite = xnSSOSite;
			m_sText = sText;
			m_sId = sId;
			m_ptTopLeft = new Point(pt.X, pt.Y);
			m_bMouseIsOver = false;
			// Runs before the center rectangle is set, so a node with schema errors adds its error
			// marker to the shared list at construction time.
			PopulateErrorList(xnSSOSite, m_sId, lErrors);
			// set center rectangle
			this.m_rctToCenter.X = this.m_ptTopLeft.X;
			this.m_rctToCenter.Y = this.m_ptTopLeft.Y;
			// Placeholder size used only until the first Render measures the real text.
			this.m_rctToCenter.Width = 100;
			this.m_rctToCenter.Height = 15;
		}

		private void PopulateErrorList(XmlNode xnSSOSite, string sId, List<GraphErrorRep> lErrors)
		{
			XmlNode xnObj = GetXmlNodeForSchemaCheck(xnSSOSite, sId);
			List<string> lMissing = null;
			bool bError = HasSchemaErrors(xnObj, out lMissing);
			if (bError == true)
			{
				// The error is created at the origin; Render moves it beside the text each time it
				// draws.
				m_gerError = new GraphErrorRep(new Point(0,0), lMissing);
				lErrors.Add(m_gerError);
			}
		}
		public override NodeRepType Type
		{
			get
			{
				return NodeRepType.nrt_action;
			}
		}
		/// <summary>
		/// Renders the action to the graphics.
		/// </summary>
		/// <param name="graph">Graphics to render to.</param>
		public void Render(Graphics graph)
		{
			if (m_bFirstTime == true)
			{
				m_bFirstTime = false;
			}
			Brush brushToUse;
			Font fontToUse;
			if (this.m_bMouseIsOver == true && this.m_bSelected == true)
			{
				brushToUse = m_oCurDisplayState.MouseOverAndSelectedBrush;
				fontToUse = m_oCurDisplayState.MouseOverAndSelectedFont;
			}
			else if (this.m_bMouseIsOver == true)
			{
				brushToUse = m_oCurDisplayState.MouseOverBrush;
				fontToUse = m_oCurDisplayState.MouseOverFont;
			}
			else if (this.m_bSelected == true)
			{
				brushToUse = m_oCurDisplayState.SelectedBrush;
				fontToUse = m_oCurDisplayState.SelectedFont;
			}
			else
			{
				brushToUse = m_oCurDisplayState.MouseNotOverBrush;
				fontToUse = m_oCurDisplayState.MouseNotOverFont;
			}

			SizeF sizef = graph.MeasureString(m_sText, fontToUse);
			Point pt = new Point();
			pt.X = m_ptTopLeft.X;
			pt.Y = m_ptTopLeft.Y;
			// make adjustments for positioning
			pt.Y -= (int)(sizef.Height * 0.75);
			pt.X -= (int)(sizef.Width / 2);
            // These values are kept for hit testing and centering, so CheckMouseOver only knows
            // the real bounds after a Render has run.
            m_ptNormalizedTopLeft = pt;
            m_ptNormalizedSize.X = (int)sizef.Width;
            m_ptNormalizedSize.Y = (int)sizef.Height;
			// set rectangle to center
			m_rctToCenter.X = m_ptNormalizedTopLeft.X;
			m_rctToCenter.Y = m_ptNormalizedTopLeft.Y;
			m_rctToCenter.Width = m_ptNormalizedSize.X;
			m_rctToCenter.Height = m_ptNormalizedSize.Y;
			// move locator
			if (this.ShowMoveLocator == true)
			{
				Point ptNormalTopLeft = pt;
				// Places the locator 2 pixels below the text, spanning its full measured width.
				ptNormalTopLeft.Y += (this.m_ptNormalizedSize.Y + 2);

				Point ptNormalBottomRight = pt;
				ptNormalBottomRight.X += this.m_ptNormalizedSize.X;
				ptNormalBottomRight.Y += (this.m_ptNormalizedSize.Y + 2);

				// Text is drawn in the plain font while the move locator shows, whatever the hover
				// or selection state.
				fontToUse = m_oCurDisplayState.MouseNotOverFont;
				DrawMoveLocator(graph, ptNormalTopLeft, ptNormalBottomRight);
			}
			// now draw text
			graph.DrawString(m_sText, fontToUse, brushToUse, pt);
			if (this.m_gerError != null)
			{
				Point ptError = new Point();
				ptError.Y = pt.Y;
				// The error marker follows the text's right edge, so it moves whenever the text or
				// font width changes.
				ptError.X = pt.X + (int)sizef.Width;
				m_gerError.SetTopLeftPoint(ptError);
			}
		}
		/// <summary>
		/// Gets the rectangle on which to center the canvas
		/// </summary>
		/// <returns>Rectangle</returns>
		public override Rectangle GetRectangleToCenter()
		{
			return this.m_rctToCenter;
		}
		/// <summary>
		/// Get the xml node to check schema requirements for.
		/// </summary>
		/// <param name="xnSSOSite">All SSOSite objects xml docfrag.</param>
		/// <param name="sId">Id of parameter or action.</param>
		/// <returns>XmlNode</returns>
		protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId)
		{
			if (xnSSOSite == null)
			{
				return null;
			}
			// Matches an action whose first child element carries the given action_id; the id is
			// quoted as an XPath literal rather than pasted in raw.
			return xnSSOSite.SelectSingleNode("//action[./child::*[1]/action_id=" + ToXPathLiteral(sId) + "]");
		}
		/// <summary>
		/// Builds an XPath string literal for the given value.
		/// </summary>
		/// <param name="sValue">Value to quote.</param>
		/// <returns>string</returns>
		private static string ToXPathLiteral(string sValue)
		{
			if (sValue == null)
			{
				return "''";
			}
			// XPath 1.0 has no escape inside a literal, so the quote style is picked to avoid the
			// one the value contains.
			if (sValue.IndexOf('\'') < 0)
			{
				return "'" + sValue + "'";
			}
			if (sValue.IndexOf('"') < 0)
			{
				return "\"" + sValue + "\"";
			}
			// A value holding both quote kinds is split at each single quote and rejoined with
			// concat, e.g. a'b"c becomes concat('a',"'",'b"c').
			return "concat('" + sValue.Replace("'", "',\"'\",'") + "')";
		}
		public override GraphObjectDndData GetDndData()
		{
			return new GraphActionDndData() {Id = m_sId};
		}
		/// <summary>
		/// Checks whether the mouse is over the image.
		/// </summary>
		/// <param name="pt">Mouse point.</param>
		/// <param name="bChanged">Changed.</param>
		/// <returns>bool</returns>
		public override bool CheckMouseOver(Point pt, ref bool bChanged)
		{
			System.Drawing.Drawing2D.GraphicsPath gpPath = new System.Drawing.Drawing2D.GraphicsPath();
			gpPath.AddRectangle(new Rectangle(m_ptNormalizedTopLeft.X, m_ptNormalizedTopLeft.Y, m_ptNormalizedSize.X, m_ptNormalizedSize.Y));
			// Reports a change only when the hover state flips, so callers can repaint just on
			// transitions.
			bool bCurMouseOver = gpPath.IsVisible(pt);
			if (bCurMouseOver != this.m_bMouseIsOver)
			{
				bChanged = true;
			}
			m_bMouseIsOver = bCurMouseOver;
			return bCurMouseOver;
		}
	}
}
