/*
 * Enabled appearance for expanded widgets: it keeps every pen, font, text brush and played-state
 * value of the enabled state and swaps only the four fill brushes for very light shades.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepStateDisplayStateExpandedWidget : UIRepStateDisplayStateEnabled
    {
        #region accessors

        public override Brush MouseOverAndSelectedBrush
        {
            get
            {
                return m_soMouseOverAndSelectedBrush;
            }
        }

        public override Brush MouseOverBrush
        {
            get
            {
                return m_soMouseOverBrush;
            }
        }

        public override Brush SelectedBrush
        {
            get
            {
                return m_soSelectedBrush;
            }
        }

        public override Brush UnselectedBrush
        {
            get
            {
                return m_soUnselectedBrush;
            }
        }

        #endregion accessors

        #region state_textures

        /// <summary>
        /// Each step from mouse-over-and-selected to unselected adds 5 to every channel, for
        /// example 225, 230, 235 and 240 in red, so the most active state gets the darkest fill.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush    = new SolidBrush(Color.FromArgb(225, 225, 235));
        private SolidBrush m_soSelectedBrush                = new SolidBrush(Color.FromArgb(230, 230, 240));
        private SolidBrush m_soMouseOverBrush               = new SolidBrush(Color.FromArgb(235, 235, 245));
        private SolidBrush m_soUnselectedBrush              = new SolidBrush(Color.FromArgb(240, 240, 250));
        
        #endregion state_appearents

    }
}
