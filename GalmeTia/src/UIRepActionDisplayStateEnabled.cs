/*
 * Gives an enabled action its look: regular orange text when idle, underlined dark orange on
 * hover, bold brown when selected, and bold underlined brown when both. Each of the four states
 * has its own Font and brush, built once per instance. Unlike the faded and disabled variants, the
 * getters return fonts directly without RefreshFontSize, so they keep the FontSize read at
 * construction.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion

	public class UIRepActionDisplayStateEnabled : UIRepActionDisplayState
	{
		#region Protected Members

		/// <summary>
		/// Static styles are initialized before any instance field initializer runs, so the Font
		/// fields below can read them.
		/// </summary>
		private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
		private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
		private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
		private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
		private Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		/// <summary>
		/// Selected and mouse-over-and-selected both use brown, so only the font tells them apart:
		/// bold versus bold underline.
		/// </summary>
		private SolidBrush m_soSelectedBrush = new SolidBrush(Color.Brown);
		private SolidBrush m_soMouseNotOverBrush = new SolidBrush(Color.Orange);
		private SolidBrush m_soMouseOverAndSelectedBrush = new SolidBrush(Color.Brown);
		private SolidBrush m_soMouseOverBrush = new SolidBrush(Color.DarkOrange);


		#endregion

		#region Public properties inherited from UIRepActionDisplayState Class
		public override Font MouseNotOverFont
		{
			get { return m_ofMouseNotOverTextFont; }
		}

		public override Font MouseOverFont
		{
			get { return m_ofMouseOverTextFont; }
		}

		public override Font MouseOverAndSelectedFont
		{
			get { return m_ofMouseOverAndSelectedTextFont; }
		}

		public override Font SelectedFont
		{
			get { return m_ofSelectedTextFont; }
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
