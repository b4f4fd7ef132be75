/*
 * Event data carrying one ActionType, fixed by the constructor and read back through the get-only
 * ActType.
 */
using System;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport
{
	public class OverviewEventArgs : System.EventArgs
	{
		public OverviewEventArgs(ActionType at)
		{
			m_actionType = at;
		}

		private ActionType m_actionType;
		public ActionType ActType
		{
			get {return m_actionType;}
		}
	}
}
