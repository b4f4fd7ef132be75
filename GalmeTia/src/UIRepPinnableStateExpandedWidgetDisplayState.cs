/*
 * Gives the enabled appearance for expanded-widget pinnable state items through a static lookup,
 * which returns one shared instance built with the type, or null for every non-enabled display
 * state.
 */
namespace GalmeTia
{
    public abstract class UIRepPinnableStateExpandedWidgetDisplayState : UIRepPinnableStateDisplayState
    {
        #region construction_factory

        private static UIRepPinnableStateExpandedWidgetDisplayStateEnabled m_surPinnableStateExpandedWidgetDisplayStateEnabled     = new UIRepPinnableStateExpandedWidgetDisplayStateEnabled();
      

        /// <summary>
        /// Static members are not virtual, so the class name written at the call site decides
        /// whether this version or an inherited one runs.
        /// </summary>
        public static new UIRepStateDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
            {
                return m_surPinnableStateExpandedWidgetDisplayStateEnabled;
            }
            else
            {
                return null;
            }
        }               

        #endregion construction_factory
    }
}
