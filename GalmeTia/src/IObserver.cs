using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Keeps a set of ISubjects in step: a change notified by one of them is sent on to the
	/// others (ObserverImpl is the usual implementation).
	/// </summary>
	public interface IObserver
	{
		/// <summary>
		/// Attaches a subject; nCookie receives the cookie that names it in Notify and Detach.
		/// Returns 1 on success, 0 otherwise.
		/// </summary>
		int Attach(ISubject oSubIn, ref int nCookie);

		/// <summary>
		/// Removes the subject with the given cookie. Returns 1 if it was attached, 0 otherwise.
		/// </summary>
		int Detach(int nCookie);

		/// <summary>
		/// Announces a change: xn is the changed data, nCookie the cookie of the subject that
		/// made it (it is not sent the change back; -1 sends it to all).
		/// </summary>
		int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint);
	}
}
