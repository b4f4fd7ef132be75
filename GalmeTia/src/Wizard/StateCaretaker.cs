using System;
using System.Collections;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Keeps the wizard states saved on each step, newest last, so that Back can return to the
	/// state a step started from. One instance serves every wizard run.
	/// </summary>
	public class StateCaretaker
	{
		/// <summary>
		/// Which saved state to give back.
		/// </summary>
		public enum StateKey
		{
			sp_latest_available = 1
		}

		private static StateCaretaker ms_oInstance;
		private ArrayList m_alStates = new ArrayList();

		private StateCaretaker()
		{
		}

		public static StateCaretaker GetInstance()
		{
			if (ms_oInstance == null)
			{
				ms_oInstance = new StateCaretaker();
			}
			return ms_oInstance;
		}

		/// <summary>
		/// Saves a copy of the state, so later changes to ws do not change the saved step.
		/// </summary>
		public void AddState(WizardState ws)
		{
			if (ws == null)
			{
				return;
			}
			m_alStates.Add(ws.Clone());
		}

		/// <summary>
		/// Gives the newest saved state, or null when none is saved. With bRemove the state is
		/// taken off the list (stepping back); without it a copy is given and the list stays as
		/// it is.
		/// </summary>
		public object GetState(StateKey sk, bool bRemove)
		{
			if (sk != StateKey.sp_latest_available || m_alStates.Count == 0)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No saved wizard state available");
				return null;
			}
			WizardState ws = (WizardState)m_alStates[m_alStates.Count - 1];
			if (bRemove)
			{
				m_alStates.RemoveAt(m_alStates.Count - 1);
				return ws;
			}
			return ws.Clone();
		}
	}
}
