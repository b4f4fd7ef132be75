using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalmeTia
{
    /// <summary>
    /// Represents a *Drag-And-Drop* object to be passed on D&D operations.
    /// </summary>
    public class UIRepObjectDnDData
    {
        public UIRepObjectDnDData()
        {
        }
    }
    /// <summary>
    /// Represents an Action (or Action group) Drag-And-Drop data to be used for D&D
    /// In some cases the data comes from the Session Tree and in some other cases it comes from the Flow Chart.
    /// </summary>
    public class UIRepActionDndData : UIRepObjectDnDData
    {
        public string Id;
        public UIRepActionDndData()
        {
        }
    }
    /// <summary>
    /// Represents a Trigger (or Trigger group) Drag-And-Drop data to be used for D&D
    /// In some cases the data comes from the Session Tree and in some other cases it comes from the Flow Chart.
    /// </summary>
    public class UIRepTriggerDndData : UIRepObjectDnDData
    {
        /// <summary>
        /// The id refers to either a single trigger or a trigger group.
        /// </summary>
        public string Id; // When dragging from the tree this gets the id of the trigger or group
        public TriggerPartType DraggedPartType; // tpt_succeed, tpt_fail or tpt_any
        public UIRepTriggerDndData()
        {
        }
    }
    /// <summary>
    /// Represents a Collapsed Trigger Drag-And-Drop data to be used for D&D
    /// In some cases the data comes from the Session Tree and in some other cases it comes from the Flow Chart.
    /// </summary>
    public class UIRepCollapsedTriggerDndData : UIRepObjectDnDData
    {
        public TriggerPartType DraggedPartType; //tpt_succeed, tpt_fail or tpt_any
        /// <summary>
        /// BaseId and NextId together name the edge the collapsed trigger stands for.
        /// </summary>
        public string BaseId; // id of the node that is pointed by the enabled output (NextNode) in the current state (current state including overrides)
        public string NextId; // id of the node to which BaseId points
        public UIRepCollapsedTriggerDndData()
        {
        }
    }
    /// <summary>
    /// Error marker on the flow chart: a "!" sign whose hover text lists the schema errors.
    /// </summary>
    internal class UIRepError : UIRepObject
    {
        private bool m_bMouseIsOver;
        private List<string> m_lsErrors;
        private Point m_ptTopLeft;
        private Point m_ptNormalizedTopLeft;
        private Point m_ptNormalizedSize;

        public UIRepError(Point pt, List<string> olErrors)
        {
            m_ptTopLeft = pt;
            m_bMouseIsOver = false;
            m_lsErrors = olErrors;
        }
        public void SetTopLeftPoint(Point pt)
        {
            m_ptTopLeft = pt;
        }
        public override NodeRepType Type
        {
            get
            {
                return NodeRepType.nrt_error;
            }
        }

        public void Render(Graphics graph)
        {
            // Draw the error sign.
            string sMarker = "! ";

            SolidBrush brMarker = new SolidBrush(Color.DarkRed);


            FontStyle fStyleHeader = FontStyle.Bold;
            Font ftHeader = new Font(new FontFamily("Arial"), 12, fStyleHeader);

            //Indicating that there is an error, and hover to see the error description
            SizeF sfMarker = graph.MeasureString(sMarker, ftHeader);

            // Set the drawing location.
            Point ptMarkerOrigin = new Point();

            //Set X:
            if (ASConfig.InstalledLangIsRtl())
            {
                // In a right-to-left install the marker is drawn leftward from the anchor, shifted
                // back right by the width of three spaces.
                ptMarkerOrigin.X = this.m_ptTopLeft.X - (int)sfMarker.Width + (int)graph.MeasureString("   ", ftHeader).Width;
            }
            else
            {
                ptMarkerOrigin.X = this.m_ptTopLeft.X + 1;

            }
            //Set Y:
            ptMarkerOrigin.Y = this.m_ptTopLeft.Y - 2;

            // The drawn bounds are stored so CheckMouseOver can hit-test against them; before the
            // first Render they are empty, so nothing is hit.
            this.m_ptNormalizedTopLeft = ptMarkerOrigin;
            this.m_ptNormalizedSize.X = (int)sfMarker.Width;
            this.m_ptNormalizedSize.Y = (int)sfMarker.Height;

            DrawString(graph, sMarker, (int)sfMarker.Width, ftHeader, brMarker, ptMarkerOrigin);

        }

        public List<string> ErrorText
        {
            get
            {
                // The resource header line always comes first, even when there are no errors.
                List<string> olText = new List<string>();
                string sFirstLine = ASResourceProvider.GetInstance().GetString("AS_RES_SchemaErrorFirstLine");
                olText.Add(sFirstLine);
                if (m_lsErrors != null && m_lsErrors.Count > 0)
                {
                    int iErrorCount = 0;
                    foreach (string sError in m_lsErrors)
                    {
                        ++iErrorCount;
                        // Errors are numbered from 1 and indented, e.g. the second becomes "  2. "
                        // followed by its text.
                        sFirstLine = "  " + iErrorCount.ToString() + ". ";
                        sFirstLine += sError;
                        olText.Add(sFirstLine);
                    }
                }
                return olText;
            }
        }

        /// <summary>
        /// returns true if mouse is over the error sign
        /// </summary>
        public override bool CheckMouseOver(Point pt, ref bool bChanged)
        {
            System.Drawing.Drawing2D.GraphicsPath oMouseOverPath = new System.Drawing.Drawing2D.GraphicsPath();
            oMouseOverPath.AddRectangle(new Rectangle(this.m_ptNormalizedTopLeft.X, this.m_ptNormalizedTopLeft.Y, this.m_ptNormalizedSize.X, this.m_ptNormalizedSize.Y));
            //Set found based on Path IsVisible:
            bool bFound = oMouseOverPath.IsVisible(pt);

            // Update with the found outcome:
            if (bFound != m_bMouseIsOver)
                bChanged = true;

            m_bMouseIsOver = bFound;

            return bFound;
        }
    }

    /// <summary>
    /// A class implements basic functionality for lists of playable UI.Objects
    /// </summary>
    class PlayableUIObjList<T> : List<T> where T : PlayableUIRepObject
    {
        /// <summary>
        /// Searches for a specific PlayableUIRepObject in the list and returns it.
        /// </summary>
        /// <param name="id">the id of the PlayableUIRepObject to find.</param>
        /// <returns>a specific PlayableUIRepObject in the list, or null if not found.</returns>
        public T Find(string id)
        {
            // Uses ordinal string equality, and returns the first match, or default(T) when none
            // matches.
            return base.Find(delegate(T item)
            {
                PlayableUIRepObject uiro = (PlayableUIRepObject)item;
                return uiro.Id == id;
            });
        }
        /// <summary>
        /// changes the Playback Status of all PlayableUIRepObjects in the list to unplayed.
        /// </summary>
        public void ClearPlaybackStatus()
        {
            foreach (T item in this)
                item.MarkUnplayed();
        }
    }

    public abstract class UIRepObjectDisplayState
    {
        public static int FontSize
        {
            // Read from configuration on every access, so a size change takes effect the next time
            // a font is refreshed.
            get { return (int)ASConfig.GetSMFontSizeForGraphObj(); }
        }
        public static GraphicsUnit FontGraphUnit
        {
            get { return GraphicsUnit.Pixel; }
        }

        protected void RefreshFontSize(ref Font ft)
        {
            // A new Font is built only when the size differs, keeping family, style and unit; the
            // caller's reference is replaced.
            if (ft.Size != FontSize)
                ft = new Font(ft.FontFamily, FontSize, ft.Style, ft.Unit);
        }
    }
    public abstract class UIRepStateDisplayState : UIRepObjectDisplayState
    {
        /// <summary>
        /// One shared instance per display state, so every state node uses the same brush, pen and
        /// font objects.
        /// </summary>
        private static UIRepStateDisplayState m_surStateDisplayStateEnabled = new UIRepStateDisplayStateEnabled();
        private static UIRepStateDisplayState m_surStateDisplayStateDisabled = new UIRepStateDisplayStateDisabled();
        private static UIRepStateDisplayState m_surStateDisplayStateFaded = new UIRepStateDisplayStateFaded();

        public abstract Brush MouseOverAndSelectedBrush { get; }
        public abstract Brush SelectedBrush { get; }
        public abstract Brush MouseOverBrush { get; }
        public abstract Brush UnselectedBrush { get; }
        public abstract Pen MouseOverAndSelectedBorderPen { get; }
        public abstract Pen MouseOverBorderPen { get; }
        public abstract Pen SelectedBorderPen { get; }
        public abstract Pen MouseNotOverBorderPen { get; }
        public virtual Brush PlayedBrush { get; set; }
        public virtual Pen PlayedBorderPen { get; set; }

        public abstract Font MouseOverAndSelectedTextFont { get; }
        public abstract Font SelectedTextFont { get; }
        public abstract Font MouseOverTextFont { get; }
        public abstract Font MouseNotOverTextFont { get; }
        public abstract Brush MouseOverAndSelectedTextBrush { get; }
        public abstract Brush MouseOverTextBrush { get; }
        public abstract Brush SelectedTextBrush { get; }
        public abstract Brush MouseNotOverTextBrush { get; }

        public static UIRepStateDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            switch (dsIn)
            {
                case DisplayState.ds_disabled:
                    return m_surStateDisplayStateDisabled;
                case DisplayState.ds_enabled:
                    return m_surStateDisplayStateEnabled;
                case DisplayState.ds_faded:
                    return m_surStateDisplayStateFaded;
                // Any DisplayState other than disabled, enabled or faded yields null, and callers
                // must handle that.
                default:
                    return null;
            }
        }
    }
}
