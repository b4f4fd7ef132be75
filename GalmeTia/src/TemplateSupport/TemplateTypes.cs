namespace GalmeTia.TemplateSupport
{
	/// <summary>
	/// The tasks defined as part of the authentication template
	/// </summary>
	public enum TaskType : int
	{
		/// <summary>
		/// Values start at 1, so a zero task type matches no task.
		/// </summary>
		logon = 1, change_password = 2, logoff = 3, automation = 4,
	}
	/// <summary>
	/// User actions in the template
	/// </summary>
	public enum ActionType : int
	{
		/// <summary>
		/// Values start at 1; zero is not a defined action.
		/// </summary>
		add = 1, edit = 2, delete = 3, newprof = 4
	}
}
