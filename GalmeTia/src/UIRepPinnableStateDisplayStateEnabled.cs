/*
 * Enabled appearance for pinnable state items: it replaces only the four background fill brushes
 * and keeps the border pens, text fonts, text brushes and played-state brush and pen inherited
 * from the enabled state.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepPinnableStateDisplayStateEnabled : UIRepPinnableStateDisplayState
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
        /// Selected and mouse-over-and-selected use the same color, (235, 200, 240), so hovering
        /// over an already selected pinnable item does not change its fill.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush    = new SolidBrush(Color.FromArgb(235, 200, 240));
        private SolidBrush m_soSelectedBrush                = new SolidBrush(Color.FromArgb(235, 200, 240));
        private SolidBrush m_soMouseOverBrush               = new SolidBrush(Color.FromArgb(235, 200, 250));
        private SolidBrush m_soUnselectedBrush              = new SolidBrush(Color.FromArgb(230, 205, 225));
        
        #endregion state_appearents

    }
}
