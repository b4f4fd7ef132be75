/*
 * Appearance of a faded state item: a muted version of the enabled look, with the same border
 * widths and font styles but lighter gray borders and text, over one near-white fill shared by all
 * four mouse and selection states. Pens, fonts and text brushes are per-instance fields built at
 * construction from the static parameters at the end of the class. Each font getter hands its own
 * field to the inherited RefreshFontSize by reference before returning it, so that call can
 * replace the field with a different Font.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepStateDisplayStateFaded : UIRepStateDisplayState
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
                // Only the field of the requested font is passed in. The other three are left as
                // they were until their own getters run.
                RefreshFontSize(ref m_ofMouseOverAndSelectedTextFont);
                return m_ofMouseOverAndSelectedTextFont;
            }
        }

        public override Font SelectedTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofSelectedTextFont);
                return m_ofSelectedTextFont;
            }
        }

        public override Font MouseOverTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofMouseOverTextFont);
                return m_ofMouseOverTextFont;
            }
        }

        public override Font MouseNotOverTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofMouseNotOverTextFont);
                return m_ofMouseNotOverTextFont;
            }
        }

        /// <summary>
        /// Unlike the fonts, text brushes are returned as built, with no refresh step.
        /// </summary>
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

        #endregion accessors

        #region state_textures

        /// <summary>
        /// All four fills are the same, (250, 250, 250), so hover and selection show only through
        /// borders and text.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
        private SolidBrush m_soSelectedBrush             = new SolidBrush(Color.FromArgb(250, 250, 250));
        private SolidBrush m_soMouseOverBrush            = new SolidBrush(Color.FromArgb(250, 250, 250));
        private SolidBrush m_soUnselectedBrush           = new SolidBrush(Color.FromArgb(250, 250, 250));

        /// <summary>
        /// These read static parameters declared below. Static initialization completes before any
        /// instance initializer runs, so the declaration order does not matter.
        /// </summary>
        private Pen m_opMouseOverAndSelectedBorderPen    = new Pen(m_ocMouseOverAndSelectedBorderColor, m_nMouseOverAndSelectedBorderPenWidth);
        private Pen m_opMouseOverBorderPen               = new Pen(m_ocMouseOverBorderColor, m_nMouseOverBorderPenWidth);
        private Pen m_opSelectedBorderPen                = new Pen(m_ocSelectedBorderColor, m_nSelectedBorderPenWidth);
        private Pen m_opMouseNotOverBorderPen            = new Pen(m_ocMouseNotOverBorderColor, m_nMouseNotOverBorderPenWidth);

        /// <summary>
        /// Arial at UIRepObjectDisplayState's size and unit as they are when the instance is built;
        /// only the style differs per state.
        /// </summary>
        private Font m_ofMouseOverAndSelectedTextFont    = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseOverAndSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofSelectedTextFont                = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofMouseOverTextFont               = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
        private Font m_ofMouseNotOverTextFont            = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soMouseNotOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);

        private Brush m_obMouseOverAndSelectedTextBrush  = new SolidBrush(m_ocMouseOverAndSelectedTextColor);
        /// <summary>
        /// The hover-only and selected-only text brushes are separate objects with equal colors,
        /// (170, 170, 170).
        /// </summary>
        private Brush m_obMouseOverTextBrush             = new SolidBrush(m_ocMouseOverTextColor);
        private Brush m_obSelectedTextBrush              = new SolidBrush(m_ocSelectedTextColor);
        private Brush m_obMouseNotOverTextBrush          = new SolidBrush(m_ocMouseNotOverTextColor);

        #endregion state_appearents

        #region params

        #region border_params

        /// <summary>
        /// Same ranking as the enabled state but lighter: 200 for neither, 180 for hover or
        /// selection alone and 150 for both, against 100, 80 and 50 there.
        /// </summary>
        private static Color m_ocMouseOverAndSelectedBorderColor    = Color.FromArgb(150, 150, 150);
        private static Color m_ocMouseOverBorderColor               = Color.FromArgb(180, 180, 180);
        private static Color m_ocSelectedBorderColor                 = Color.FromArgb(180, 180, 180);
        private static Color m_ocMouseNotOverBorderColor           = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// Widths match the enabled state: 1 at rest, 2 once hovered, selected or both.
        /// </summary>
        private static int m_nMouseOverAndSelectedBorderPenWidth    = 2;
        private static int m_nMouseOverBorderPenWidth               = 2;
        private static int m_nSelectedBorderPenWidth                 = 2;
        private static int m_nMouseNotOverBorderPenWidth            = 1;

        #endregion border_params

        #region text_params

        /// <summary>
        /// Same styles as the enabled state: Underline for hover, Bold for selection, and both
        /// together for the combined state.
        /// </summary>
        private static FontStyle m_soMouseOverAndSelectedFontStyle  = FontStyle.Underline | FontStyle.Bold;
        private static FontStyle m_soSelectedFontStyle               = FontStyle.Bold;
        private static FontStyle m_soMouseOverFontStyle             = FontStyle.Underline;
        private static FontStyle m_soMouseNotOverFontStyle          = FontStyle.Regular;

        /// <summary>
        /// Text grays run 200 at rest, 170 for hover or selection alone and 140 for both, each well
        /// above the enabled state's 90, 70 and 40.
        /// </summary>
        private static Color m_ocMouseOverAndSelectedTextColor      = Color.FromArgb(140, 140, 140);
        private static Color m_ocMouseOverTextColor                 = Color.FromArgb(170, 170, 170);
        private static Color m_ocSelectedTextColor                   = Color.FromArgb(170, 170, 170);
        private static Color m_ocMouseNotOverTextColor              = Color.FromArgb(200, 200, 200);

        #endregion text_params

        #endregion params
    }
}
