/*
 * Gives a disabled action its look: every state returns the same mid-gray (100,100,100) brush and
 * one Arial font, so hovering or selecting shows no visible change.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion

	public class UIRepActionDisplayStateDisabled:UIRepActionDisplayState
	{
		#region Protected Members

		/// <summary>
		/// This field is never assigned, so it keeps the default enum value 0, which is
		/// FontStyle.Regular.
		/// </summary>
		private static FontStyle m_soFontStyle;
		private SolidBrush m_soBrush = new SolidBrush(Color.FromArgb(100, 100, 100));
		private Font m_ofTextFont = new Font(new FontFamily("Arial"), FontSize, m_soFontStyle, UIRepObjectDisplayState.FontGraphUnit);


		#endregion

        #region Public properties inherited from UIRepActionDisplayState Class
        public override Font MouseNotOverFont
		{
			get
			{
				// The font is passed by reference so RefreshFontSize can store a replacement in
				// the field. The three getters that do this all hand back that same object.
				RefreshFontSize(ref m_ofTextFont);
				return m_ofTextFont;
			}
		}
	
		public override Font MouseOverFont
		{
			get
			{
				RefreshFontSize(ref m_ofTextFont);
				return m_ofTextFont;
			}
		}

		public override Font MouseOverAndSelectedFont
		{

			get
			{
				RefreshFontSize(ref m_ofTextFont);
				return m_ofTextFont;
			}
		}

		public override Font SelectedFont
		{
			get
			{
				// Returns the field without calling RefreshFontSize, so it reflects whatever font
				// the other getters last stored.
				return m_ofTextFont;
			}
		}

		public override Brush SelectedBrush
		{
			get { return m_soBrush; }
		}

		public override Brush MouseNotOverBrush
		{
			get { return m_soBrush; }
		}

		public override Brush MouseOverBrush
		{
			get { return m_soBrush; }
		}

		public override Brush MouseOverAndSelectedBrush
		{
			get { return m_soBrush; }
		}
		#endregion
	}
}
