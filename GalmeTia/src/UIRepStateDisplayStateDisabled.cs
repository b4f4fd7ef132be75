/*
 * Appearance of a disabled state item: every mouse and selection combination gets the same fill
 * brush, border pen, font and text brush, so hovering or selecting leaves it looking unchanged.
 * The brushes, pen and font are per-instance fields, built when the object is constructed from the
 * static parameters at the bottom of the class. Each font getter first passes the single font
 * field to the inherited RefreshFontSize by reference, so that call can swap the field for another
 * Font before it is returned.
 */
using System.Drawing;

namespace GalmeTia
{
    public class UIRepStateDisplayStateDisabled : UIRepStateDisplayState
    {
        #region accessors

        public override Brush MouseOverAndSelectedBrush
        {
            get
            {
                return m_soBrush;
            }
        }
        public override Brush MouseOverBrush
        {
            get
            {
                return m_soBrush;
            }
        }
        public override Brush SelectedBrush
        {
            get
            {
                return m_soBrush;
            }
        }
        public override Brush UnselectedBrush
        {
            get
            {
                return m_soBrush;
            }
        }

        public override Pen MouseOverAndSelectedBorderPen
        {
            get
            {
                return m_opBorderPen;
            }
        }

        public override Pen MouseOverBorderPen
        {
            get
            {
                return m_opBorderPen;
            }
        }

        public override Pen SelectedBorderPen
        {
            get
            {
                return m_opBorderPen;
            }
        }

        public override Pen MouseNotOverBorderPen
        {
            get
            {
                return m_opBorderPen;
            }
        }

        public override Font MouseOverAndSelectedTextFont
        {
            get
            {
                // All four font getters refresh and return this same field, so a font handed out
                // by one getter can be replaced on the next call to any of them.
                RefreshFontSize(ref m_ofTextFont);
                return m_ofTextFont;
            }
        }

        public override Font SelectedTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofTextFont);
                return m_ofTextFont;
            }
        }

        public override Font MouseOverTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofTextFont);
                return m_ofTextFont;
            }
        }

        public override Font MouseNotOverTextFont
        {
            get
            {
                RefreshFontSize(ref m_ofTextFont);
                return m_ofTextFont;
            }
        }

        public override Brush MouseOverAndSelectedTextBrush
        {
            get
            {
                return m_obTextBrush;
            }
        }

        public override Brush MouseOverTextBrush
        {
            get
            {
                return m_obTextBrush;
            }
        }

        public override Brush SelectedTextBrush
        {
            get
            {
                return m_obTextBrush;
            }
        }

        public override Brush MouseNotOverTextBrush
        {
            get
            {
                return m_obTextBrush;
            }
        }

        #endregion accessors

        #region themes

        #region v1

        /// <summary>
        /// One light gray fill, (200, 200, 200), serves all four background states.
        /// </summary>
        private SolidBrush m_soBrush                    = new SolidBrush(Color.FromArgb(200, 200, 200));
        private Color m_ocColor                         = Color.FromArgb(50, 50, 50);
        private SolidBrush m_obBrush                    = new SolidBrush(Color.FromArgb(50, 50, 50));

        /// <summary>
        /// Instance initializers can read static parameters declared below them: static fields are
        /// initialized before the first instance is created, so their textual order does not matter
        /// here.
        /// </summary>
        private Pen m_opBorderPen                       = new Pen(m_ocBorderColor, m_nBorderPenWidth);

        /// <summary>
        /// Size and graphics unit come from UIRepObjectDisplayState and are read when the instance
        /// is constructed.
        /// </summary>
        private Font m_ofTextFont                       = new Font(new FontFamily("Arial"), UIRepObjectDisplayState.FontSize, m_soFontStyle, UIRepObjectDisplayState.FontGraphUnit);

        private Brush m_obTextBrush                     = new SolidBrush(m_ocTextColor);

        private static Color m_ocBorderColor            = Color.FromArgb(50, 50, 50);
        private static int m_nBorderPenWidth            = 1;

        private static FontStyle m_soFontStyle          = FontStyle.Regular;
        private static Color m_ocTextColor              = Color.FromArgb(80, 80, 80);

        #endregion v1

        #endregion themes
    }
}
