/*
 * Visitor contract through which an HTML element is passed to KnowHost.
 */
using UIElementFinder.HTMLElementFinder;

namespace UIElementFinder.HTMLElementFinder
{
    public interface IHTMLElementVisitor
    {
        void KnowHost(CHTMLElement oHe);

    }
}
