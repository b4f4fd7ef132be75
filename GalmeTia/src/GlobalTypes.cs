/*
 * Integer-backed enums shared across GalmeTia for XPath kinds, tree node kinds, trigger signature
 * and part kinds, and drag-drop outcomes.
 */
namespace GalmeTia
{
	/// <summary>
	/// The types of path to be generated.
	/// </summary>
	public enum XPathTypes : int
	{
		XPath_FOR_WEB_CONTROL = 1,
		XPath_FOR_WEB_URL_AND_WEB_CONTROL = 2,
		XPath_FOR_WEB_URL = 3,
	}

	/// <summary>
	/// This is the only enum here that starts at zero, so an unset field reads as nrt_none.
	/// </summary>
	public enum NodeRepType : int
	{
		nrt_none = 0, nrt_states = 1,
		nrt_state = 2, nrt_trigger = 3,
		nrt_action = 4, nrt_sso_site = 5,
		nrt_error = 6,
		nrt_collapsed_trigger = 7,
		nrt_pinned_state = 8,
		nrt_widget = 9,
		nrt_expanded_widget = 10
	}

	public enum TriggerSignatureType : int
	{
		/// <summary>
		/// tst_none is 1, so default(TriggerSignatureType) is 0 and matches no named member.
		/// </summary>
		tst_none = 1, tst_web = 2, tst_html = 3, tst_wnd = 4, tst_jwnd = 5
	}

	public enum TriggerPartType : int
	{
		Head = 1, Tail = 2, Body = 3
	}

	public enum NodeDragDropResult : int
	{
		nddr_do_nothing = 1,
		nddr_not_allowed = 2,
		nddr_can_be_copied = 3,
		nddr_can_be_moved = 4,
		nddr_can_be_linked = 5
	}

}
