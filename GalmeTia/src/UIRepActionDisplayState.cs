/*
 * Defines the abstract fonts and brushes for drawing an action in four combinations: mouse over or
 * not, selected or not, and both together. GetDisplayStateObject maps a DisplayState value to one
 * of three instances, which are created once when the type is first used. Every caller asking for
 * a given state therefore gets the same Font and Brush objects.
 */
namespace GalmeTia
{
	#region Using Directives

	using System.Drawing;

	#endregion

	public abstract class UIRepActionDisplayState:UIRepObjectDisplayState
	{
		#region Public Members

		public abstract Font MouseNotOverFont
		{
			get;
		}
		public abstract Font MouseOverFont
		{
			get;
		}

		public abstract Font MouseOverAndSelectedFont
		{
			get;

		}

		public abstract Font SelectedFont
		{
			get;
		}

		public abstract Brush SelectedBrush
		{
			get;
		}

		public abstract Brush MouseOverBrush
		{
			get;
		}

		public abstract Brush MouseNotOverBrush
		{
			get;
		}

		public abstract Brush MouseOverAndSelectedBrush
		{
			get; 
		}




		#endregion
		#region Public Static Functions

		/// <summary>
		/// Returns null for any DisplayState other than disabled, enabled or faded, so callers must
		/// handle that. For example, ds_faded yields the single UIRepActionDisplayStateFaded
		/// instance.
		/// </summary>
		public static UIRepActionDisplayState GetDisplayStateObject(DisplayState dsIn)
		{
			if(dsIn == DisplayState.ds_disabled) return m_surActionDisplayStateDisabled;
			if(dsIn == DisplayState.ds_enabled) return m_surActionDisplayStateEnabled;
			if(dsIn == DisplayState.ds_faded) return m_surActionDisplayStateFaded;
			return null;
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// These are the only instances handed out here, so disposing a font or brush taken from
		/// one would affect every later caller.
		/// </summary>
		static private UIRepActionDisplayState m_surActionDisplayStateEnabled = new UIRepActionDisplayStateEnabled();
		static private UIRepActionDisplayState m_surActionDisplayStateDisabled = new UIRepActionDisplayStateDisabled();
		static private UIRepActionDisplayState m_surActionDisplayStateFaded = new UIRepActionDisplayStateFaded();



		#endregion
	}
}
