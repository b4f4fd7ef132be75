namespace GalmeTia
{
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.312")]
    public delegate void QueryForWebProfileCompletedEventHandler(object sender, QueryForWebProfileCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.312")]
    public delegate void QueryForWndProfileCompletedEventHandler(object sender, QueryForWndProfileCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.312")]
    public delegate void UploadBundleCompletedEventHandler(object sender, UploadBundleCompletedEventArgs e);
    public delegate void NoMoreControlToPlayHandler();
    public delegate void CloseLinkClickedHandler();
    public delegate void ColorComboSelectionChangedHandler(string strForeground, string strBackground);
    public delegate void PlaybackHandler();
    public delegate void ResetColorsBackHandler();
    public delegate void ResumePlaybackHandler();
    public delegate void StartPlaybackHandler();
    public enum ShownProfileType
    {
        spt_state_machine                = 1,
        spt_simple_support               = 2
    }
    public delegate void StepForwardPlaybackHandler();
    public delegate void StopPlaybackHandler();
    public delegate void SuspendPlaybackHandler();

}
