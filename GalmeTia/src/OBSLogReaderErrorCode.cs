/*
 * Result codes for log reading: Success is zero, each failure is positive.
 */
using System.Windows.Forms;
using System.Security.Permissions;

namespace GalmeTia
{
    public enum OBSLogReaderErrorCode
    {
        Success = 0,
        InputPathNotfound = 1,
        NoASRTLogFound = 2
    }
}
