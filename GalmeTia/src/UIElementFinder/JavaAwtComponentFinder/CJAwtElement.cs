using System;
using System.Text;
using UIElementFinder.WindowFinder;

namespace UIElementFinder.JavaAwtComponentFinder
{
	/// <summary>
	/// A Java AWT component. AWT components are drawn by native windows of their own (the
	/// SunAwt... window classes), so the component is known by its window.
	/// </summary>
	public class CJAwtElement : CWindowElement
	{
		private const string AWT_CLASS_PREFIX = "SunAwt";

		public CJAwtElement(IntPtr hWnd) : base(hWnd)
		{
		}

		/// <summary>
		/// True for the window of an AWT component.
		/// </summary>
		public static bool IsAwtComponent(IntPtr hWnd)
		{
			StringBuilder sbClass = new StringBuilder(256);
			Win32.User32.GetClassName(hWnd, sbClass, sbClass.Capacity);
			return sbClass.ToString().StartsWith(AWT_CLASS_PREFIX, StringComparison.Ordinal);
		}

		public override void AcceptVisitor(object oVisitor)
		{
			IJAwtElementVisitor oJAwtVisitor = oVisitor as IJAwtElementVisitor;
			if (oJAwtVisitor != null)
			{
				oJAwtVisitor.KnowHost(this);
			}
		}
	}
}
