// Stand-in for Crownwood.DotNetMagic.Docking.DockingManager of the commercial DotNetMagic docking
// library, on plain Windows Forms: it docks contents at the left, right or bottom edge of a
// container, each in a zone with a splitter, between the container's OuterControl and
// InnerControl, shows and hides them, and offers a context menu on a right-click of a caption.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    public class DockingManager : IDisposable
    {
        /// <summary>
        /// Raised before the context menu of a caption opens; setting Cancel keeps it closed.
        /// </summary>
        public delegate void ContextMenuHandler(ContentCollection cc, ContextMenuStrip cms, CancelEventArgs cea);

        public event ContextMenuHandler ContextMenu;

        private readonly ScrollableControl m_scContainer;
        private readonly VisualStyle m_vsStyle;
        private readonly ContentCollection m_ccContents = new ContentCollection();
        private readonly List<Zone> m_lstZones = new List<Zone>();
        private ContextMenuStrip m_cmsMenu;

        public DockingManager(ScrollableControl scContainer, VisualStyle vsStyle)
        {
            m_scContainer = scContainer;
            m_vsStyle = vsStyle;
        }

        /// <summary>
        /// A docked control of the container that stays outside the docked zones (laid out before
        /// them), such as a toolbar.
        /// </summary>
        public Control OuterControl { get; set; }

        /// <summary>
        /// A docked control of the container that stays inside the docked zones (laid out after
        /// them), such as the filling editor.
        /// </summary>
        public Control InnerControl { get; set; }

        public ContentCollection Contents
        {
            get { return m_ccContents; }
        }

        /// <summary>
        /// Docks the content in a new zone at the given edge, innermost of the zones already there,
        /// and shows it.
        /// </summary>
        public void AddContentWithState(Content ct, State st)
        {
            Zone zn = new Zone(st);
            if (st == State.DockBottom)
                zn.Height = ct.DisplaySize.Height;
            else
                zn.Width = ct.DisplaySize.Width;
            zn.WindowContent = new WindowContent(this, m_vsStyle);
            zn.Controls.Add(zn.WindowContent);
            m_lstZones.Add(zn);
            PlaceZone(zn);

            AddContentToWindowContent(ct, zn.WindowContent);
        }

        /// <summary>
        /// Docks the content as a further tab of the window of the zone, and shows it.
        /// </summary>
        public void AddContentToZone(Content ct, Zone zn)
        {
            AddContentToWindowContent(ct, zn.WindowContent);
        }

        /// <summary>
        /// Docks the content as a further tab of the window, and shows it.
        /// </summary>
        public void AddContentToWindowContent(Content ct, WindowContent wc)
        {
            wc.AddContent(ct);
            ShowContent(ct);
        }

        /// <summary>
        /// Shows the content in its window and selects it; a content not docked yet is docked at
        /// the left edge.
        /// </summary>
        public void ShowContent(Content ct)
        {
            if (ct.ParentWindowContent == null)
            {
                AddContentWithState(ct, State.DockLeft);
                return;
            }

            ct.Visible = true;
            ct.ParentWindowContent.Select(ct);
            ct.ParentWindowContent.ParentZone.SetShown(true);
        }

        /// <summary>
        /// Hides the content; its zone is hidden with its last shown content. It keeps its place
        /// and comes back there on ShowContent.
        /// </summary>
        public void HideContent(Content ct)
        {
            ct.Visible = false;
            WindowContent wc = ct.ParentWindowContent;
            if (wc == null)
                return;

            wc.UpdateView();
            wc.ParentZone.SetShown(wc.HasVisibleContent);
        }

        /// <summary>
        /// Docked controls are laid out from the last of the container's collection to the first,
        /// so the zone goes just after the inner control (or first when there is none) with its
        /// splitter before it, and the outer control is moved after the zone if it stands before.
        /// </summary>
        private void PlaceZone(Zone zn)
        {
            Control.ControlCollection colControls = m_scContainer.Controls;
            m_scContainer.SuspendLayout();
            colControls.Add(zn);
            colControls.Add(zn.Splitter);

            int nIndex = 0;
            if (InnerControl != null && InnerControl.Parent == m_scContainer)
                nIndex = colControls.GetChildIndex(InnerControl) + 1;
            colControls.SetChildIndex(zn, nIndex);
            colControls.SetChildIndex(zn.Splitter, nIndex);

            if (OuterControl != null && OuterControl.Parent == m_scContainer &&
                colControls.GetChildIndex(OuterControl) < colControls.GetChildIndex(zn))
                colControls.SetChildIndex(OuterControl, colControls.GetChildIndex(zn));
            m_scContainer.ResumeLayout();
        }

        /// <summary>
        /// Offers a menu that shows or hides each content, unless a ContextMenu handler cancels it.
        /// </summary>
        internal void OnCaptionContextMenu(Point ptScreen)
        {
            if (m_cmsMenu == null)
                m_cmsMenu = new ContextMenuStrip();
            m_cmsMenu.Items.Clear();
            foreach (Content ct in m_ccContents.Items)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem(ct.Title);
                mi.Checked = ct.Visible;
                mi.Click += delegate
                {
                    if (ct.Visible)
                        HideContent(ct);
                    else
                        ShowContent(ct);
                };
                m_cmsMenu.Items.Add(mi);
            }

            CancelEventArgs cea = new CancelEventArgs();
            if (ContextMenu != null)
                ContextMenu(m_ccContents, m_cmsMenu, cea);
            if (!cea.Cancel)
                m_cmsMenu.Show(ptScreen);
        }

        /// <summary>
        /// Takes the zones (with the contents docked in them) out of the container and frees them.
        /// </summary>
        public void Dispose()
        {
            foreach (Zone zn in m_lstZones)
            {
                m_scContainer.Controls.Remove(zn.Splitter);
                m_scContainer.Controls.Remove(zn);
                zn.Splitter.Dispose();
                zn.Dispose();
            }
            m_lstZones.Clear();
            if (m_cmsMenu != null)
                m_cmsMenu.Dispose();
        }
    }
}
