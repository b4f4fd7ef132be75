// Stand-in for the shared component core.ApplicationService, of which the studio uses only the
// return values VarConstants (A/BasePaneWithSubjectAndXMLEditUI.cs, A/PinnedStateNodeInfo.cs,
// A/WidgetNodeInfo.cs, A/WidgetsNodeInfo.cs). They are compared with the studio's own return codes:
// 1 for success, 0 for failure.
namespace core.ApplicationService
{
    public enum VarConstants
    {
        RetVal_Failure = 0,
        RetVal_Success = 1
    }
}
