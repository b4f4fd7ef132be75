/*
 * Search bar bound to a RichTextBox through SetTextBox. FindNext starts just past the current
 * selection and, on a miss, tries once more from position 0, so repeated presses cycle through the
 * matches. The Find Next button and Return in the search field both run the same search.
 */
using System;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Find bar for a rich text box: Return in the search field or the button selects the next
    /// occurrence after the selection, ignoring case, going on from the top at the end.
    /// </summary>
    public class AsSearchBar : BidiControl
    {
        private System.Windows.Forms.Label m_lblFind;
        private System.Windows.Forms.TextBox m_txtFind;
        private System.Windows.Forms.Button m_btnFindNext;

        private RichTextBox m_rtbTarget;

        public AsSearchBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text box searched.
        /// </summary>
        public void SetTextBox(RichTextBox rtbTarget)
        {
            m_rtbTarget = rtbTarget;
        }

        /// <summary>
        /// Empties the search field.
        /// </summary>
        public void Clear()
        {
            m_txtFind.Text = "";
        }

        /// <summary>
        /// Selects the next occurrence of the search text; with none, the selection stays.
        /// </summary>
        private void FindNext()
        {
            string sFind = m_txtFind.Text;
            // Nothing happens until a target is set, or while the search field is empty.
            if (m_rtbTarget == null || sFind.Length == 0)
                return;

            // Starting at the end of the selection skips the match just selected; for example, a
            // selection at 10 of length 3 searches from 13.
            int nStart = m_rtbTarget.SelectionStart + m_rtbTarget.SelectionLength;
            int nFound = -1;
            // When the selection reaches the end of the text, the first Find is skipped and the
            // search wraps straight to the top.
            if (nStart < m_rtbTarget.TextLength)
                nFound = m_rtbTarget.Find(sFind, nStart, RichTextBoxFinds.None);
            if (nFound < 0)
                nFound = m_rtbTarget.Find(sFind, 0, RichTextBoxFinds.None);
            if (nFound < 0)
                return;
            m_rtbTarget.Select(nFound, sFind.Length);
            m_rtbTarget.ScrollToCaret();
        }

        private void m_btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void m_txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FindNext();
                // Both flags keep the Return keystroke from being passed on to the search text
                // box.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsSearchBar));
            this.m_lblFind = new System.Windows.Forms.Label();
            this.m_txtFind = new System.Windows.Forms.TextBox();
            this.m_btnFindNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblFind
            // 
            resources.ApplyResources(this.m_lblFind, "m_lblFind");
            this.m_lblFind.Name = "m_lblFind";
            // 
            // m_txtFind
            // 
            resources.ApplyResources(this.m_txtFind, "m_txtFind");
            this.m_txtFind.Name = "m_txtFind";
            this.m_txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtFind_KeyDown);
            // 
            // m_btnFindNext
            // 
            resources.ApplyResources(this.m_btnFindNext, "m_btnFindNext");
            this.m_btnFindNext.Name = "m_btnFindNext";
            this.m_btnFindNext.UseVisualStyleBackColor = true;
            this.m_btnFindNext.Click += new System.EventHandler(this.m_btnFindNext_Click);
            // 
            // AsSearchBar
            // 
            this.Controls.Add(this.m_btnFindNext);
            this.Controls.Add(this.m_txtFind);
            this.Controls.Add(this.m_lblFind);
            this.Name = "AsSearchBar";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
