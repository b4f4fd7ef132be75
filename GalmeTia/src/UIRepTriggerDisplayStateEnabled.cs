/*
 * Gives an enabled trigger its look, with a separate pen, font, text brush and fill brush for each
 * mouse and selection combination. Borders go from a 1-unit (70,70,70) line when idle to 2-unit
 * lines otherwise. The darkest border and fill (40,40,40) mark the hovered-and-selected state.
 * Resources are built once per instance and returned directly, without RefreshFontSize. The class
 * also overrides PlayedLinePen with a thick colored pen, which the disabled and faded trigger
 * states do not override.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion



	public class UIRepTriggerDisplayStateEnabled:UIRepTriggerDisplayState
	{
		#region Protected Members

		/// <summary>
		/// Hovered and idle borders share the same gray (70) and differ only in width, 2 versus 1.
		/// Selected uses a lighter 90 gray.
		/// </summary>
		private static Color m_ocMouseOverAndSelectedBorderColor = Color.FromArgb(40,40,40);
		private static Color m_ocMouseNotOverBorderColor = Color.FromArgb(70, 70, 70);
		private static Color m_ocMouseOverBorderColor = Color.FromArgb(70, 70, 70);
		private static Color m_ocSelectedBorderColor = Color.FromArgb(90, 90, 90);
		/// <summary>
		/// The widths are ints but Pen takes a float width, so they convert implicitly; for
		/// example, 2 becomes 2.0f.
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
		/// These statics sit among instance fields but are initialized when the type is first used,
		/// before any instance initializer reads them for the fonts below.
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
		/// Text darkens as the state gets more active: 120 when idle, 110 when hovered, and 40 when
		/// selected, with or without hover.
		/// </summary>
		private Brush m_obMouseOverAndSelectedTextBrush = new SolidBrush(Color.FromArgb(40, 40, 40));
		private Brush m_obMouseNotOverTextBrush = new SolidBrush(Color.FromArgb(120, 120, 120));
		private Brush m_obSelectedTextBrush = new SolidBrush(Color.FromArgb(40, 40, 40));
		private Brush m_obMouseOverTextBrush = new SolidBrush(Color.FromArgb(110, 110, 110));
		/// <summary>
		/// Fills are 70 for both idle and selected, a lighter 90 on hover, and the darkest 40 when
		/// hovered and selected.
		/// </summary>
		private Brush m_obMouseOverAndSelectedFillBrush = new SolidBrush(Color.FromArgb(40, 40, 40));
		private Brush m_obMouseNotOverFillBrush = new SolidBrush(Color.FromArgb(70, 70, 70));
		private Brush m_obSelectedFillBrush = new SolidBrush(Color.FromArgb(70, 70, 70));
		private Brush m_obMouseOverFillBrush = new SolidBrush(Color.FromArgb(90, 90, 90));
		/// <summary>
		/// This is the only non-gray color in the trigger states, and at width 5 it makes the
		/// widest pen. The pen field below has no access modifier, so it is private.
		/// </summary>
		private static Color m_ocPlayedBorderColor = Color.FromArgb(243, 137, 175);
		private static int m_nPlayedBorderWidth = 5;
		Pen m_opPlayedLinePen = new Pen(m_ocPlayedBorderColor, m_nPlayedBorderWidth);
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
			get { return m_ofMouseOverTextFont; }
		}
		public override Font MouseNotOverTextFont
		{
			get { return m_ofMouseNotOverTextFont; }
		}

		public override Font MouseOverAndSelectedTextFont
		{
			get { return m_ofMouseOverAndSelectedTextFont; }
		}

		public override Font SelectedTextFont
		{
			get { return m_ofSelectedTextFont; }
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
		/// <summary>
		/// Overrides PlayedLinePen from UIRepTriggerDisplayState. The disabled and faded trigger
		/// classes use whatever that base type provides.
		/// </summary>
		public override Pen PlayedLinePen
		{
			get { return m_opPlayedLinePen; }
		}
		#endregion

	}
}
