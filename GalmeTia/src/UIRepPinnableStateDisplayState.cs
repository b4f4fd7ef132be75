/*
 * Supplies the one shared enabled appearance object for pinnable state items, which is created
 * once with the type; for any display state other than enabled, the lookup returns null.
 */
namespace GalmeTia
{
    public abstract class UIRepPinnableStateDisplayState : UIRepStateDisplayStateEnabled
    {
        #region construction_factory

        private static UIRepPinnableStateDisplayState m_surStateDisplayStateEnabled     = new UIRepPinnableStateDisplayStateEnabled();

        public static new UIRepStateDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_enabled)
            {
                return m_surStateDisplayStateEnabled;
            }
            else
            {
                return null;
            }
        }

        #endregion construction_factory
    }
}
