/*
 * Visitor contract through which a window element is passed to KnowHost.
 */
namespace UIElementFinder.WindowFinder
{
	public interface IWindowElementVisitor
	{
		void KnowHost(CWindowElement oWe);
	}
}
