/*
 * Visitor contract through which a Java AWT element is passed to KnowHost.
 */
namespace UIElementFinder.JavaAwtComponentFinder
{
	public interface IJAwtElementVisitor
	{
		void KnowHost(CJAwtElement oJae);
	}
}
