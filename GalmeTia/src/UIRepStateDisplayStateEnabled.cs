/*
 * Default appearance for an enabled state item, and the base whose fill brushes the
 * expanded-widget and pinnable variants replace. Each getter returns a brush, pen or font built
 * once per instance from the static parameters at the end of the class. Nothing is recomputed on
 * access, and the fonts are not passed through RefreshFontSize as the disabled and faded states'
 * fonts are. The four mouse and selection combinations are ranked so that the combined state
 * stands out most: borders get darker and wider and text gets bolder, underlined and darker as
 * hover and selection add up. It also supplies the fill brush and border pen for the played state.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepStateDisplayStateEnabled : UIRepStateDisplayState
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

        public override Pen MouseOverAndSelectedBorderPen
        {
            get
            {
                return m_opMouseOverAndSelectedBorderPen;
            }
        }

        public override Pen MouseOverBorderPen
        {
            get
            {
                return m_opMouseOverBorderPen;
            }
        }

        public override Pen SelectedBorderPen
        {
            get
            {
                return m_opSelectedBorderPen;
            }
        }

        public override Pen MouseNotOverBorderPen
        {
            get
            {
                return m_opMouseNotOverBorderPen;
            }
        }

        public override Font MouseOverAndSelectedTextFont
        {
            get
            {
                return m_ofMouseOverAndSelectedTextFont;
            }
        }

        public override Font SelectedTextFont
        {
            get
            {
                return m_ofSelectedTextFont;
            }
        }

        public override Font MouseOverTextFont
        {
            get
            {
                return m_ofMouseOverTextFont;
            }
        }

        public override Font MouseNotOverTextFont
        {
            get
            {
                return m_ofMouseNotOverTextFont;
            }
        }

        public override Brush MouseOverAndSelectedTextBrush
        {
            get
            {
                return m_obMouseOverAndSelectedTextBrush;
            }
        }

        public override Brush MouseOverTextBrush
        {
            get
            {
                return m_obMouseOverTextBrush;
            }
        }

        public override Brush SelectedTextBrush
        {
            get
            {
                return m_obSelectedTextBrush;
            }
        }

        public override Brush MouseNotOverTextBrush
        {
            get
            {
                return m_obMouseNotOverTextBrush;
            }
        }

        /// <summary>
        /// Played-state fill. Its border pen below uses the same color, (243, 137, 175).
        /// </summary>
        public override Brush PlayedBrush
        {
            get
            {
               
                return m_soPlayedBrush;
            }
        }

        public override Pen PlayedBorderPen
        {
            get
            {
               
                return m_opPlayedBorderPen;
            }
        }

        #endregion accessors

        #region state_textures

        /// <summary>
        /// The selected fills (203, 236, 144) and (183, 216, 124) differ by 20 in every channel, as
        /// do the unselected pair (190, 220, 230) and (170, 200, 210), so adding mouse-over darkens
        /// each fill by 20.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush    = new SolidBrush(Color.FromArgb(183, 216, 124)); 
        private SolidBrush m_soSelectedBrush                = new SolidBrush(Color.FromArgb(203, 236, 144));
        private SolidBrush m_soMouseOverBrush               = new SolidBrush(Color.FromArgb(170, 200, 210));
        private SolidBrush m_soUnselectedBrush              = new SolidBrush(Color.FromArgb(190, 220, 230));        
       
        /// <summary>
        /// These pens read static color and width parameters declared further down. Statics are
        /// initialized before any instance exists, so their position below does not matter.
        /// </summary>
        private Pen m_opMouseOverAndSelectedBorderPen        = new Pen( m_ocMouseOverAndSelectedBorderColor,   m_nMouseOverAndSelectedBorderPenWidth);
        private Pen m_opMouseOverBorderPen                   = new Pen( m_ocMouseOverBorderColor,              m_nMouseOverBorderPenWidth);
        private Pen m_opSelectedBorderPen                    = new Pen( m_ocSelectedBorderColor,               m_nSelectedBorderPenWidth);
        private Pen m_opMouseNotOverBorderPen                = new Pen( m_ocMouseNotOverBorderColor,           m_nMouseNotOverBorderPenWidth);

        /// <summary>
        /// All four fonts share Arial and UIRepObjectDisplayState's size and unit, read once at
        /// construction; only the style differs per state.
        /// </summary>
        private Font m_ofMouseOverAndSelectedTextFont        = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseOverAndSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofSelectedTextFont                    = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soSelectedFontStyle,               UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofMouseOverTextFont                   = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseOverFontStyle,              UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofMouseNotOverTextFont                = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseNotOverFontStyle,           UIRepObjectDisplayState.FontGraphUnit);

        private Brush m_obMouseOverAndSelectedTextBrush      = new SolidBrush(m_ocMouseOverAndSelectedTextColor);
        private Brush m_obMouseOverTextBrush                 = new SolidBrush(m_ocMouseOverTextColor);
        private Brush m_obSelectedTextBrush                  = new SolidBrush(m_ocSelectedTextColor);
        private Brush m_obMouseNotOverTextBrush              = new SolidBrush(m_ocMouseNotOverTextColor);

        private SolidBrush m_soPlayedBrush                   = new SolidBrush(Color.FromArgb(243, 137, 175));
        /// <summary>
        /// Uses m_nGenericPenWidth, which is 5, instead of a border width, so a played item's
        /// outline is much heavier than the 1 or 2 used for borders.
        /// </summary>
        private Pen m_opPlayedBorderPen                      = new Pen(m_ocPlayedBorderColor, m_nGenericPenWidth);

        #endregion state_appearents

        #region params

        #region border_params

        /// <summary>
        /// Border colors get darker as hover and selection combine: 100 for neither, 80 for one, 50
        /// for both. Mouse-over alone and selected alone cannot be told apart by border.
        /// </summary>
        private static Color    m_ocMouseOverAndSelectedBorderColor         = Color.FromArgb(50,  50,  50);
        private static Color    m_ocMouseOverBorderColor                    = Color.FromArgb(80,  80,  80);
        private static Color    m_ocSelectedBorderColor                        = Color.FromArgb(80,  80,  80);
        private static Color    m_ocMouseNotOverBorderColor                 = Color.FromArgb(100, 100, 100);

        /// <summary>
        /// Only the resting border is 1 wide; any hover or selection widens the outline to 2.
        /// </summary>
        private static int      m_nMouseOverAndSelectedBorderPenWidth       = 2;
        private static int      m_nMouseOverBorderPenWidth                  = 2;
        private static int      m_nSelectedBorderPenWidth                      = 2;
        private static int      m_nMouseNotOverBorderPenWidth               = 1;

        #endregion border_params

        #region text_params

        /// <summary>
        /// Underline marks hover and Bold marks selection; the combined state ORs both flags.
        /// </summary>
        private static FontStyle    m_soMouseOverAndSelectedFontStyle   = FontStyle.Underline | FontStyle.Bold;
        private static FontStyle    m_soSelectedFontStyle                  = FontStyle.Bold;
        private static FontStyle    m_soMouseOverFontStyle              = FontStyle.Underline;
        private static FontStyle    m_soMouseNotOverFontStyle           = FontStyle.Regular;

        /// <summary>
        /// Text darkens by the same scheme as the borders: 90 at rest, 70 for either hover or
        /// selection, 40 for both.
        /// </summary>
        private static Color        m_ocMouseOverAndSelectedTextColor   = Color.FromArgb(40, 40, 40);
        private static Color        m_ocMouseOverTextColor              = Color.FromArgb(70, 70, 70);
        private static Color        m_ocSelectedTextColor                  = Color.FromArgb(70, 70, 70);
        private static Color        m_ocMouseNotOverTextColor           = Color.FromArgb(90, 90, 90);

        #endregion text_params

        #region line_params

        /// <summary>
        /// Width of the played-state pen, larger than every border width in this class.
        /// </summary>
        private static int m_nGenericPenWidth                           = 5;

        #endregion

        #region state_colors

        private static Color m_ocPlayedBorderColor                      = Color.FromArgb(243, 137, 175);

        #endregion state_colors

        #endregion params
    }
}
