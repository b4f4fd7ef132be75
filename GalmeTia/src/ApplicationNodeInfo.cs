/*
 * Declares a node-info type that takes every behavior from BaseDataTypeNodeInfo.
 */
using System.Windows.Forms;

using LogUtils;



namespace GalmeTia
{
	public class ApplicationNodeInfo : BaseDataTypeNodeInfo
	{
	}
}
