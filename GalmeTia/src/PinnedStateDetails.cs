namespace GalmeTia
{
	class PinnedStateDetails
	{
		public string StateId;
		public string WidgetId;
		public string ProfileId;
		public string StateName;

		public string XmlRep
		{
			get
			{
				// Values are escaped before concatenation, so a quote, ampersand or angle bracket
				// in a field keeps the XML well formed.
				return "<pinned_state widget_id=\"" + System.Security.SecurityElement.Escape(WidgetId) + "\" state_id=\"" + System.Security.SecurityElement.Escape(StateId) + "\">" + "<state_name>" + System.Security.SecurityElement.Escape(StateName) + "</state_name></pinned_state>";
			}
		}
	}
}
