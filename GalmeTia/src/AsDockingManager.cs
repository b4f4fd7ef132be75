/*
 * Extends the docking library's DockingManager with helpers that find docked panes by title in
 * Contents and show, hide or place them. InitDockedPane adds a form once per title and places it
 * beside another titled pane or at a given dock state; ShowDockedWindow and HideDockedWindow do
 * nothing for unknown titles.
 */
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;

namespace GalmeTia
{
    /// <summary>
    /// AsDockingManager provides abstraction functions to manages add/show/hide of
    /// docked panes.
    /// </summary>
    public class AsDockingManager : DockingManager
    {
        public AsDockingManager(ScrollableControl sc, VisualStyle vs)
            : base(sc, vs)
        {
        }

        public void ShowDockedWindow(string sTitle)
        {
            if (Contents[sTitle] != null)
            {
                ShowContent(Contents[sTitle]);
            }
        }

        public void HideDockedWindow(string sTitle)
        {
            if (Contents[sTitle] != null)
            {
                HideContent(Contents[sTitle]);
            }
        }

        public void InitDockedPane(AsFormWithDocHandling frmIn, string sTitle, State stPos, bool bShowClose, bool bHide,
                                   string sSameZoneAs, string sSameWindowAs, int nWidth, int nHeight)
        {
            // A title already registered is ignored, so repeated initialisation never adds a
            // second pane with that title.
            if (Contents[sTitle] != null)
                return;

            Content ctNew = Contents.Add(frmIn, sTitle);
            // Gives the form a back-reference to this manager.
            frmIn.AttachedDockingManger = this;
            ctNew.CaptionBar = true;
            ctNew.CloseButton = bShowClose;

            // Placement precedence: same zone as sSameZoneAs, else same window as sSameWindowAs,
            // else the dock state stPos; the anchor title must already be registered.
            if (sSameZoneAs != null)
            {
                bool bToHide = false;
                // A hidden anchor is shown for the AddContentToZone call and hidden again after,
                // so its visibility is left as it was.
                if (Contents[sSameZoneAs].Visible == false)
                {
                    bToHide = true;
                    ShowContent(Contents[sSameZoneAs]);
                }
                
                AddContentToZone(ctNew, ((Window)Contents[sSameZoneAs].ParentWindowContent).ParentZone);

                if (bToHide)
                    HideContent(Contents[sSameZoneAs]);
            }
            else if (sSameWindowAs != null)
            {
                // Here the anchor is shown and stays shown.
                ShowContent(Contents[sSameWindowAs]);
                AddContentToWindowContent(ctNew, Contents[sSameWindowAs].ParentWindowContent);
            }
            else
                AddContentWithState(ctNew, stPos);

            // Zero width or height leaves the zone's size as the docking library set it.
            if (nWidth != 0)
                ((Window)ctNew.ParentWindowContent).ParentZone.Width = nWidth;
            if (nHeight != 0)
                ((Window)ctNew.ParentWindowContent).ParentZone.Height = nHeight;

            // Hiding comes last, after any size has been applied to the zone.
            if (bHide)
                HideContent(ctNew);
        }
    }
}
