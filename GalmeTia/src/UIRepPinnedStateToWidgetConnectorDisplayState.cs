/*
 * Declares the abstract drawing resources for a connector between a pinned state and a widget. For
 * each of the four mouse and selection combinations there is a line pen, a text font, a text brush
 * and a fill brush. GetDisplayStateObject picks one of three instances by DisplayState, as the
 * action version does, and returns null for any other value.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion

	public abstract class UIRepPinnedStateToWidgetConnectorDisplayState:UIRepObjectDisplayState
	{
		#region Public Members
		/// <summary>
		/// There are sixteen abstract getters in all, four resource kinds times four states, and a
		/// concrete subclass must supply every one.
		/// </summary>
		public abstract Pen MouseOverAndSelectedLinePen
		{
			get;
		}

		public abstract Pen SelectedLinePen
		{
			get;
		}

		public abstract Pen MouseOverLinePen
		{
			get;
		}

		public abstract Pen MouseNotOverLinePen
		{
			get;
		}

		public abstract Font MouseOverAndSelectedTextFont
		{
			get;
		}

		public abstract Font SelectedTextFont
		{
			get;
		}

		public abstract Font MouseNotOverTextFont
		{
			get;
		}

		public abstract Font MouseOverTextFont
		{
			get;
		}

		public abstract Brush MouseOverAndSelectedTextBrush
		{
			get;
		}

		public abstract Brush SelectedTextBrush
		{
			get;
		}

		public abstract Brush MouseOverTextBrush
		{
			get;
		}

		public abstract Brush MouseNotOverTextBrush
		{
			get;
		}

		public abstract Brush MouseOverFillBrush
		{
			get;
		}

		public abstract Brush SelectedFillBrush
		{
			get;
		}


		public abstract Brush MouseOverAndSelectedFillBrush
		{
			get;
		}

		public abstract Brush MouseNotOverFillBrush
		{
			get;
		}



		#endregion

		#region Public Static Functions

		public static UIRepPinnedStateToWidgetConnectorDisplayState GetDisplayStateObject(DisplayState dsIn)
		{
			if(dsIn == DisplayState.ds_disabled) return m_surPinnedStateConnectorDisplayStateDisabled;
			if(dsIn == DisplayState.ds_enabled) return m_surPinnedStateConnectorDisplayStateEnabled;
			if(dsIn == DisplayState.ds_faded) return m_surPinnedStateConnectorDisplayStateFaded;
			return null;
		}

		#endregion

		#region Protected Members

		/// <summary>
		/// These are built once during type initialization. The enabled, disabled and faded
		/// subclasses must each have a parameterless constructor for this to compile.
		/// </summary>
		static private UIRepPinnedStateToWidgetConnectorDisplayState m_surPinnedStateConnectorDisplayStateEnabled = new UIRepPinnedStateToWidgetConnectorDisplayStateEnabled();
		static private UIRepPinnedStateToWidgetConnectorDisplayState m_surPinnedStateConnectorDisplayStateDisabled = new UIRepPinnedStateToWidgetConnectorDisplayStateDisabled();
		static private UIRepPinnedStateToWidgetConnectorDisplayState m_surPinnedStateConnectorDisplayStateFaded = new UIRepPinnedStateToWidgetConnectorDisplayStateFaded();



		#endregion
	}
}
