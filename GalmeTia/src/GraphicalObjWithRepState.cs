/*
 * Supplies the brushes, pens and fonts used to draw graph objects, chosen by display state
 * (enabled, disabled or faded) and then by whether the mouse is over the object and whether it is
 * selected. GraphRepState holds the font-size logic shared by every style set, GraphStateRepState
 * declares the drawing members and hands out one shared instance per display state, and the
 * concrete classes fill those members with fixed colors. Fonts are created at the configured size
 * and are swapped for a new Font when that setting has changed since the last read. Brushes and
 * pens are built once per instance and returned as they are on every read.
 */
namespace GalmeTia
{
    using System.Drawing;

    /// <summary>
    /// Base for all style sets; holds no instance state, only the font-size source and the resizing
    /// step that subclasses run before returning a font.
    /// </summary>
    public abstract class GraphRepState
    {
        protected GraphRepState()
        {
        }

        /// <summary>
        /// Asks the configuration again on every read, so a change there is seen the next time any
        /// font property is read. The cast drops any fraction, so a configured 11.7 becomes 11.
        /// </summary>
        public static int FontSize
        {
            get
            {
                return (int) ASConfig.GetSMFontSizeForGraphObj();
            }
        }

        /// <summary>
        /// Pixel units make FontSize a pixel height rather than a point size, so text keeps the
        /// same screen size regardless of display DPI.
        /// </summary>
        public static GraphicsUnit FontGraphUnit
        {
            get
            {
                return GraphicsUnit.Pixel;
            }
        }

        /// <summary>
        /// Replaces the caller's Font in place (through ref) when its size differs from the current
        /// FontSize, keeping family, style and unit. For example, an 11-pixel bold Arial becomes a
        /// 12-pixel bold Arial when the setting reads 12. Because the field itself is reassigned,
        /// later reads get the new object, while Font references handed out earlier keep the old
        /// size.
        /// </summary>
        protected void RefreshFontSize(ref Font ft)
        {
            if (ft.Size != FontSize)
            {
                ft = new Font(ft.FontFamily, (float) FontSize, ft.Style, ft.Unit);
            }
        }
    }

    /// <summary>
    /// Declares the full set of drawing members that a display state must provide and maps a
    /// DisplayState to the matching shared style set.
    /// </summary>
    public abstract class GraphStateRepState : GraphRepState
    {
        protected GraphStateRepState()
        {
        }

        /// <summary>
        /// Returns one of three static instances, so every caller asking for the same state gets
        /// the same object, and with it the same Brush and Pen objects; disposing one of them
        /// affects every other user. Any DisplayState other than the three listed yields null, so
        /// callers must handle a null result.
        /// </summary>
        public static GraphStateRepState GetStateRepDisplayState(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_disabled)
            {
                return m_sGraphStateRepStateDisabled;
            }
            if (dsIn == DisplayState.ds_enabled)
            {
                return m_sGraphStateRepStateEnabled;
            }
            if (dsIn == DisplayState.ds_faded)
            {
                return m_sGraphStateRepStateFaded;
            }
            return null;
        }

        /// <summary>
        /// Members come in four groups (mouse not over, mouse over, selected, mouse over and
        /// selected), each with a text brush, border pen and text font. The backgrounds are
        /// Unselected, Selected, MouseOver and MouseOverAndSelected, so the mouse-not-over case
        /// takes its background from UnselectedBrush.
        /// </summary>
        public abstract Brush MouseNotOverTextBrush { get; }

        public abstract Pen MouseNotOverBorderPen { get; }

        public abstract Font MouseNotOverTextFont { get; }

        public abstract Brush MouseOverAndSelectedBrush { get; }

        public abstract Pen MouseOverAndSelectedBorderPen { get; }

        public abstract Brush MouseOverAndSelectedTextBrush { get; }

        public abstract Font MouseOverAndSelectedTextFont { get; }

        public abstract Brush MouseOverBrush { get; }

        public abstract Pen MouseOverBorderPen { get; }

        public abstract Brush MouseOverTextBrush { get; }

        public abstract Font MouseOverTextFont { get; }

        public abstract Brush SelectedBrush { get; }

        public abstract Pen SelectedBorderPen { get; }

        public abstract Brush SelectedTextBrush { get; }

        public abstract Font SelectedTextFont { get; }

