namespace GalmeTia
{
	/// <summary>
	/// Runs the task numbered nTaskNum that the user clicked in the task pane; the node info whose
	/// tasks are shown hands its DoTaskHandler to TaskListWnd.
	/// </summary>
	public delegate void DoTask(object sender, int nTaskNum);
}
