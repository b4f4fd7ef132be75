/*
 * Faded drawing style for a state in the state engine graph. It overrides every brush, pen and
 * font of GraphStateRepState with grey tones and one near-white fill, so hover and selection show
 * only through darker borders, darker text and font styles. The colours are static and shared,
 * while the pens, brushes and fonts belong to each instance. Each font getter passes its cached
 * font by reference to the base RefreshFontSize before returning it.
 */
namespace GalmeTia
{
    using System.Drawing;

    /// <summary>
    /// Faded style of a state: the same near-white fill for every state, light grey borders and
    /// text; hover still adds underline and selection bold (the colours of
    /// UIRepStateDisplayStateFaded).
    /// </summary>
    public class GraphStateRepStateFaded : GraphStateRepState
    {
        /// <summary>
        /// For borders, the grey darkens from not-over (200) to hover or selected (180) to both
        /// (150); for text it goes 200, 170, 140.
        /// </summary>
        private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(200, 200, 200);
        private static Color m_ocMouseOverBorderColor = Color.FromArgb(180, 180, 180);
        private static Color m_ocSelectedBorderColor = Color.FromArgb(180, 180, 180);
        private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(150, 150, 150);
        private static Color m_ocMouseNotOverTextColor = Color.FromArgb(200, 200, 200);
        private static Color m_ocMouseOverTextColor = Color.FromArgb(170, 170, 170);
        private static Color m_ocSelectedTextColor = Color.FromArgb(170, 170, 170);
        private static Color m_ocMouseOverAndSelectedTextColor = Color.FromArgb(140, 140, 140);

        /// <summary>
        /// One brush of 250,250,250 fills every state, so the fill never marks hover or selection.
        /// </summary>
        private SolidBrush m_soBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
        /// <summary>
        /// Only the not-over border is 1 wide; the hover and selection borders are 2 wide.
        /// </summary>
        private Pen m_opMouseNotOverBorderPen = new Pen(m_ocMouseNotOverBorderColor, 1f);
        private Pen m_opMouseOverBorderPen = new Pen(m_ocMouseOverBorderColor, 2f);
        private Pen m_opSelectedBorderPen = new Pen(m_ocSelectedBorderColor, 2f);
        private Pen m_opMouseOverAndSelectedBorderPen = new Pen(m_ocMouseOverAndSelectedBorderColor, 2f);
        private Brush m_obMouseNotOverTextBrush = new SolidBrush(m_ocMouseNotOverTextColor);
        private Brush m_obMouseOverTextBrush = new SolidBrush(m_ocMouseOverTextColor);
        private Brush m_obSelectedTextBrush = new SolidBrush(m_ocSelectedTextColor);
        private Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(m_ocMouseOverAndSelectedTextColor);
        /// <summary>
        /// All four fonts are Arial at GraphRepState.FontSize in GraphRepState.FontGraphUnit and
        /// differ only in style: regular, underline for hover, bold for selection, and both
        /// together for hover plus selection.
        /// </summary>
        private Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, FontStyle.Regular, GraphRepState.FontGraphUnit);
        private Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, FontStyle.Underline, GraphRepState.FontGraphUnit);
        private Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, FontStyle.Bold, GraphRepState.FontGraphUnit);
        private Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), (float) GraphRepState.FontSize, FontStyle.Bold | FontStyle.Underline, GraphRepState.FontGraphUnit);

        public override Brush MouseNotOverTextBrush { get { return this.m_obMouseNotOverTextBrush; } }

        public override Pen MouseNotOverBorderPen { get { return this.m_opMouseNotOverBorderPen; } }

        public override Font MouseNotOverTextFont
        {
            get
            {
                // Because of the ref, the base may replace the cached field with another Font, and
                // returning the field afterwards hands the caller that font.
                base.RefreshFontSize(ref this.m_ofMouseNotOverTextFont);
                return this.m_ofMouseNotOverTextFont;
            }
        }

        /// <summary>
        /// MouseOverAndSelectedBrush, MouseOverBrush, SelectedBrush and UnselectedBrush all return
        /// this same m_soBrush instance.
        /// </summary>
        public override Brush MouseOverAndSelectedBrush { get { return this.m_soBrush; } }

        public override Pen MouseOverAndSelectedBorderPen { get { return this.m_opMouseOverAndSelectedBorderPen; } }

        public override Brush MouseOverAndSelectedTextBrush { get { return this.m_obMouseOverAndSelectedTextBrush; } }

        public override Font MouseOverAndSelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofMouseOverAndSelectedTextFont);
                return this.m_ofMouseOverAndSelectedTextFont;
            }
        }

        public override Brush MouseOverBrush { get { return this.m_soBrush; } }

        public override Pen MouseOverBorderPen { get { return this.m_opMouseOverBorderPen; } }

        public override Brush MouseOverTextBrush { get { return this.m_obMouseOverTextBrush; } }

        public override Font MouseOverTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofMouseOverTextFont);
                return this.m_ofMouseOverTextFont;
            }
        }

        public override Brush SelectedBrush { get { return this.m_soBrush; } }

        public override Pen SelectedBorderPen { get { return this.m_opSelectedBorderPen; } }

        public override Brush SelectedTextBrush { get { return this.m_obSelectedTextBrush; } }

        public override Font SelectedTextFont
        {
            get
            {
                base.RefreshFontSize(ref this.m_ofSelectedTextFont);
                return this.m_ofSelectedTextFont;
            }
        }

        /// <summary>
        /// The unselected fill is the same brush as well, so every state draws the same near-white
        /// fill.
        /// </summary>
        public override Brush UnselectedBrush { get { return this.m_soBrush; } }
    }
}
