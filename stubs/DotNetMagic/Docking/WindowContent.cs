// Stand-in for Crownwood.DotNetMagic.Docking.WindowContent of the commercial DotNetMagic docking
// library: a docking window showing one or more contents, one at a time, with a caption bar
// (title, close button) above and a row of tabs below once more than one content is shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    public class WindowContent : Window
    {
        private readonly DockingManager m_dmManager;
        private readonly List<Content> m_lstContents = new List<Content>();
        private Content m_ctSelected;
        private readonly Panel m_pnlCaption = new Panel();
        private readonly Label m_lblTitle = new Label();
        private readonly Button m_btnClose = new Button();
        private readonly Panel m_pnlBody = new Panel();
        private readonly FlowLayoutPanel m_flpTabs = new FlowLayoutPanel();

        internal WindowContent(DockingManager dm, VisualStyle vs)
        {
            m_dmManager = dm;
            Dock = DockStyle.Fill;

            m_pnlCaption.Dock = DockStyle.Top;
            m_pnlCaption.Height = 20;
            m_pnlCaption.BackColor = vs == VisualStyle.IDE2005 ? SystemColors.ActiveCaption : SystemColors.ControlDark;
            m_lblTitle.Dock = DockStyle.Fill;
            m_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lblTitle.ForeColor = SystemColors.ActiveCaptionText;
            m_lblTitle.MouseUp += OnCaptionMouseUp;
            m_btnClose.Dock = DockStyle.Right;
            m_btnClose.Width = 20;
            m_btnClose.Text = "x";
            m_btnClose.FlatStyle = FlatStyle.Flat;
            m_btnClose.FlatAppearance.BorderSize = 0;
            m_btnClose.ForeColor = m_lblTitle.ForeColor;
            m_btnClose.Click += delegate { m_dmManager.HideContent(m_ctSelected); };
            m_pnlCaption.Controls.Add(m_lblTitle);
            m_pnlCaption.Controls.Add(m_btnClose);

            m_pnlBody.Dock = DockStyle.Fill;
            m_flpTabs.Dock = DockStyle.Bottom;
            m_flpTabs.Height = 24;
            m_flpTabs.Visible = false;

            // Docked controls are laid out from the last one added to the first: caption and tabs
            // first, the body fills what is left.
            Controls.Add(m_pnlBody);
            Controls.Add(m_flpTabs);
            Controls.Add(m_pnlCaption);
        }

        internal void AddContent(Content ct)
        {
            m_lstContents.Add(ct);
            ct.ParentWindowContent = this;
            m_pnlBody.Controls.Add(ct.Control);

            Button btnTab = new Button();
            btnTab.Text = ct.Title;
            btnTab.AutoSize = true;
            btnTab.FlatStyle = FlatStyle.Flat;
            btnTab.Tag = ct;
            btnTab.Click += delegate { Select(ct); };
            m_flpTabs.Controls.Add(btnTab);
        }

        internal void Select(Content ct)
        {
            m_ctSelected = ct;
            UpdateView();
        }

        /// <summary>
        /// True while at least one of its contents is shown.
        /// </summary>
        internal bool HasVisibleContent
        {
            get { return m_lstContents.Exists(ct => ct.Visible); }
        }

        /// <summary>
        /// Shows the selected content (or, when it is hidden, the first shown one) and its caption,
        /// hides the others, and shows a tab for each shown content when there are several.
        /// </summary>
        internal void UpdateView()
        {
            if (m_ctSelected == null || !m_ctSelected.Visible)
                m_ctSelected = m_lstContents.Find(ct => ct.Visible);

            int nShown = 0;
            foreach (Button btnTab in m_flpTabs.Controls)
            {
                Content ct = (Content)btnTab.Tag;
                btnTab.Visible = ct.Visible;
                btnTab.FlatAppearance.BorderSize = ct == m_ctSelected ? 2 : 1;
                if (ct.Visible)
                    nShown++;
            }
            m_flpTabs.Visible = nShown > 1;

            foreach (Content ct in m_lstContents)
            {
                if (ct != m_ctSelected)
                    ct.Control.Visible = false;
            }
            if (m_ctSelected == null)
                return;

            m_ctSelected.Control.Visible = true;
            m_lblTitle.Text = m_ctSelected.Title;
            m_pnlCaption.Visible = m_ctSelected.CaptionBar;
            m_btnClose.Visible = m_ctSelected.CloseButton;
        }

        private void OnCaptionMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                m_dmManager.OnCaptionContextMenu(m_lblTitle.PointToScreen(e.Location));
        }
    }
}
