namespace GalmeTia
{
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
