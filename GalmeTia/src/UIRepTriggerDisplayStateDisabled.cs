/*
 * Gives a disabled trigger its look: one border pen, one font, one text brush and one fill brush
 * serve all four mouse and selection states. Hovering over or selecting a disabled trigger
 * therefore changes nothing. Fonts go through RefreshFontSize on every read, while pens and
 * brushes are returned as built.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion


	public class UIRepTriggerDisplayStateDisabled:UIRepTriggerDisplayState
	{
		#region Protected Members

		/// <summary>
		/// The border is dark gray (50,50,50) and one unit wide. The pen below reads these statics,
		/// which are set before any instance field initializer runs.
		/// </summary>
		private static Color m_ocBorderColor = Color.FromArgb(50, 50, 50);
		private static int m_nBorderWidth = 1;
		private static FontStyle m_soFontStyle = FontStyle.Regular;
		private Brush m_obTextBrush = new SolidBrush(Color.FromArgb(75, 75, 75));
		/// <summary>
		/// The fill is pure white, lighter than any fill used by the enabled trigger (40 to 90) or
		/// the faded trigger (140 to 200).
		/// </summary>
		private Brush m_obFillBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
		private Pen m_opLinePen = new Pen(m_ocBorderColor,m_nBorderWidth);
		private Font m_ofTextFont = new Font(new FontFamily("Arial"), FontSize, m_soFontStyle, UIRepObjectDisplayState.FontGraphUnit);

		#endregion
		#region Public Members

		public override Pen MouseOverLinePen
		{
			get { return m_opLinePen; }
		}
		public override Pen MouseNotOverLinePen
		{
			get { return m_opLinePen; }
		}

		public override Pen SelectedLinePen
		{
			get { return m_opLinePen; }
		}

		public override Pen MouseOverAndSelectedLinePen
		{
			get { return m_opLinePen; }
		}

		public override Font MouseOverTextFont
		{
			get
			{
				// All four font getters refresh and return this one field, so the most recent
				// refresh applies to every state.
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
		public override Font SelectedTextFont
		{
			get
			{
				RefreshFontSize(ref m_ofTextFont);
				return m_ofTextFont;
			}
		}

		public override Font MouseOverAndSelectedTextFont
		{
			get
			{
				RefreshFontSize(ref m_ofTextFont);
				return m_ofTextFont;
			}
		}

		public override Brush MouseOverTextBrush
		{
			get { return m_obTextBrush; }
		}

		public override Brush MouseNotOverTextBrush
		{
			get { return m_obTextBrush; }
		}

		public override Brush MouseOverAndSelectedTextBrush
		{
			get { return m_obTextBrush; }
		}

		public override Brush SelectedTextBrush
		{
			get { return m_obTextBrush; }
		}

		public override Brush MouseOverFillBrush
		{
			get { return m_obFillBrush; }
		}
		public override Brush MouseNotOverFillBrush
		{
			get { return m_obFillBrush; }
		}
		public override Brush SelectedFillBrush
		{
			get { return m_obFillBrush; }
		}
		public override Brush MouseOverAndSelectedFillBrush
		{
			get { return m_obFillBrush; }
		}
		#endregion
	}
}
