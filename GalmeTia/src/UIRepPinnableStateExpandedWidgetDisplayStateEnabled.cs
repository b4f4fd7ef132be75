/*
 * Enabled appearance for expanded-widget pinnable state items: it inherits everything from the
 * pinnable enabled state except the four fill brushes, which it redeclares.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepPinnableStateExpandedWidgetDisplayStateEnabled : UIRepPinnableStateDisplayStateEnabled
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
        /// The first three colors equal the pinnable enabled ones. Only the unselected fill
        /// differs, with blue 255 instead of 225, so an idle expanded widget can be told apart from
        /// an idle pinnable item.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush    = new SolidBrush(Color.FromArgb(235, 200, 240));
        private SolidBrush m_soSelectedBrush                = new SolidBrush(Color.FromArgb(235, 200, 240));
        private SolidBrush m_soMouseOverBrush               = new SolidBrush(Color.FromArgb(235, 200, 250));
        private SolidBrush m_soUnselectedBrush              = new SolidBrush(Color.FromArgb(230, 205, 255));
        
        #endregion state_appearents
    }
}
