// Stand-in for Crownwood.DotNetMagic.Docking.Content of the commercial DotNetMagic docking library:
// one control or form that the docking manager shows in a docking window under a title.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    public class Content
    {
        private bool m_bCaptionBar = true;
        private bool m_bCloseButton = true;

        /// <summary>
        /// A form is turned into a child window without border so that it can sit inside the
        /// docking window; an MDI child leaves its MDI parent first.
        /// </summary>
        internal Content(Control ctrl, string sTitle)
        {
            Control = ctrl;
            Title = sTitle;
            // The size the control had before docking is the size its zone starts with.
            DisplaySize = ctrl.Size;

            Form frm = ctrl as Form;
            if (frm != null)
            {
                if (frm.MdiParent != null)
                {
                    ReleaseMdiHandlers(frm);
                    frm.MdiParent = null;
                }
                frm.TopLevel = false;
                frm.FormBorderStyle = FormBorderStyle.None;
            }
            ctrl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Mono leaves the handlers its MDI window manager put on the form's events in place when
        /// MdiParent is cleared, and they then fail on the missing parent; they are taken off first.
        /// </summary>
        private static void ReleaseMdiHandlers(Form frm)
        {
            FieldInfo fiManager = typeof(Form).GetField("window_manager", BindingFlags.Instance | BindingFlags.NonPublic);
            object oManager = fiManager == null ? null : fiManager.GetValue(frm);
            if (oManager == null)
                return;

            foreach (string sEvent in new string[] { "TextChanged", "SizeChanged", "LocationChanged", "VisibleChanged" })
            {
                MethodInfo miHandler = oManager.GetType().GetMethod("Form" + sEvent + "Handler", BindingFlags.Instance | BindingFlags.NonPublic);
                if (miHandler != null)
                    typeof(Control).GetEvent(sEvent).RemoveEventHandler(frm, Delegate.CreateDelegate(typeof(EventHandler), oManager, miHandler));
            }
            FieldInfo fiClosed = oManager.GetType().GetField("form_closed_handler", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fiClosed != null)
                frm.Closed -= (EventHandler)fiClosed.GetValue(oManager);
        }

        internal Control Control { get; private set; }

        internal string Title { get; private set; }

        internal Size DisplaySize { get; private set; }

        /// <summary>
        /// Whether the docking window shows a caption with the title while this content is selected.
        /// </summary>
        public bool CaptionBar
        {
            get { return m_bCaptionBar; }
            set
            {
                m_bCaptionBar = value;
                if (ParentWindowContent != null)
                    ParentWindowContent.UpdateView();
            }
        }

        /// <summary>
        /// Whether the caption has a close button; closing hides the content.
        /// </summary>
        public bool CloseButton
        {
            get { return m_bCloseButton; }
            set
            {
                m_bCloseButton = value;
                if (ParentWindowContent != null)
                    ParentWindowContent.UpdateView();
            }
        }

        /// <summary>
        /// True while the content is shown (ShowContent) and false once hidden (HideContent).
        /// </summary>
        public bool Visible { get; internal set; }

        /// <summary>
        /// The docking window that holds the content, null until the content is docked.
        /// </summary>
        public WindowContent ParentWindowContent { get; internal set; }
    }
}
