/*
 * Enabled appearance for pinnable state items: like the expanded-widget variant, it overrides only
 * the four fill brushes and inherits everything else from the enabled state.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepStateDisplayStatePinnable : UIRepStateDisplayStateEnabled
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
        /// Each step toward unselected adds 5 to every channel. Unselected blue already reaches
        /// 255, the highest value Color.FromArgb accepts, so another step would throw
        /// ArgumentException.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush    = new SolidBrush(Color.FromArgb(230, 210, 240));
        private SolidBrush m_soSelectedBrush                = new SolidBrush(Color.FromArgb(235, 215, 245));
        private SolidBrush m_soMouseOverBrush               = new SolidBrush(Color.FromArgb(240, 220, 250));
        private SolidBrush m_soUnselectedBrush              = new SolidBrush(Color.FromArgb(245, 225, 255));        
        
        #endregion state_appearents
    }
}
