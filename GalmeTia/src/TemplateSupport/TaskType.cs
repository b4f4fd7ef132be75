/*
 * Four task kinds valued 1 to 4; default(TaskType) is 0, which names no member.
 */
namespace TemplateSupport
{
	public enum TaskType
	{
		logon = 1,
		change_password = 2,
		logoff = 3,
		automation = 4
	}
}
