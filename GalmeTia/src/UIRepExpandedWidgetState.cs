/*
 * Shows states for expanded widgets by reusing all of UIRepState's parsing, hit testing and
 * drawing, and swapping in expanded-widget display objects through its two virtual hooks.
 */
using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
    class UIRepExpandedWidgetState : UIRepState
    {
        public UIRepExpandedWidgetState(XmlNode xnState, List<UIRepPinnedState> lPinnedStates, int tx, int ty,
            DisplayState dsIn)
            : base(xnState, lPinnedStates, tx, ty, dsIn)
        {
        }

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body.
        /// </summary>
        protected override UIRepStateDisplayState GetDisplayObject(DisplayState dsIn)
        {
            return UIRepExpandedWidgetStateDisplayState.GetDisplayStateObject(dsIn);
        }

        protected override UIRepStateDisplayState GetPinnedStateDisplayObject(DisplayState dsIn)
        {
            return UIRepExpandedWidgetPinnableStateDisplayState.GetDisplayStateObject(dsIn);
        }
    }
}
