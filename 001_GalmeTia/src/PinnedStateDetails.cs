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
				// Values are concatenated without escaping, so a quote, ampersand or angle bracket
				// in a field produces malformed or different XML.
				return "<pinned_state widget_id=\"" + WidgetId + "\" state_id=\"" + StateId + "\">" + "<state_name>" + StateName + "</state_name></pinned_state>";
			}
		}
	}
}
