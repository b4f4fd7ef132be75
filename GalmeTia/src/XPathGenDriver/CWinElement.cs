using System;
using ElementFinder;
using Win32;

namespace WindowElement
{
	/// <summary>
	/// A window as a node of the window tree: its parent node is its parent window, and a
	/// top-level window is a top node.
	/// </summary>
	public class CWinElement : CTreeNodeElement
	{
		private IntPtr m_hWnd;

		public CWinElement(IntPtr hWnd)
		{
			m_hWnd = hWnd;
		}

		public IntPtr WindowHandle
		{
			get { return m_hWnd; }
		}

		public override string GetNodeName()
		{
			return "wnd";
		}

		public override CTreeNodeElement GetParent()
		{
			IntPtr hParent = User32.GetAncestor(m_hWnd, User32.GAFlags.GA_PARENT);
			if (hParent == IntPtr.Zero || hParent == User32.GetDesktopWindow())
				return null;
			return new CWinElement(hParent);
		}

		public override bool Equals(object obj)
		{
			CWinElement oOther = obj as CWinElement;
			return oOther != null && oOther.m_hWnd == m_hWnd;
		}

		public override int GetHashCode()
		{
			return m_hWnd.GetHashCode();
		}
	}
}
