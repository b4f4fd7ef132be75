/*
 * Builds a clickable polygon with a text label from an XML widget element, shifting all
 * coordinates by the tx, ty offset. The constructor reads the title, polygon and text position.
 * Render picks a brush, font and pen set from the hover and selection flags and hands them to
 * DoRendering. The first DoRendering call records the label rectangle, which GetRectangleToCenter
 * and CheckMouseOverText read, so until then both see an empty rectangle at (0,0). CheckMouseOver
 * sets the hover flag that the next Render call reads.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace GalmeTia {
  internal class UIRepWidget : UIRepObject {
    UIRepWidgetDisplayState m_oCurDisplayState;
    protected string m_sText;
    protected Point[] m_arPtPoly;
    protected Point m_ptTopLeft;
    bool m_bMouseIsOver;
    bool m_bMouseIsOverText;
    protected bool m_bRenderable;
    protected bool m_bFirstRender;
    protected Rectangle m_rctTextLocation;

    UIRepError m_gerError;

    #region Class Properties
    public override NodeRepType Type {
      get { return NodeRepType.nrt_widget; }
    }
    #endregion

    public UIRepWidget(XmlNode xnSSOSite, XmlNode xnWidget, int tx, int ty, DisplayState dsIn) {
      m_oCurDisplayState = UIRepWidgetDisplayState.GetDisplayStateObject(DisplayState.ds_enabled);
      m_xnSSOSite = xnSSOSite;
      m_bFirstRender = true;
      m_sId = "";
      m_rctTextLocation = new Rectangle(0, 0, 0, 0);

      // The title text becomes the id; if there is no title element, the id stays empty.
      XmlNode xnTitle = xnWidget.SelectSingleNode("title");
      if (xnTitle != null)
        m_sId = xnTitle.InnerText;

      // The ".//" form finds the first polygon at any depth below the widget element.
      XmlNode xnPolygon = xnWidget.SelectSingleNode(".//polygon");
      // make it a polygon shape
      if (xnPolygon != null) {
        GetPolygonData(xnPolygon, tx, ty, out m_arPtPoly);
      }

      XmlNode xnText = xnWidget.SelectSingleNode(".//text");
      if (xnText != null) {
        m_sText = xnText.InnerText;

        Point ptLoc = new Point();
        XmlNode xnx = xnText.SelectSingleNode("@x");
        XmlNode xny = xnText.SelectSingleNode("@y");
        // Both attributes must be present; otherwise m_ptTopLeft keeps its default (0,0). The
        // values are parsed as doubles and then truncated, so x="10.7" with tx=5 gives 10+5=15.
        if (xnx != null && xny != null) {
          ptLoc.X = (int) System.Convert.ToDouble(xnx.Value.ToString(), DataUtils.GenericNumberFormatInfo);
          ptLoc.Y = (int) System.Convert.ToDouble(xny.Value.ToString(), DataUtils.GenericNumberFormatInfo);

          ptLoc.X += tx;
          ptLoc.Y += ty;
          m_ptTopLeft.X = ptLoc.X;
          m_ptTopLeft.Y = ptLoc.Y;
        }
      }

      m_bRenderable = true;
    }

    /// <summary>
    /// Does nothing when no polygon was parsed. m_ptTopLeft acts as the label's bottom-centre
    /// anchor. For example, with anchor (100,50) and text measuring 40x20, the text starts at
    /// X=100-20=80 and Y=50-17=33.
    /// </summary>
    void DoRendering(Graphics graph,
                         Brush brush, Font arial, Pen pen, Brush brushText) {
      if (m_arPtPoly == null) {
        return;        // it is NOT a polygon widget
      }
      SizeF size = graph.MeasureString(m_sText, arial);
      Point ptStart = new Point();
      ptStart.X = m_ptTopLeft.X;
      ptStart.Y = m_ptTopLeft.Y;
      ptStart.Y -= (int) (size.Height * 0.85);
      ptStart.X -= (int) (size.Width / 2.0f);

      // The rectangle is taken only on the first draw, using that draw's font. Later renders in a
      // different state do not resize it.
      if (m_bFirstRender) {
        m_rctTextLocation.X = ptStart.X;
        m_rctTextLocation.Y = ptStart.Y;
        m_rctTextLocation.Height = (int) size.Height;
        m_rctTextLocation.Width = (int) size.Width;
        m_bFirstRender = false;
      }

      graph.FillPolygon(brush, m_arPtPoly);
      graph.DrawPolygon(pen, m_arPtPoly);
      DrawString(graph, m_sText, (int) size.Width, arial, brushText, ptStart);

      if (m_bFirstRender) {
        m_bFirstRender = false;
      }

    }

    /// <summary>
    /// States are tried in priority order: hovered and selected, hovered, selected, then neither.
    /// The call returns the success code whether or not anything was drawn.
    /// </summary>
    public int Render(Graphics graph) {
      if (m_bRenderable) {
        if (m_bMouseIsOver && m_bSelected) {
          DoRendering(graph,
                         m_oCurDisplayState.MouseOverAndSelectedBrush,
                         m_oCurDisplayState.MouseOverAndSelectedTextFont,
                         m_oCurDisplayState.MouseOverAndSelectedBorderPen,
                         m_oCurDisplayState.MouseOverAndSelectedTextBrush);

        } else if (m_bMouseIsOver) {
          DoRendering(graph,
                         m_oCurDisplayState.MouseOverBrush,
                         m_oCurDisplayState.MouseOverTextFont,
                         m_oCurDisplayState.MouseOverBorderPen,
                         m_oCurDisplayState.MouseOverTextBrush);

        } else if (m_bSelected) {
          DoRendering(graph,
                         m_oCurDisplayState.SelectedBrush,
                         m_oCurDisplayState.SelectedTextFont,
                         m_oCurDisplayState.SelectedBorderPen,
                         m_oCurDisplayState.SelectedTextBrush);

        } else {
          DoRendering(graph,
                         m_oCurDisplayState.UnselectedBrush,
                         m_oCurDisplayState.MouseNotOverTextFont,
                         m_oCurDisplayState.MouseNotOverBorderPen,
                         m_oCurDisplayState.MouseNotOverTextBrush);
        }
      }

      return (int) UIRepErrorCode.rc_success;
    }

    public override Rectangle GetRectangleToCenter() {
      return m_rctTextLocation;
    }

    protected XmlNode GetXmlNodeForSchemaCheck(XmlNode xnSSOSite, string sId) {
      if (xnSSOSite == null) {
        return null;
      }
      // Because the path starts with "//", it searches the whole document and returns the first
      // trigger whose first child element has a trigger_id equal to sId.
      XmlNode xnTrigger = xnSSOSite.SelectSingleNode(
          "//trigger[./child::*[1]/trigger_id='" + sId + "']");
      return xnTrigger;
    }

    /// <summary>
    /// The hit area is a fixed 10-wide, 20-tall box at the recorded text origin, not the measured
    /// text size.
    /// </summary>
    public bool CheckMouseOverText(Point pt, ref bool bChanged) {
      bChanged = false;
      GraphicsPath gp = new GraphicsPath();
      Rectangle rct = m_rctTextLocation;
      rct.Height = 20;
      rct.Width = 10;
      gp.AddRectangle(rct);
      bool bTmpMouseIsOverText = gp.IsVisible(pt);
      // bChanged is set only when the hover state flips between calls.
      if (bTmpMouseIsOverText != m_bMouseIsOverText) {
        bChanged = true;
      }
      m_bMouseIsOverText = bTmpMouseIsOverText;
      return bTmpMouseIsOverText;
    }

    public override bool CheckMouseOver(Point pt, ref bool bChanged) {
      bChanged = false;
      GraphicsPath gp = new GraphicsPath();
      // For a widget with no polygon element m_arPtPoly is null and the path stays empty.
      if (m_arPtPoly != null)
        gp.AddPolygon(m_arPtPoly);
      // With an empty path, IsVisible is false, so a widget without a polygon never reports hover.
      bool bTmpMouseIsOver = gp.IsVisible(pt);
      if (bTmpMouseIsOver != m_bMouseIsOver) {
        bChanged = true;
      }
      m_bMouseIsOver = bTmpMouseIsOver;
      return bTmpMouseIsOver;
    }
  }
}
