namespace GalmeTia
{
    /// <summary>
    /// Class captures attributes of an authenticator when user selects the 
    /// authenticator node in tree control.
    /// </summary>
    public class AuthenticatorNodeInfo : BaseDataTypeNodeInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AuthenticatorNodeInfo()
        {
        }
    }
}
