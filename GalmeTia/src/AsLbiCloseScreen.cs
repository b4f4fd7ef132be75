/*
 * Close-screen action with no state beyond its type, written as the empty element close_screen.
 */
namespace GalmeTia
{
	public class AsLbiCloseScreen : AsListBoxItem
	{
		public AsLbiCloseScreen()
		{
			m_type = ItemType.CloseScreen;
		}

		#region AsListBoxItem overrides/implementation
		public override string ToXml()
		{
			return "<close_screen/>";
		}
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_CloseTheApplicationScreen");
		}
		/// <summary>
		/// Nothing is stored, so any value string is accepted and GetValueString returns empty.
		/// </summary>
		protected override bool SetValueString(string strValue)
		{
			return true;
		}
		protected override string GetValueString()
		{
			return "";
		}
		#endregion
	}
}
