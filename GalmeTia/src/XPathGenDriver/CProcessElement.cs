using System;
using System.Text;
using ElementFinder;
using Win32;

namespace ProcessTree
{
	/// <summary>
	/// The process that owns an element, as the top node of an application's path.
	/// </summary>
	public class CProcessElement : CTreeNodeElement
	{
		private int m_nPid;
		private CTreeNodeElement m_oElement;

		/// <param name="oElement">The node of the element the process was found from.</param>
		public CProcessElement(int nPid, CTreeNodeElement oElement)
		{
			m_nPid = nPid;
			m_oElement = oElement;
		}

		/// <summary>
		/// The full path of the process's executable, or null when the process cannot be opened.
		/// </summary>
		public string GetPath()
		{
			IntPtr hProcess = CProcess.OpenProcess((uint)CProcess.ProcessAccessFlags.PROCESS_ALL_ACCESS, 0, m_nPid);
			if (hProcess == IntPtr.Zero)
				return null;
			try
			{
				StringBuilder sbPath = new StringBuilder(1024);
				if (PSApi.GetModuleFileNameEx(hProcess, IntPtr.Zero, sbPath, sbPath.Capacity) == 0)
					return null;
				return sbPath.ToString();
			}
			finally
			{
				Win32Common.CloseHandle(hProcess);
			}
		}

		public override string GetNodeName()
		{
			return "process";
		}

		public override CTreeNodeElement GetParent()
		{
			return null;
		}

		public override CTreeNodeElement GetChildPathElement()
		{
			return m_oElement;
		}
	}
}
