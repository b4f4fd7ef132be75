using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Tree node info for the on-demand login screen.
	/// </summary>
	public class OdLoginScreenNodeInfo : NormalNodeInfo
	{
        public OdLoginScreenNodeInfo()
            : base()
		{
		}

        /// <summary>
        /// The display text is the XML element name of this screen.
        /// </summary>
        public override int GetNodeText( out string sDisplayText)
        {
            sDisplayText = "od_login_screen";
            return (int)ret_code.ret_ok;
        }
    }
}
