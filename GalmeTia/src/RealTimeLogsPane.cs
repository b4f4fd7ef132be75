/*
 * Shows log lines as controls in a flow panel, capped at 500, beside a name/value list, and
 * replays them by moving a highlight under an external PlaybackTimer. After ConnectToTimer, timer
 * ticks and stops are marshalled onto the UI thread. A tick highlights the control at
 * m_pbCurrentIndex and reports its first playable link to RealTimeLogViewer.
 * GetTimeIntervalForNextPlay derives the delay before the next line from the timestamps of
 * adjacent lines. MoveCurrentPlayedLogIndexToNext advances the index and raises
 * NoMoreControlToPlayEvent, which is wired to the timer, once the lines run out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

using LogUtils;

namespace GalmeTia
{
    public partial class RealTimeLogsPane : BidiControl
    {
        #region Data members
        /// <summary>
        /// Upper bound on controls kept in m_flpLogs; when it is reached, AddControl disposes the
        /// oldest control before adding the new one.
        /// </summary>
        private static int ms_nMaxLinkLabels = 500;
        /// <summary>
        /// Position of the control being played; reset to 0 by the constructor, ConnectToTimer and
        /// StopInternal.
        /// </summary>
        private int m_pbCurrentIndex;
        private PlaybackTimer m_timer;
        /// <summary>
        /// Built once in the constructor and reused for every Invoke in OnTick.
        /// </summary>
        private PlaybackHandler m_hTickInternal;
        private ContextMenu m_cmFlowPanel = new ContextMenu {RightToLeft = ASConfig.InstalledLangIsRtl() ? 
            (System.Windows.Forms.RightToLeft.Yes) : (System.Windows.Forms.RightToLeft.No)};
        #endregion

        #region Construction/Intialization
        public RealTimeLogsPane()
        {
            InitializeComponent();
            MenuItem miCopy = new MenuItem();
            miCopy.Text = ASResourceProvider.GetInstance().GetString("AS_RES_CopyLogsToClipboard");
            miCopy.Click +=miCopy_Click;
            m_cmFlowPanel.MenuItems.Add(miCopy);
            // While this is null, the close-all link does nothing; SetParentTabCtrl supplies the
            // tab control.
            m_tbcParent = null;
            m_pbCurrentIndex = 0;
            m_hTickInternal = new PlaybackHandler(TickInternal);
        }

        #endregion

        #region Copy context menu implementation
        /// <summary>
        /// Joins the Text of every control in display order, each followed by CRLF, so lines "a"
        /// and "b" give "a\r\nb\r\n" and an empty panel gives an empty string; passing false means
        /// the data is not kept on the clipboard after the process exits.
        /// </summary>
        private void miCopy_Click(object sender, EventArgs ea)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Control c in m_flpLogs.Controls)
            {
                sb.Append(c.Text);
                sb.Append("\r\n");
            }
            Clipboard.SetDataObject(sb.ToString(), false);
        }
        #endregion 

        #region Close LinkLabel Methods
        public void SetParentTabCtrl(TabControl tbIn)
        {
            m_tbcParent = tbIn;
        }
        #endregion
        #region Flow Panel accessors
        public FlowLayoutPanel InnerPanel
        {
            get
            {
                return m_flpLogs;
            }
        }
        #endregion
        #region Timer Implementation
        /// <summary>
        /// AddControl with suspendLayout false does no layout of its own; this method and
        /// ResumeFlowLayout let a batch of such adds be laid out once.
        /// </summary>
        public void SuspendFlowLayout()
        {
            m_flpLogs.SuspendLayout();
        }

        public void ResumeFlowLayout()
        {
            m_flpLogs.ResumeLayout(false);
            m_flpLogs.PerformLayout();
            // Scrolls to the first, oldest control rather than the newest.
            if (m_flpLogs.Controls.Count > 0)
                m_flpLogs.ScrollControlIntoView(m_flpLogs.Controls[0]);
        }
        #endregion Timer Implementaion

        #region LinkLabel Add/Remove
        public event CloseLinkClickedHandler CloseLinkClicked = null;
        #region CloseLink Click Event Handling
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if ((CloseLinkClicked != null /* delegates mapped for this event */))
            {
                CloseLinkClicked();
            }
        }
        /// <summary>
        /// Closes every tab but one by selecting the last tab and raising CloseLinkClicked; each
        /// raise must remove a tab, because the loop ends only when Controls.Count drops to 1.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_tbcParent == null)
                return;
            if (m_tbcParent.Controls.Count <= 1)
                return;
        
            while (m_tbcParent.Controls.Count > 1)
            {
                    m_tbcParent.SelectedIndex = m_tbcParent.Controls.Count - 1;
                    CloseLinkClicked();
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClearLogPane();
        }
        /// <summary>
        /// Disposing a control removes it from m_flpLogs, so index 0 moves on to the next control
        /// until the panel is empty. Each font is disposed too, because AddControl gives every
        /// control its own Font.
        /// </summary>
        public void ClearLogPane()
        {
            if (m_flpLogs != null)
                while (m_flpLogs.Controls.Count > 0)
                {
                    // Read before the control is disposed so that the font can still be released
                    // afterwards.
                    System.Drawing.Font oldFont = m_flpLogs.Controls[0].Font;
                    m_flpLogs.Controls[0].Dispose();
                    oldFont.Dispose();
                }
            if (m_lvNameValue != null)
                m_lvNameValue.Items.Clear();
        }
        #endregion
        #endregion

        #region Combobox Selection
        public event ColorComboSelectionChangedHandler ColorComboSelectionChanged;

        /// <summary>
        /// Only comboBox2 is wired to this handler, so changing comboBox1 alone raises nothing. The
        /// event fires only when both combos have a selection and the foreground string is
        /// non-empty.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nFG = this.comboBox1.SelectedIndex;
            int nBG = this.comboBox2.SelectedIndex;
            if (nFG == -1 || nBG == -1)
                return;

            string strFG = (string)this.comboBox1.Items[this.comboBox1.SelectedIndex];
            string strBG = (string)this.comboBox2.Items[this.comboBox2.SelectedIndex];
            if (strFG.Length > 0)
            {
                ColorComboSelectionChanged(strFG, strBG);
            }
        }
        #endregion

        #region Reset colors to back
        public event ResetColorsBackHandler ResetColorsBack = null;
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ResetColorsBack();
        }
        #endregion

        private void OnFlowLayoutMouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Reuses the context menu handler, which ignores its arguments.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            miCopy_Click(null, null);
        }

        #region Controll Add/Delete Implementation
        /// <summary>
        /// Gives the control its own font, measures its text, evicts the oldest control at the cap,
        /// then sizes the control to the text width plus 10 by 15. For example, text measuring
        /// 120.4 px gives a client size of 130×15. Reading ctrl.Handle creates the window handle if
        /// it does not exist yet.
        /// </summary>
        internal void AddControl(Control ctrl, bool suspendLayout)
        {
            if (ctrl == null)
                return;
            ctrl.Font = new System.Drawing.Font("arial", 8.25f, FontStyle.Regular);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(ctrl.Handle);
            SizeF szOut = g.MeasureString(ctrl.Text, ctrl.Font);
            g.Dispose();
            // With 500 controls present, one is removed and one added, so the count stays at 500.
            if (m_flpLogs.Controls.Count >= ms_nMaxLinkLabels)
            {
                Control oldCtrl = m_flpLogs.Controls[0];
                System.Drawing.Font oldFont = oldCtrl.Font;
                m_flpLogs.Controls.RemoveAt(0);
                oldCtrl.Dispose();
                oldFont.Dispose();
            }
            ctrl.ClientSize = new Size((int)szOut.Width + 10, 15);
            // When true, the panel is laid out and scrolled to the new control at once; when
            // false, layout is left to the caller.
            if(suspendLayout)
                m_flpLogs.SuspendLayout();
            m_flpLogs.Controls.Add(ctrl);
            if (suspendLayout)
            {
                m_flpLogs.ResumeLayout(false);
                m_flpLogs.PerformLayout();
                m_flpLogs.ScrollControlIntoView(ctrl);
            }
        }
        #endregion

        #region Add/Remove Name Value
        /// <summary>
        /// Replaces all rows: one per key, with the value in the second column.
        /// </summary>
        internal void PopulateVariables(Dictionary<string, string> dctNameValue)
        {
            m_lvNameValue.Items.Clear();
            ListViewItem item;
            foreach (string name in dctNameValue.Keys)
            {
                item = new ListViewItem(name);
                item.SubItems.Add(dctNameValue[name]);
                m_lvNameValue.Items.Add(item);
            }
        }

        #endregion

        #region Playback
        #region Data members

        public event NoMoreControlToPlayHandler NoMoreControlToPlayEvent = null;
        #endregion

        protected void OnNoMoreControlToPlayEvent()
        {
            if (NoMoreControlToPlayEvent != null)
                NoMoreControlToPlayEvent();
        }

        /// <summary>
        /// Ticks may arrive on a non-UI thread; Invoke runs TickInternal synchronously on the
        /// panel's thread.
        /// </summary>
        public void OnTick()
        {
            if (m_flpLogs.InvokeRequired)
            {
                m_flpLogs.Invoke(m_hTickInternal);
                return;
            }
            TickInternal();
        }
        /// <summary>
        /// Highlights the current line first, then reports its playable link.
        /// </summary>
        private void TickInternal()
        {
            MoveHighlight();
            NotifyStateEngineWithPlaybackEvent();
        }

        public void OnStop()
        {
            if (m_flpLogs.InvokeRequired)
            {
                m_flpLogs.Invoke(new StopPlaybackHandler(StopInternal));
                return;
            }
            StopInternal();
        }

        /// <summary>
        /// Returning to 0 makes the next playback start from the first line.
        /// </summary>
        private void StopInternal()
        {
            RemoveHighlightOnStop();
            m_pbCurrentIndex = 0;
        }
        /// <summary>
        /// Does nothing when the panel is empty or the index is past the end. At index 0 it lights
        /// the first control. At index 3, for example, control 2 turns white, control 3 is lit and
        /// scrolled into view.
        /// </summary>
        private void MoveHighlight()
        {
            if (m_pbCurrentIndex > m_flpLogs.Controls.Count - 1)
                return;
            if (m_flpLogs.Controls.Count == 0)
                return;
            if (m_pbCurrentIndex == 0)
            {
                m_flpLogs.Controls[0].BackColor = System.Drawing.SystemColors.Highlight;
            }
            else
            {
                m_flpLogs.Controls[m_pbCurrentIndex - 1].BackColor = System.Drawing.Color.White;
                m_flpLogs.Controls[m_pbCurrentIndex].BackColor = System.Drawing.SystemColors.Highlight;
                m_flpLogs.ScrollControlIntoView(m_flpLogs.Controls[m_pbCurrentIndex]);
            }
        }

        /// <summary>
        /// Controls that are not LinkLabels are skipped; only the first link whose LinkDataObject
        /// is Playable is reported.
        /// </summary>
        private void NotifyStateEngineWithPlaybackEvent()
        {
            if (m_pbCurrentIndex < m_flpLogs.Controls.Count)
            {
                Control c = m_flpLogs.Controls[m_pbCurrentIndex];
                LinkLabel ll = c as LinkLabel;
                if (ll == null)
                    return;

                LinkLabel.LinkCollection links = ll.Links;
                if (links == null)
                    return;

                foreach (LinkLabel.Link lnk in links)
                {
                    LinkDataObject data = (LinkDataObject)lnk.LinkData;
                    if (data != null && data.Playable)
                    {
                        RealTimeLogViewer.GetInstance().OnLogLinkPlayedEvent(data);

                        break;
                    }
                }

            }
        }

        /// <summary>
        /// The greedy ".+" runs to the last colon followed by digits, a dot and digits, so
        /// "10:00:01.500 msg" yields "10:00:01.500". When nothing matches, the result is an empty
        /// string.
        /// </summary>
        private string ExtractTimeStamp(string text)
        {
            Match m = Regex.Match(text, "^.+:[0-9]+[.][0-9]+");
            return m.Value;
        }

        /// <summary>
        /// Returns -1 when the index is past the end, the panel is empty, a timestamp fails to
        /// parse, or the gap is negative, and returns a fixed 2000 for the last line. For example,
        /// "10:00:01.500" followed by "10:00:02.250" gives 750.
        /// </summary>
        public long GetTimeIntervalForNextPlay()
        {
            Control.ControlCollection coll = m_flpLogs.Controls;
            if (m_pbCurrentIndex > coll.Count - 1)
            {
                return -1;
            }
            if (m_flpLogs.Controls.Count == 0)
                return -1;
            if (m_pbCurrentIndex == coll.Count - 1)
                return 2000;
            long timeDiff = -1;
            try
            {
                // An empty extracted timestamp makes ToDateTime throw FormatException, which is
                // caught below and leaves timeDiff at -1.
                DateTime t1 = Convert.ToDateTime(ExtractTimeStamp(coll[m_pbCurrentIndex].Text));
                DateTime t2 = Convert.ToDateTime(ExtractTimeStamp(coll[m_pbCurrentIndex + 1].Text));
                timeDiff = (long)(t2 - t1).TotalMilliseconds;
            }
            catch (FormatException fe)
            {
                Log.Write(Log.ll_low, "Date string from log is not valid, error =" + fe.ToString());
            }
            if (timeDiff >= 0)
                return timeDiff;
            return -1;
        }

        /// <summary>
        /// The index may reach Count; one call beyond that raises NoMoreControlToPlayEvent instead
        /// of advancing further.
        /// </summary>
        public void MoveCurrentPlayedLogIndexToNext()
        {
            if (m_pbCurrentIndex >= m_flpLogs.Controls.Count)
            {
                OnNoMoreControlToPlayEvent();
                return;
            }
            m_pbCurrentIndex++;
        }

        /// <summary>
        /// Accepts an index equal to Count and whitens only the control before the index, which is
        /// the one MoveHighlight lit before the index was last advanced.
        /// </summary>
        private void RemoveHighlightOnStop()
        {
            if (m_pbCurrentIndex > m_flpLogs.Controls.Count)
                return;
            if (m_flpLogs.Controls.Count == 0)
                return;
            if (m_pbCurrentIndex == 0)
            {
                m_flpLogs.Controls[0].BackColor = System.Drawing.Color.White;
            }
            else
            {
                m_flpLogs.Controls[m_pbCurrentIndex - 1].BackColor = System.Drawing.Color.White;
            }

        }

        /// <summary>
        /// Calling this twice subscribes the handlers twice; the index restarts at 0 for each
        /// connection.
        /// </summary>
        public void ConnectToTimer(PlaybackTimer timer)
        {
            timer.Tick += new PlaybackHandler(OnTick);
            timer.Stop += new StopPlaybackHandler(OnStop);
            m_timer = timer;
            m_pbCurrentIndex = 0;
            NoMoreControlToPlayEvent += new NoMoreControlToPlayHandler(timer.OnNoMoreControlToPlayEvent);
        }

        /// <summary>
        /// Requires a prior ConnectToTimer, since m_timer is otherwise null. Removal works with new
        /// delegate instances because delegates compare equal by target and method.
        /// </summary>
        public void DisconnectToTimer()
        {
            m_timer.Tick -=new PlaybackHandler(OnTick);
            m_timer.Stop -= new StopPlaybackHandler(OnStop);
            NoMoreControlToPlayEvent -= new NoMoreControlToPlayHandler(m_timer.OnNoMoreControlToPlayEvent);
        }
        #endregion
    }
}
