namespace GalmeTia
{
    /// <summary>
    /// Class captures attributes of an authenticator group when user selects the 
    /// authenticator group node in tree control.
    /// </summary>
    public class AuthenticatorGroupNodeInfo : BaseDataTypeNodeInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AuthenticatorGroupNodeInfo()
        {
        }
    }
}
