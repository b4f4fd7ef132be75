/*
 * Four action kinds valued 1 to 4; default(ActionType) is 0, which names no member.
 */
namespace TemplateSupport
{
	public enum ActionType
	{
		add = 1,
		edit = 2,
        delete = 3,
        newprof = 4
	}
}
