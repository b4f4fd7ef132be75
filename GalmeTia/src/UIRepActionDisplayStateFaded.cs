/*
 * Gives a faded action its look, using the same font styles as the enabled state (regular,
 * underline, bold, bold underline) but painted in light grays instead of orange and brown. Every
 * font getter passes its own field to RefreshFontSize by reference before returning it. Each state
 * therefore keeps a separate font that RefreshFontSize may replace.
 */
namespace GalmeTia
{
    #region Using Directives

    using System.Drawing;

    #endregion

    public class UIRepActionDisplayStateFaded : UIRepActionDisplayState
    {
        #region Protected Members

        private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
		private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
		private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
		private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
		private Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		/// <summary>
		/// The grays go from 200 when idle down to 140 when hovered and selected, so the more
		/// active the state, the darker the text. Hover and selected share 170.
		/// </summary>
		private SolidBrush m_soSelectedBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
		private SolidBrush m_soMouseNotOverBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
		private SolidBrush m_soMouseOverAndSelectedBrush = new SolidBrush(Color.FromArgb(140, 140, 140));
		private SolidBrush m_soMouseOverBrush = new SolidBrush(Color.FromArgb(170, 170, 170));


		#endregion


        #region Public properties inherited from UIRepActionDisplayState Class
        public override Font MouseNotOverFont
		{
			get
			{
				// Each getter refreshes only its own field, so the font for a state that is never
				// asked for keeps its construction-time size.
				RefreshFontSize(ref m_ofMouseNotOverTextFont);
				return m_ofMouseNotOverTextFont;
			}
		}
	
		public override Font MouseOverFont
		{
			get
			{
				RefreshFontSize(ref m_ofMouseOverTextFont);
                return m_ofMouseOverTextFont;
			}
		}

		public override Font MouseOverAndSelectedFont
		{

			get
			{
				RefreshFontSize(ref m_ofMouseOverAndSelectedTextFont);
				return m_ofMouseOverAndSelectedTextFont;
			}
		}

		public override Font SelectedFont
		{
			get
			{
				RefreshFontSize(ref m_ofSelectedTextFont);
				return m_ofSelectedTextFont;
			}
		}

		public override Brush SelectedBrush
		{
			get { return m_soSelectedBrush; }
		}

		public override Brush MouseNotOverBrush
		{
			get { return m_soMouseNotOverBrush; }
		}

		public override Brush MouseOverAndSelectedBrush
		{
			get { return m_soMouseOverAndSelectedBrush; }
		}

		public override Brush MouseOverBrush
		{
			get { return m_soMouseOverBrush; }
		}
		#endregion
	}
}