        public abstract Brush UnselectedBrush { get; }
        /// <summary>
        /// Built once when the type is first used, and the only instances GetStateRepDisplayState
        /// returns.
        /// </summary>
        private static GraphStateRepState m_sGraphStateRepStateEnabled = new GraphStateRepStateEnabled();
        private static GraphStateRepState m_sGraphStateRepStateDisabled = new GraphStateRepStateDisabled();
        private static GraphStateRepState m_sGraphStateRepStateFaded = new GraphStateRepStateFaded();
    }

    /// <summary>
    /// Disabled style: every mouse and selection combination maps to the same grey background,
    /// border, text brush and font, so a disabled object looks the same whatever the user does with
    /// it.
    /// </summary>
    public class GraphStateRepStateDisabled : GraphStateRepState
    {
        /// <summary>
        /// Static values are set before any instance exists, so the instance fields below can use
        /// them in their initializers even though some statics come later in the file.
        /// </summary>
        private static Color m_ocBorderColor = Color.FromArgb(50, 50, 50);
        private Brush m_obTextBrush = new SolidBrush(m_ocTextColor);
        private static int m_nBorderPenWidth = 1;
        private Pen m_opBorderPen = new Pen(m_ocBorderColor, (float) m_nBorderPenWidth);
        private static FontStyle m_soFontStyle = FontStyle.Regular;
        /// <summary>
        /// The single light-grey background returned by MouseOverAndSelectedBrush, MouseOverBrush,
        /// SelectedBrush and UnselectedBrush.
        /// </summary>
        private SolidBrush m_soBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
        private Color m_ocColor = Color.FromArgb(50, 50, 50);
        private SolidBrush m_obBrush = new SolidBrush(Color.FromArgb(50, 50, 50));
        private static Color m_ocTextColor = Color.FromArgb(80, 80, 80);
        /// <summary>
        /// One regular Arial font serves all four text-font properties, so a resize made through
        /// any of them is seen by the others.
        /// </summary>
        private Font m_ofTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, m_soFontStyle, GraphRepState.FontGraphUnit);

        public override Brush MouseNotOverTextBrush
        {
            get
            {
                return this.m_obTextBrush;
            }
        }

        public override Pen MouseNotOverBorderPen
        {
            get
            {
                return this.m_opBorderPen;
            }
        }

        /// <summary>
        /// Each font getter resizes the shared font first, so the returned object matches the
        /// current configured size.
        /// </summary>
        public override Font MouseNotOverTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofTextFont);
                return this.m_ofTextFont;
            }
        }

        public override Brush MouseOverAndSelectedBrush
        {
            get
            {
                return this.m_soBrush;
            }
        }

        public override Pen MouseOverAndSelectedBorderPen
        {
            get
            {
                return this.m_opBorderPen;
            }
        }

        public override Brush MouseOverAndSelectedTextBrush
        {
            get
            {
                return this.m_obTextBrush;
            }
        }

        public override Font MouseOverAndSelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofTextFont);
                return this.m_ofTextFont;
            }
        }

        public override Brush MouseOverBrush
        {
            get
            {
                return this.m_soBrush;
            }
        }

        public override Pen MouseOverBorderPen
        {
            get
            {
                return this.m_opBorderPen;
            }
        }

        public override Brush MouseOverTextBrush
        {
            get
            {
                return this.m_obTextBrush;
            }
        }

        public override Font MouseOverTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofTextFont);
                return this.m_ofTextFont;
            }
        }

        public override Brush SelectedBrush
        {
            get
            {
                return this.m_soBrush;
            }
        }

        public override Pen SelectedBorderPen
        {
            get
            {
                return this.m_opBorderPen;
            }
        }

        public override Brush SelectedTextBrush
        {
            get
            {
                return this.m_obTextBrush;
            }
        }

        public override Font SelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofTextFont);
                return this.m_ofTextFont;
            }
        }

        /// <summary>
        /// Unselected uses the same brush as the other states, with no separate look for an object
        /// that isn't selected.
        /// </summary>
        public override Brush UnselectedBrush
        {
            get
            {
                return this.m_soBrush;
            }
        }
    }

    /// <summary>
    /// Enabled style: each mouse and selection combination gets its own background, border pen,
    /// text brush and font. Hover and selection are shown by a thicker border and by underline or
    /// bold text.
    /// </summary>
    public class GraphStateRepStateEnabled : GraphStateRepState
    {
        private Brush m_obMouseNotOverTextBrush = new SolidBrush(m_ocMouseNotOverTextColor);
        private Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(m_ocMouseOverAndSelectedTextColor);
        private Brush m_obMouseOverTextBrush = new SolidBrush(m_ocMouseOverTextColor);
        private Brush m_obSelectedTextBrush = new SolidBrush(m_ocSelectedTextColor);
        /// <summary>
        /// Border widths: 2 for mouse-over, selected, and mouse-over-and-selected, against 1 when
        /// the mouse is not over the object.
        /// </summary>
        private static int m_nMouseOverAndSelectedBorderPenWidth = 2;
        private Pen m_opMouseNotOverBorderPen = new Pen(m_ocMouseNotOverBorderColor, (float) m_nMouseNotOverBorderPenWidth);
        private Pen m_opMouseOverAndSelectedBorderPen = new Pen(m_ocMouseOverAndSelectedBorderColor, (float) m_nMouseOverAndSelectedBorderPenWidth);
        private Pen m_opMouseOverBorderPen = new Pen(m_ocMouseOverBorderColor, (float) m_nMouseOverBorderPenWidth);
        private Pen m_opSelectedBorderPen = new Pen(m_ocSelectedBorderColor, (float) m_nSelectedBorderPenWidth);
        private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
        /// <summary>
        /// Styles combine by state: hover adds Underline, selection adds Bold, and both together
        /// give Bold | Underline, while the mouse-not-over case stays Regular.
        /// </summary>
        private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
        private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
        private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
        /// <summary>
        /// Backgrounds: green tones for selected and mouse-over-and-selected, and blue tones for
        /// mouse-over and unselected.
        /// </summary>
        private SolidBrush m_soMouseOverAndSelectedBrush = new SolidBrush(Color.FromArgb(0xb7, 0xd8, 0x7c));
        private SolidBrush m_soMouseOverBrush = new SolidBrush(Color.FromArgb(170, 200, 210));
        private SolidBrush m_soSelectedBrush = new SolidBrush(Color.FromArgb(0xcb, 0xec, 0x90));
        private SolidBrush m_soUnselectedBrush = new SolidBrush(Color.FromArgb(190, 220, 230));
        private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(100, 100, 100);
        private static int m_nMouseNotOverBorderPenWidth = 1;
        private static Color m_ocMouseNotOverTextColor = Color.FromArgb(90, 90, 90);
        /// <summary>
        /// Four separate Font objects, one per style, so each is resized on its own when its
        /// property is read.
        /// </summary>
        private Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, m_soMouseNotOverFontStyle, GraphRepState.FontGraphUnit);
        private Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, m_soMouseOverAndSelectedFontStyle, GraphRepState.FontGraphUnit);
        private Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, m_soMouseOverFontStyle, GraphRepState.FontGraphUnit);
        private Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, m_soSelectedFontStyle, GraphRepState.FontGraphUnit);
        private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(50, 50, 50);
        private static Color m_ocMouseOverAndSelectedTextColor = Color.FromArgb(40, 40, 40);
        private static Color m_ocMouseOverBorderColor = Color.FromArgb(80, 80, 80);
        private static int m_nMouseOverBorderPenWidth = 2;
        private static Color m_ocMouseOverTextColor = Color.FromArgb(70, 70, 70);
        private static Color m_ocSelectedBorderColor = Color.FromArgb(80, 80, 80);
        private static int m_nSelectedBorderPenWidth = 2;
        private static Color m_ocSelectedTextColor = Color.FromArgb(70, 70, 70);

        public override Brush MouseOverAndSelectedBrush
        {
            get
            {
                return this.m_soMouseOverAndSelectedBrush;
            }
        }

        public override Brush MouseOverBrush
        {
            get
            {
                return this.m_soMouseOverBrush;
            }
        }

        public override Brush SelectedBrush
        {
            get
            {
                return this.m_soSelectedBrush;
            }
        }

        public override Brush UnselectedBrush
        {
            get
            {
                return this.m_soUnselectedBrush;
            }
        }

        public override Pen MouseOverAndSelectedBorderPen
        {
            get
            {
                return this.m_opMouseOverAndSelectedBorderPen;
            }
        }

        public override Pen MouseOverBorderPen
        {
            get
            {
                return this.m_opMouseOverBorderPen;
            }
        }

        public override Pen SelectedBorderPen
        {
            get
            {
                return this.m_opSelectedBorderPen;
            }
        }

        public override Pen MouseNotOverBorderPen
        {
            get
            {
                return this.m_opMouseNotOverBorderPen;
            }
        }

        /// <summary>
        /// Only the font behind this property is resized here; the other three catch up when they
        /// are read.
        /// </summary>
        public override Font MouseOverAndSelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofMouseOverAndSelectedTextFont);
                return this.m_ofMouseOverAndSelectedTextFont;
            }
        }

        public override Font SelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofSelectedTextFont);
                return this.m_ofSelectedTextFont;
            }
        }

        public override Font MouseOverTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofMouseOverTextFont);
                return this.m_ofMouseOverTextFont;
            }
        }

        public override Font MouseNotOverTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofMouseNotOverTextFont);
                return this.m_ofMouseNotOverTextFont;
            }
        }

        public override Brush MouseOverAndSelectedTextBrush
        {
            get
            {
                return this.m_obMouseOverAndSelectedTextBrush;
            }
        }

        public override Brush MouseOverTextBrush
        {
            get
            {
                return this.m_obMouseOverTextBrush;
            }
        }

        public override Brush SelectedTextBrush
        {
            get
            {
                return this.m_obSelectedTextBrush;
            }
        }

        /// <summary>
        /// Text colors differ only slightly between states, so the font style and the border carry
        /// most of the visual difference.
        /// </summary>
        public override Brush MouseNotOverTextBrush
        {
            get
            {
                return this.m_obMouseNotOverTextBrush;
            }
        }
    }
}
