using System;
using System.ComponentModel;
using System.Windows.Forms;
using LogUtils;
using System.Drawing;

namespace GalmeTia
{
    /// <summary>
    /// Combo box whose drop-down widens to the widest item added through AddItem.
    /// </summary>
    public class AutoSizeComboBox : ComboBox
    {
        private const int m_cnMargin = 2;
        private const int m_cnScrollBarWidth = 12;
        /// <summary>
        /// Widest measured item text so far; it only grows, removing items never shrinks it.
        /// </summary>
        private int m_nMaxTextWidth;
        private IContainer components;
        private bool m_bAutoSizeOnAddItem = true;
        public AutoSizeComboBox()
            : base()
        {
            InitializeComponent();
        }

        public void AddItem(object oItem)
        {
            try
            {
                Items.Add(oItem);
                Size textSize = TextRenderer.MeasureText(oItem.ToString(), this.Font);
                if (m_nMaxTextWidth < textSize.Width) 
                    m_nMaxTextWidth = textSize.Width;

                // Past MaxDropDownItems the list scrolls, so room for the scroll bar is added.
                if (Items.Count > this.MaxDropDownItems) 
                    DropDownWidth = m_nMaxTextWidth + m_cnMargin + m_cnScrollBarWidth;
                else 
                    DropDownWidth = m_nMaxTextWidth + m_cnMargin;
            }
            catch (Exception ex) 
            { 
                Log.Write(Log.ll_low, "Caught exception = " + ex.ToString()); 
            }

            // Runs even after a failure above, using the last good maximum width.
            if (m_bAutoSizeOnAddItem && 
                this.Width < m_nMaxTextWidth + m_cnScrollBarWidth)
                this.Width = m_nMaxTextWidth + m_cnScrollBarWidth; 
        }

        public bool AutoSizeOnAddItem { set { m_bAutoSizeOnAddItem = value; } }

        /// <summary>
        /// Width the drop-down needs for the widest item seen.
        /// </summary>
        public int GetPreferredWidth()
        {
            return DropDownWidth;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
