/*
 * Abstract appearance contract for trigger items: pens for the trigger line, plus text fonts, text
 * brushes and fill brushes for each mouse and selection combination, with a static lookup by
 * display state. The lookup hands out one of three shared instances built with the type, so every
 * caller asking for the same state gets the same object.
 */
using System.Drawing;

namespace GalmeTia
{
    public abstract class UIRepTriggerDisplayState : UIRepObjectDisplayState
    {
        #region interface

        public abstract Pen MouseOverAndSelectedLinePen { get; }
        public abstract Pen SelectedLinePen { get; }
        public abstract Pen MouseOverLinePen { get; }
        public abstract Pen MouseNotOverLinePen { get; }

        /// <summary>
        /// Unlike the other members, this is a settable auto-property that starts as null. Because
        /// the instances are shared, setting it on one changes it for every holder of that state.
        /// </summary>
        public virtual Pen PlayedLinePen { get; set; }

        public abstract Font MouseOverAndSelectedTextFont { get; }
        public abstract Font SelectedTextFont { get; }
        public abstract Font MouseNotOverTextFont { get; }
        public abstract Font MouseOverTextFont { get; }

        public abstract Brush MouseOverAndSelectedTextBrush { get; }
        public abstract Brush SelectedTextBrush { get; }
        public abstract Brush MouseOverTextBrush { get; }
        public abstract Brush MouseNotOverTextBrush { get; }
        public abstract Brush MouseOverFillBrush { get; }
        public abstract Brush SelectedFillBrush { get; }
        public abstract Brush MouseOverAndSelectedFillBrush { get; }
        public abstract Brush MouseNotOverFillBrush { get; }

        #endregion interface

        #region construction_factory

        private static UIRepTriggerDisplayState m_surTriggerDisplayStateEnabled    = new UIRepTriggerDisplayStateEnabled();
        private static UIRepTriggerDisplayState m_surTriggerDisplayStateDisabled   = new UIRepTriggerDisplayStateDisabled();
        private static UIRepTriggerDisplayState m_surTriggerDisplayStateFaded      = new UIRepTriggerDisplayStateFaded();

        public static UIRepTriggerDisplayState GetDisplayStateObject(DisplayState dsIn)
        {
            if (dsIn == DisplayState.ds_disabled)
            {
                return m_surTriggerDisplayStateDisabled;
            }
            if (dsIn == DisplayState.ds_enabled)
            {
                return m_surTriggerDisplayStateEnabled;
            }
            if (dsIn == DisplayState.ds_faded)
            {
                return m_surTriggerDisplayStateFaded;
            }

            // Any display state other than disabled, enabled or faded yields null, so callers need
            // to check the result.
            return null;
        }

        #endregion construction_factory
    }
}
