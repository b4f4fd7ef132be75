/*
 * Gives a faded trigger its look, with the same four-state layout and border widths as the enabled
 * trigger. Every pen, text brush and fill brush uses light grays between 140 and 200. Each font
 * getter first passes its own field to RefreshFontSize by reference, so the stored font may be
 * swapped before it is returned. Pens and brushes are returned as built, and there is no
 * PlayedLinePen override, so that member comes from the base type.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion



	public class UIRepTriggerDisplayStateFaded:UIRepTriggerDisplayState
	{
		#region Protected Members

		/// <summary>
		/// Border grays are 200 when idle, 170 when hovered or selected, and 140 when both, so the
		/// border darkens as interaction increases.
		/// </summary>
		private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(140, 140, 140);
		private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(200, 200, 200);
		private static Color m_ocMouseOverBorderColor = Color.FromArgb(170, 170, 170);
		private static Color m_ocSelectedBorderColor = Color.FromArgb(170, 170, 170);
		/// <summary>
		/// The idle border is 1 unit wide and every other state is 2, the same widths as the
		/// enabled trigger.
		/// </summary>
		private static int m_nMouseNotOverBorderWidth = 1;
		private static int m_nMouseOverBorderWidth = 2;
		private static int m_nMouseOverAndSelectedBorderWidth = 2;
		private static int m_nSelectedBorderWidth = 2;
		private Pen m_opMouseOverLinePen = new Pen(m_ocMouseOverBorderColor,m_nMouseOverBorderWidth);
		private Pen m_opMouseNotOverLinePen = new Pen(m_ocMouseNotOverBorderColor, m_nMouseNotOverBorderWidth);
		private Pen m_opMouseOverAndSelectedLinePen = new Pen(m_ocMouseOverAndSelectedBorderColor, m_nMouseOverAndSelectedBorderWidth);
		private Pen m_opSelectedLinePen = new Pen(m_ocSelectedBorderColor, m_nSelectedBorderWidth);
		/// <summary>
		/// Static styles initialize before instance fields, so the fonts below see these values
		/// even though the styles are declared in this position.
		/// </summary>
		private static FontStyle m_soMouseOverAndSelectedFontStyle = FontStyle.Bold | FontStyle.Underline;
		private static FontStyle m_soMouseNotOverFontStyle = FontStyle.Regular;
		private static FontStyle m_soSelectedFontStyle = FontStyle.Bold;
		private static FontStyle m_soMouseOverFontStyle = FontStyle.Underline;
		private Font m_ofMouseOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseNotOverTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseNotOverFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofMouseOverAndSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soMouseOverAndSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		private Font m_ofSelectedTextFont = new Font(new FontFamily("Arial"), FontSize, m_soSelectedFontStyle, UIRepObjectDisplayState.FontGraphUnit);
		/// <summary>
		/// Text and fill brushes use the same gray for each state; for example, both are 200 when
		/// idle and both are 140 when hovered and selected.
		/// </summary>
		private Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(Color.FromArgb(140, 140, 140));
		private Brush m_obMouseNotOverTextBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
		private Brush m_obSelectedTextBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
		private Brush m_obMouseOverTextBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
		private Brush m_obMouseOverAndSelectedFillBrush = new SolidBrush(Color.FromArgb(140, 140, 140));
		private Brush m_obMouseNotOverFillBrush = new SolidBrush(Color.FromArgb(200, 200, 200));
		private Brush m_obSelectedFillBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
		private Brush m_obMouseOverFillBrush = new SolidBrush(Color.FromArgb(170, 170, 170));
		#endregion
		#region Public Members

		public override Pen MouseOverLinePen
		{
			get { return m_opMouseOverLinePen; }
		}

		public override Pen MouseOverAndSelectedLinePen
		{
			get { return m_opMouseOverAndSelectedLinePen; }
		}

		public override Pen SelectedLinePen
		{
			get { return m_opSelectedLinePen; }
		}

		public override Pen MouseNotOverLinePen
		{
			get { return m_opMouseNotOverLinePen; }
		}

		public override Font MouseOverTextFont
		{
			get
			{
				// Passing the field by ref lets RefreshFontSize store a new Font in it, so later
				// reads see the replacement.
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

		public override Font MouseOverAndSelectedTextFont
		{
			get
			{
				RefreshFontSize(ref m_ofMouseOverAndSelectedTextFont);
				return m_ofMouseOverAndSelectedTextFont;
			}
		}

		/// <summary>
		/// Hovered and selected share the same border color and width, text gray and fill gray (all
		/// 170, width 2), so these two states differ only by font: underline versus bold.
		/// </summary>
		public override Font SelectedTextFont
		{
			get
			{
				RefreshFontSize(ref m_ofSelectedTextFont);
				return m_ofSelectedTextFont;
			}
		}


		public override Brush MouseOverAndSelectedTextBrush
		{
			get { return m_obMouseOverAndSelectedTextBrush; }
		}

		public override Brush MouseOverTextBrush
		{
			get { return m_obMouseOverTextBrush; }
		}

		public override Brush MouseNotOverTextBrush
		{
			get { return m_obMouseNotOverTextBrush; }
		}

		public override Brush SelectedTextBrush
		{
			get { return m_obSelectedTextBrush; }
		}


		public override Brush MouseOverFillBrush
		{
			get { return m_obMouseOverFillBrush; }
		}

		public override Brush MouseNotOverFillBrush
		{
			get { return m_obMouseNotOverFillBrush; }
		}

        public override Brush SelectedFillBrush
		{
			get { return m_obSelectedFillBrush; }
		}

		public override Brush MouseOverAndSelectedFillBrush
		{
			get { return m_obMouseOverAndSelectedFillBrush; }
		}
		#endregion
	}
}
