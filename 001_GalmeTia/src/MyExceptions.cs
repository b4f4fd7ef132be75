namespace GalmeTia
{
    public delegate void OnReceiveMsg(CDbgMsgListener oSender, CDbgMsgEventArg msg);
    public delegate void OnReceiveSuspendLayoutMsg(CDbgMsgListener oSender, bool suspendLayout);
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
    internal interface IUIForXMLEdit
    {
        /// <summary>
        /// Check the TreeNode xNode against user choice (user must have specified
        /// id or name, and value). Then normalized the xNode (set up xml element and 
        /// attribute names) (in the sense that code shall not be hard-coded).
        /// 
        /// Return 0 if succeed. Non-zero if failed.
        /// 
        /// Code shall not Raise error message (e.g. message box) when failed
        /// </summary>
        /// <param name="xnIn"></param>
        /// <returns></returns>
        int CheckAndNormalizeXml(System.Xml.XmlNode xnIn);

        /// <summary>
        /// Clear the XML editor from all previous information. 
        /// 
        /// If the given xn is null or empty, the user control shall 
        /// clear the editor. Otherwise, employ the xn, set the control
        /// to reflect the informaton of which part of OpsPro the xn 
        /// represents, for instance window caption.
        /// </summary>
        /// <param name="xn"></param>
        void ClearFormEditor(System.Xml.XmlNode xn);

        /// <summary>
        /// Load the view editor with the specified XML tree. No null
        /// or empty tree shall be given. 
        /// 
        /// Return 0 when succeed. 
        /// Return non-zero when failed
        /// </summary>
        /// <param name="xnIn"></param>
        /// <returns></returns>
        int LoadFormEditor(System.Xml.XmlNode xnIn);

        /// <summary>
        /// Save the form to xnIn. No null
        /// or empty tree shall be given. Caller simply hat to make sure
        /// that the formEditor has been cleared by ClearFormEditor before
        /// calling this function. 
        /// 
        /// Return 0 when succeed. 
        /// Return non-zero when failed. Code open valid message box for user,
        /// if failure possibly cause by user itself (e.g. the required field is empty)
        /// 
        /// </summary>
        /// <param name="xnIn"></param>
        /// <returns></returns>
        int SaveFormEditor(System.Xml.XmlNode xnIn);
    }

}
