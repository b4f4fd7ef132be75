/*
 * Contract for a screen area that hit-tests points, transforms cursor positions through an out
 * parameter, lists its finders and returns an element.
 */
using System.Drawing;



namespace UIElementFinder.ElementFinder
{
    public interface CFinderSpace
    {
        object [] GetFinders();
        void       CheckAndTransformCursorPosition(Point ptIn, out Point pt);
        bool       IsPointIn(Point pt);
        CElement GetElementRepresentation();
    }

}
