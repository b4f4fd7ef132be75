using System;
using System.Drawing;
using UIElementFinder.ElementFinder;

namespace UIElementFinder.WindowFinder
{
	/// <summary>
	/// A window found on screen, known by its handle. Two window elements are equal when they
	/// hold the same handle.
	/// </summary>
	public class CWindowElement : CElement
	{
		private IntPtr m_hWnd;
		private Rectangle m_rcScreen;

		public CWindowElement(IntPtr hWnd)
		{
			m_hWnd = hWnd;
			Refresh();
		}

		public override IntPtr GetHandle()
		{
			return m_hWnd;
		}

		/// <summary>
		/// The whole window, from the window's own top left corner: (0, 0, width, height) as read
		/// at construction or at the last Refresh.
		/// </summary>
		public override Rectangle GetBoundingRect()
		{
			return new Rectangle(0, 0, m_rcScreen.Width, m_rcScreen.Height);
		}

		public override void Refresh()
		{
			m_rcScreen = Win32.User32.GetProperWndRect(m_hWnd);
		}

		public override void AcceptVisitor(object oVisitor)
		{
			IWindowElementVisitor oWndVisitor = oVisitor as IWindowElementVisitor;
			if (oWndVisitor != null)
			{
				oWndVisitor.KnowHost(this);
			}
		}

		public override bool Equals(object obj)
		{
			CWindowElement oOther = obj as CWindowElement;
			return oOther != null && oOther.GetType() == GetType() && oOther.m_hWnd == m_hWnd;
		}

		public override int GetHashCode()
		{
			return m_hWnd.GetHashCode();
		}
	}
}
