/*
 * Holds the identifier fields shared by action, site, trigger and state links. Only the Playable
 * subclasses create a PlayableData in their constructors. The Playable and Action properties
 * depend on whether that object exists, so whether a link is playable is fixed when it is
 * constructed.
 */
using System;

namespace GalmeTia
{
	public abstract class LinkDataObject
	{
		private string m_Id;
		private uint m_uProcessId;
		private uint m_uStateEngineId;
		private string m_strProfileId;
		private uint m_uCounter;

		public class PlayableData 
		{
			public ActionTypes m_enmActionType;
		}
		/// <summary>
		/// Null for plain links; it is protected so that subclass constructors can set it, as the
		/// Playable ones do.
		/// </summary>
		protected PlayableData m_oPlayableData;

		#region Properties

		public string Id
		{
			get {return m_Id;}
			set {m_Id=value;}
		}
		public uint StateEngineId
		{
			get {return m_uStateEngineId;}
			set {m_uStateEngineId=value;}
		}
		public uint Counter
		{
			get {return m_uCounter;}
			set {m_uCounter=value;}
		}
		public uint ProcessId
		{
			get {return m_uProcessId;}
			set {m_uProcessId=value;}
		}
		public string ProfileId
		{
			get {return m_strProfileId;}
			set {m_strProfileId=value;}
		}
		public bool Playable
		{
			get 
			{
				if (m_oPlayableData!=null) 
					return true;
				return false;
			}
		}

		public ActionTypes Action
		{
			get
			{
				// Links without playable data report Click rather than throwing, so callers need
				// not test Playable first.
				if (m_oPlayableData==null) return ActionTypes.Click;
				return m_oPlayableData.m_enmActionType;
			}
			set
			{
				// On a non-playable link the assignment is dropped, and a later read still returns
				// Click.
				if (m_oPlayableData==null) return;
				m_oPlayableData.m_enmActionType=value;
			}
		}

		#endregion //Properties
	}

	public class ActionLinkDataObject : LinkDataObject
	{

	}

	public class SiteLinkDataObject : LinkDataObject
	{

	}

	public class TriggerLinkDataObject : LinkDataObject
	{

	}

	public class StateLinkDataObject : LinkDataObject
	{

	}

	public class PlayableTriggerLinkDataObject : TriggerLinkDataObject
	{
		public PlayableTriggerLinkDataObject()
			:base()
		{
			m_oPlayableData = new PlayableData();
		}
	}
	public class PlayableStateLinkDataObject : StateLinkDataObject
	{
		public PlayableStateLinkDataObject()
			:base()
		{
			m_oPlayableData = new PlayableData();
		}
	}
	public class PlayableActionLinkDataObject : ActionLinkDataObject
	{
		public PlayableActionLinkDataObject()
			:base()
		{
			m_oPlayableData = new PlayableData();
		}
	}
}
