namespace GalmeTia
{
    /// <summary>
    /// How an object of the state engine graph is drawn: enabled, disabled, faded (a trigger or
    /// state whose text starts with ':'), or as part of a simple support shown as a graph, which
    /// is read only and drawn with the disabled look (every look table maps ds_disabled).
    /// </summary>
    public enum DisplayState
    {
        ds_enabled,
        ds_disabled,
        ds_faded,
        ds_simple_support = ds_disabled
    }
}
