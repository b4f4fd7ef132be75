using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// A view of the shared data (an editor, a tree node, a list item) that an IObserver keeps in
	/// step: the observer sends it every change made elsewhere through Update, and the subject
	/// announces its own changes with IObserver.Notify, passing the cookie it got from Attach.
	/// </summary>
	public interface ISubject
	{
		/// <summary>
		/// Called by the observer with the changed data; lstModifiedDataHint says which parts
		/// changed (may be empty). Returns 1 on success.
		/// </summary>
		int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint);

		/// <summary>
		/// Hands the subject its observer; the subject attaches itself to it and keeps the cookie.
		/// </summary>
		void SetObserver(IObserver oObserver);

		/// <summary>
		/// Asks the subject to pull the current state from its observer.
		/// </summary>
		int SyncWithObserver();
	}
}
