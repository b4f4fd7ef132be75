using System;
using System.Collections.Generic;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Keeps attached subjects keyed by an int cookie and relays update notifications to them. Not
	/// synchronized, so attach, detach and notify must run on one thread.
	/// </summary>
	public class ObserverImpl: IObserver
	{
		#region IObserver implementation

		/// <summary>
		/// Attach - an ISubject to the Observer
		/// </summary>
		/// <param name="oSubIn"> the caller passes in the ISubject which he wants to attach to this observer</param>
		/// <param name="nCookie"> this is the value returned back to the caller. Each ISubject attached to the observer will have a unique cookie value.</param>
		/// <returns>1 if there were no errors, 0 otherwise</returns>
		public int Attach(ISubject oSubIn, ref int nCookie)
		{

			// If we have a null then return 0 meaning failure
			if(oSubIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "Subject sent for attach is null");
				return 0;
			}

			// If the Subject is already present in m_dSubjects return the cookie of the subject and return 1
			foreach( KeyValuePair<int, ISubject> s in m_dSubjects)
			{
				// Match is by reference, so attaching the same subject twice returns its existing
				// cookie and never adds a second entry.
				if(oSubIn == s.Value)
				{
					nCookie = s.Key;
					return 1;
				}
			}

			// If we are here, it means the subject was not already present in the m_dSubjects, so add it
			m_nIncrCookie++;
			// The counter starts at -1, so the first cookie is 0, then 1, 2 and so on. Cookies are
			// never reused after Detach, and -1 is never handed out.
			nCookie = m_nIncrCookie;

			this.m_dSubjects[nCookie] = oSubIn;

			return 1;
		}

		/// <summary>
		/// Detach - remove the ISubject with the given cookie from the Observer
		/// </summary>
		/// <param name="nCookie">the cookie returned by Attach</param>
		/// <returns>1 if the subject was removed, 0 otherwise</returns>
		public int Detach(int nCookie)
		{
			// Returns 0 for an unknown cookie, including one already detached.
			if (this.m_dSubjects.Remove(nCookie))
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// NotifyImpl
		/// Had to implement this version (different from prototype) for ISAPCommon to use (because ISAPCommon::Notify() essentially
		/// overrides observer's notify). But the other 2 classes (content_editor, tag_editor), they call the interface version (ie, with 
		/// UpdateOwnData called first.
		/// </summary>
		public int NotifyImpl(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
            // A null node returns 0 unless a merge was requested, and with a merge it returns 1.
            // In both cases nothing is sent to subjects.
            if (!bNodeRequiresMerge && xn == null)
            {
                return 0;
            }
            else if (bNodeRequiresMerge && xn == null)
            {
                return 1;
            }

			// Sends m_xnForUpdates, not xn, and skips the subject whose cookie is nCookie. Passing
			// -1 as nCookie reaches every subject. If no subclass set XmlNodeForUpdates, subjects
			// receive null.
			this.SendUpdateToSubjects(this.m_xnForUpdates, nCookie, lstModifiedDataHint);

			return 1;
		}

		/// <summary>
		/// Subclasses can implement this if they wish to update their own data with the xml data sent to notify. 
		/// Hosts (TagEditor and ContentEditor) relay certain events from the UI to AASwitcher via observer.
		/// The xml data in those notifications will already have been updated. That is expected.
		/// However, for some notifications yet to be implemented, they may need to be sent to the observer before
		/// the observer updates them and relays then to the children. Eg, DoclistUpdate or PageClicked from isapcommon
		/// </summary>
		protected virtual void UpdateOwnData(XmlNode xn, bool bNodeRequiresMerge, ref List<DataUtils.ModifiedDataHints> lstModifiedDataList)
		{
			// Empty by default, so plain observers relay the notification without changing any
			// data.
			;
		}

        /// <summary>
        /// This is virtual right now because DefaultEditorObserver seems to need to override this, so that 
        /// it can pass it on, based on the value for the run_after_save editor attribute
        /// </summary>
        public virtual int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            //
            // Any data which requires updation will be updated here. So data's state is updated before it is sent on
            //
            this.UpdateOwnData(xn, bNodeRequiresMerge, ref lstModifiedDataHint);

            //
            // Proceed with the notify now
            //
            return this.NotifyImpl(xn, bNodeRequiresMerge, nCookie, lstModifiedDataHint);
        }

		/// <summary>
		/// We need this method to let the subclasses pass any xmldata it wants us to send out in Notify to update the
		/// subjects. Ideally we could send the same xn passed in to notify but then, people - say TE, would have to update
		/// their xmldata copy to the _same_ xn passed in. Presumably, we can send this, so that they merely update their
		/// xmldata doc with this xn. Besides, for XmlString based communication, they are already doing this update; we are
		/// probably making it a lighter process
		/// </summary>
		public XmlNode XmlNodeForUpdates
		{
			// Write-only. It is read only by NotifyImpl and keeps its value until it is set again.
			set 
			{ 
				this.m_xnForUpdates = value;
			}
		}
		#endregion

		#region Notify helper methods
		/// <summary>
		/// Asks every attached subject to pull state from the observer. Order follows dictionary
		/// enumeration.
		/// </summary>
		public virtual void SyncSubjects()
		{
			foreach( ISubject s in this.m_dSubjects.Values)
			{
				s.SyncWithObserver();
			}
		}

		/// <summary>
		/// Send the Update to all subjects except the one with the nCookieToExclude (used for cases where the child itself initiated the change).
		/// If nCookieToExclude is -1, the Update is sent to every subject
		/// </summary>
		public virtual int SendUpdateToSubjects(XmlNode xn, int nCookieToExclude, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
			// -1 matches cnInvalidCookie, which no attached subject can hold.
			if (nCookieToExclude == -1)
			{
				SendUpdatesToAllSubjects(xn, lstModifiedDataHint);
				return 1;
			}

			// Go through the dictionary of subjects, and if the cookie of the subject is not nCookieToExclude,
			// then send an update to it
			foreach(KeyValuePair<int, ISubject> s in this.m_dSubjects)
			{
				if(s.Key != nCookieToExclude)
				{
					// Subjects must not attach or detach during this loop. Changing the dictionary
					// while enumerating throws InvalidOperationException.
					s.Value.Update(xn, lstModifiedDataHint);
				}
			}

			return 1;
		}

		/// <summary>
		/// A child of the ObserverImpl wants to send an update to all its subjects (technically, Hosts are the ISubjects and not the children)
		/// So pass the XmlData it wants, and this will send the Update event to each subject
		/// </summary>
		public virtual void SendUpdatesToAllSubjects(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
		{
			foreach(ISubject s in this.m_dSubjects.Values)
			{
				s.Update(xn, lstModifiedDataHint);
			}
		}

		#endregion

		#region Members

		/// <summary>
		/// Exposes the live dictionary. Changes made through it bypass Attach, including cookie
		/// allocation.
		/// </summary>
		public Dictionary<int, ISubject> Subjects
		{
			get
			{
				return m_dSubjects;
			}
		}

		/// <summary>
		/// Observer maintains its subjects as key, val pairs. Key: cookies, Value: Subject Classes
		/// </summary>
		protected Dictionary<int, ISubject> m_dSubjects = new Dictionary<int, ISubject>();

		/// <summary>
		/// Cookies start from 0 and increment by 1 for each new subject attached
		/// </summary>
		public const int cnInvalidCookie = -1;

		protected int m_nIncrCookie = -1;

		/// <summary>
		/// If Notify calls the UpdateOwnData, we may want to update them with a child's XmlData
		/// </summary>
		private XmlNode m_xnForUpdates = null;

		#endregion

	}
}
