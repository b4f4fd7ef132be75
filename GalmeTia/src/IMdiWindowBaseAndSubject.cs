namespace GalmeTia
{
    /// <summary>
    /// An editor window of the main frame: a subject of the shared data, told when it becomes the
    /// active window.
    /// </summary>
    public interface IMdiWindowBaseAndSubject : ISubject
    {
        /// <summary>
        /// Called by the main window when this window has become the active child window.
        /// </summary>
        void WindowActivated();
    }
}
