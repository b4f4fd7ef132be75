namespace GalmeTia
{
    /// <summary>
    /// Return codes of node infos and panes: 1 for success, 0 for failure, as the methods of
    /// ASConfig and DataUtils return them.
    /// </summary>
    public sealed class AppConstants
    {
        public const int RC_OK = 1;
        public const int RC_ERROR = 0;
    }

    /// <summary>
    /// Same codes as AppConstants, under the names the node infos compare with.
    /// </summary>
    public sealed class RetCode
    {
        public const int OK = 1;
        public const int Fail = 0;
    }

    /// <summary>
    /// Same codes as AppConstants, as an enum; callers cast to int.
    /// </summary>
    public enum ReturnCode
    {
        FAILURE = 0,
        SUCCESS = 1
    }

    /// <summary>
    /// Same codes as AppConstants, as an enum; callers cast to int.
    /// </summary>
    public enum ret_code
    {
        ret_fail = 0,
        ret_ok = 1
    }

    /// <summary>
    /// Codes of DotFileHandlingControl: nActionComplete is what DataUtils and ASConfig return on
    /// success.
    /// </summary>
    public sealed class SpecialRetVals
    {
        public const int nError = 0;
        public const int nActionComplete = 1;
    }

    /// <summary>
    /// Return codes of the graph representation objects.
    /// </summary>
    public enum UIRepErrorCode
    {
        rc_success = 1
    }

    /// <summary>
    /// Result of building an observer extension action's text; kNoErrors is the success code of
    /// GetNodeText.
    /// </summary>
    public enum ActionParserErrors
    {
        kNoErrors = 1
    }

    /// <summary>
    /// What a link of the real time log viewer does when clicked: select the item, or play it.
    /// </summary>
    public enum ActionTypes
    {
        Click,
        Play
    }

    /// <summary>
    /// Cookies that SEEditorAndOverviewContainer hands out to its views, in the order they
    /// attach (the state engine control first, then the simple support form and the state
    /// support form). A change notified with one of these two comes from a form, not from the
    /// state engine control, and is sent down to the state engine control too.
    /// </summary>
    public sealed class AppSubIds
    {
        public const int TemplateMainForm = 1;
        public const int ObsTabContainerSSOSiteContainer = 2;
    }
}
