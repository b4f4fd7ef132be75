/*
 * Builds a drawable state node from an XML fragment that has ellipse, text and title children,
 * shifted by a translation (tx, ty). It then paints the node and hit-tests the mouse against it.
 * The constructor reads the shape through GetEllipseData and reads the label position. It marks
 * the node renderable only when at least one ellipse is present, and Render draws nothing until
 * then. CheckMouseOver stores the hover flag, and Render combines it with the inherited selection
 * flag to pick one of four brush, pen and font sets. Two or more ellipses mark a start state,
 * which gets an inner outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for GraphStateRep.
	/// </summary>
	internal class GraphStateRep : GraphObjectRep
	{
		#region member variables
		//
		// members
		//
		private GraphStateRepState m_oCurDisplayState;

		// non static so it's customizable
		private bool  m_bStartState = false;

		/// <summary>
		/// Outer ellipse size in pixels, twice the rx and ry that GetEllipseData reads, so rx 20
		/// and ry 15 give 40 by 30.
		/// </summary>
		private int      m_nHeight = 0;
		private int      m_nWidth = 0;
		// inside circle
		private  int   m_nHeightInside = 0; 
		/// <summary>
		/// Inner ellipse size, filled only for a start state, from the second ellipse element.
		/// </summary>
		private  int   m_nWidthInside = 0; 
		private Point[] m_arPtPoly = null;
		private Point[] m_arPtPolyInside = null;
		/// <summary>
		/// Top-left corners of the outer and inner bounding boxes, already shifted by the
		/// translation.
		/// </summary>
		private Point m_ptTopLeft = new Point(0,0);
		private Point m_ptTopLeftInside = new Point(0,0);
		private String m_sText = "";

		/// <summary>
		/// Label bounds, captured only on the first Render call that draws, with the font chosen
		/// for that call.
		/// </summary>
		private Rectangle m_rctTextLocation; 
		/// <summary>
		/// Set only when the constructor found at least one ellipse; Render returns 0 while it is
		/// false.
		/// </summary>
		private bool m_bRenderable;
		/// <summary>
		/// Label anchor, taken from the text element's x and y plus the translation; Render centres
		/// the string horizontally on it.
		/// </summary>
		private Point m_ptTextTopLeft;
		/// <summary>
		/// Hover flag that CheckMouseOver writes and Render reads.
		/// </summary>
		private bool m_bMouseIsOver;
		private bool  m_bFirstRender;
		#endregion member variables

		#region Public Interface

		public override NodeRepType Type
		{
			get
            {
                return NodeRepType.nrt_state;
            }
		}

		/// <summary>
		/// Returns 1 after drawing and 0 when the node is not renderable. Hover with selection
		/// takes precedence, then hover alone, then selection alone, then the plain set.
		/// </summary>
		public int Render( System.Drawing.Graphics graph )
		{
			// Anti-aliasing is set on the caller's Graphics even when nothing gets drawn.
			graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if( m_bRenderable )
			{

				Brush     stateFillBrush  = null;
				Font      stateTextFont   = null;
				Pen       stateFillPen    = null;
				Brush     stateTextBrush  = null;

				if( m_bMouseIsOver && m_bSelected )
				{
					stateFillBrush  = m_oCurDisplayState.MouseOverAndSelectedBrush;
					stateTextFont   = m_oCurDisplayState.MouseOverAndSelectedTextFont;
					stateFillPen    = m_oCurDisplayState.MouseOverAndSelectedBorderPen;
					stateTextBrush  = m_oCurDisplayState.MouseOverAndSelectedTextBrush;
				}
				else if( m_bMouseIsOver )
				{
					stateFillBrush  = m_oCurDisplayState.MouseOverBrush;
					stateTextFont   = m_oCurDisplayState.MouseOverTextFont;
					stateFillPen    = m_oCurDisplayState.MouseOverBorderPen;
					stateTextBrush  = m_oCurDisplayState.MouseOverTextBrush;
				}
				else if( m_bSelected )
				{
					stateFillBrush  = m_oCurDisplayState.SelectedBrush;
					stateTextFont   = m_oCurDisplayState.SelectedTextFont;
					stateFillPen    = m_oCurDisplayState.SelectedBorderPen;
					stateTextBrush  = m_oCurDisplayState.SelectedTextBrush;
				}
				else
				{
					stateFillBrush  = m_oCurDisplayState.UnselectedBrush;
					stateTextFont   = m_oCurDisplayState.MouseNotOverTextFont;
					stateFillPen    = m_oCurDisplayState.MouseNotOverBorderPen;
					stateTextBrush  = m_oCurDisplayState.MouseNotOverTextBrush;
				}


 				// The fill goes first and the outline second, so the border stays on top of the
 				// fill.
 				graph.FillEllipse(stateFillBrush, m_ptTopLeft.X,
					m_ptTopLeft.Y, m_nWidth, m_nHeight);
 				graph.DrawEllipse( stateFillPen, m_ptTopLeft.X,
					m_ptTopLeft.Y, m_nWidth, m_nHeight );
				// The inner outline uses the same pen and is not filled, so it shows over the
				// outer fill.
				if( m_bStartState )
				{
 					graph.DrawEllipse( stateFillPen, m_ptTopLeftInside.X,
						m_ptTopLeftInside.Y, m_nWidthInside, m_nHeightInside );
				}
				// Working copy of the anchor; the shifts below must not move the stored field.
				Point ptText = new Point( m_ptTextTopLeft.X, m_ptTextTopLeft.Y );
				SizeF size = graph.MeasureString( m_sText, stateTextFont );
				// The string is raised by 90% of its measured height and moved left by half its
				// width. An anchor of (100, 50) with a 40 by 20 measurement draws at (80, 32).
				ptText.Y -= (int)( ( size.Height ) * .9);
				ptText.X -= (int)( ( size.Width ) / 2 );
                if ( m_bFirstRender )
                {
					m_rctTextLocation.X = ptText.X;
					m_rctTextLocation.Y = ptText.Y;
					m_rctTextLocation.Height = (int)size.Height;
					m_rctTextLocation.Width = (int)size.Width;
					m_bFirstRender = false;
				}
				graph.DrawString( m_sText, stateTextFont, stateTextBrush, ptText );
				return 1;
			}

			return 0;
		}


		/// <summary>
		/// Constructor for state representation
		/// </summary>
		/// <param name="xnState"></param>
		/// <param name="tx"></param>
		/// <param name="ty"></param>
		/// <param name="dsIn"></param>
		public GraphStateRep( XmlNode xnState, int tx, int ty, DisplayState dsIn )
		{

			// Colours start from dsIn; a label beginning with ':' later replaces them with the
			// faded set.
			m_oCurDisplayState = GraphStateRepState.GetStateRepDisplayState( dsIn );
			m_bFirstRender = true;
			XmlNode xnTitle;
			XmlNode xnTextX;
			XmlNode xnTextY;
			m_bStartState = false;

			m_ptTextTopLeft = new Point();
			m_rctTextLocation = new Rectangle( 0, 0, 0, 0);
			// Two or more ellipse elements make a start state, with the second one as the inner
			// outline; the first always gives the outer shape.
			XmlNodeList nlE = xnState.SelectNodes( "ellipse" );
            if( nlE.Count > 1)
            {
                // if it has more than one ellipse, it's a start state
                // use 2nd ellipse code to draw inner ellipse
				m_bStartState = true;
                GetEllipseData( tx, ty, nlE[ 1 ], ref m_ptTopLeftInside,
                            ref m_nWidthInside, ref m_nHeightInside );

            }
			// With no ellipse the constructor stops here, so m_bRenderable stays false and the
			// text and title are never read.
			if( nlE.Count > 0)
			{
				GetEllipseData( tx, ty, nlE[ 0 ], ref m_ptTopLeft,
					ref m_nWidth, ref m_nHeight );
			}
			else
				return;
			// The label is read only when the text element has both x and y attributes. The values
			// may be fractional; they are parsed with the shared number format and truncated
			// toward zero.
			XmlNode xn  = xnState.SelectSingleNode( "text" );
			if( xn != null)
			{
				xnTextX = xn.SelectSingleNode( "@x" );
				xnTextY = xn.SelectSingleNode( "@y" );
				if( xnTextX != null && xnTextY != null )
				{
					m_ptTextTopLeft.X = (int)Convert.ToDouble( xnTextX.Value.ToString(), DataUtils.GenericNumberFormatInfo );
					m_ptTextTopLeft.Y = (int)Convert.ToDouble( xnTextY.Value.ToString(), DataUtils.GenericNumberFormatInfo );
					m_sText = xn.InnerText;
					// A leading '|' or ':' is removed only when the text is longer than one
					// character, so a label of just ':' stays as it is. The ':' prefix also
					// switches to the faded display state.
					if( m_sText.Length > 1 && m_sText.Substring( 0, 1 ) == "|" )
						m_sText = m_sText.Substring( 1 );
					// hack to internalize matched-state fade effect
					else if( m_sText.Length > 1 && m_sText.Substring( 0, 1 ) == ":" )
					{
						m_sText = m_sText.Substring( 1 );
						m_oCurDisplayState = GraphStateRepState.GetStateRepDisplayState( DisplayState.ds_faded );
					}
                    // The translation is added after parsing so the anchor is in the same space as
                    // the ellipse corners.
                    m_ptTextTopLeft.X += tx;
                    m_ptTextTopLeft.Y += ty;
				}
			}

			// Without a title element the inherited id is left unchanged.
			xnTitle = xnState.SelectSingleNode( "title" );
			if( xnTitle != null) 
				m_sId = xnTitle.InnerText;

            m_bRenderable = true;

		}

		/// <summary>
		/// Turns an ellipse's centre (cx, cy) and radii (rx, ry) into a bounding box: centre minus
		/// radii plus translation, with a size of twice the radii. With tx 10, ty 5, cx 100, cy 60,
		/// rx 30 and ry 20, the box starts at (80, 45) and measures 60 by 40. A null node leaves
		/// every output unchanged.
		/// </summary>
		private void GetEllipseData( int tx, int ty, XmlNode xnE,
			ref Point ptTopLeft, ref int nWidth, ref int nHeight )
		{
			if( xnE == null)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Passed ellipse xml node is null" );
				return;
			}
			XmlNode cxNode = null;
			XmlNode cyNode = null;
			XmlNode rxNode = null;
			XmlNode ryNode = null;

			// set defaults to prevent incurring undefined values
			string szCx = "0"; 
			// A missing attribute counts as "0", so an absent radius gives a zero-size box rather
			// than an exception.
			string szCy = "0"; 
			string szRx = "0"; 
			string szRy = "0"; 
			int cx = 0;
			int cy = 0;
			int rx = 0;
			int ry = 0;
            int nX;
            int nY;

			if( xnE != null)
			{
				cxNode = xnE.SelectSingleNode( "@cx" );
				cyNode = xnE.SelectSingleNode( "@cy" );
				rxNode = xnE.SelectSingleNode( "@rx" );
				ryNode = xnE.SelectSingleNode( "@ry" );
				if ( cxNode != null )
					szCx = cxNode.Value.ToString();
				if ( cyNode != null )
					szCy = cyNode.Value.ToString();
				if ( rxNode != null )
					szRx = rxNode.Value.ToString();
				if ( ryNode != null )
					szRy = ryNode.Value.ToString();
				// Each value is parsed as a double and truncated, so a radius of 12.7 becomes 12
				// and gives a width of 24.
				cx = (int)Convert.ToDouble( szCx, DataUtils.GenericNumberFormatInfo );
				cy = (int)Convert.ToDouble( szCy, DataUtils.GenericNumberFormatInfo );
				rx = (int)Convert.ToDouble( szRx, DataUtils.GenericNumberFormatInfo );
				ry = (int)Convert.ToDouble( szRy, DataUtils.GenericNumberFormatInfo );
                nX =  cx - rx;
                nY =  cy - ry;

                ptTopLeft.X = tx + nX;
                ptTopLeft.Y = ty + nY;

                nWidth = rx * 2;
                nHeight = ry *2 ;				
			}
		}

		/// <summary>
		/// Hit-tests against the outer ellipse only. bChanged is true when the hover state differs
		/// from the previous call, and the new state is stored for Render.
		/// </summary>
		public override bool CheckMouseOver(Point pt, ref bool bChanged)
		{
			bChanged = false;
            GraphicsPath currGraphPath = new GraphicsPath();
            currGraphPath.AddEllipse(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
            bool bRetVal = currGraphPath.IsVisible(pt);

			if(bRetVal != m_bMouseIsOver)
				bChanged = true;
			m_bMouseIsOver = bRetVal;
			return bRetVal;
		}

		/// <summary>
		/// Gives the outer ellipse's bounding box as the area to centre on; the inner ellipse and
		/// the label are not included.
		/// </summary>
		public override System.Drawing.Rectangle GetRectangleToCenter()
		{
            Rectangle rec = new Rectangle(m_ptTopLeft.X, m_ptTopLeft.Y, m_nWidth, m_nHeight);
			return rec;
		}


		#endregion Public Interface

	}
}
