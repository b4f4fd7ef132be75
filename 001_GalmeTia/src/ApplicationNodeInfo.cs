using System.Windows.Forms;

using GalmeTia.LogUtils;
using DataUtils;



namespace GalmeTia
{
	/// <summary>
	/// Applications use the base node info behaviour unchanged.
	/// </summary>
	public class ApplicationNodeInfo : BaseDataTypeNodeInfo
	{
	}
}
