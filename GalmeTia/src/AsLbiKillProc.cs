/*
 * Action that ends the process of the current screen, with no state beyond its type, written as
 * the empty element kill_process.
 */
namespace GalmeTia
{
	public class AsLbiKillProc : AsListBoxItem
	{
		public AsLbiKillProc()
		{
			m_type = ItemType.KillProcess;
		}

		#region AsListBoxItem overrides/implementation
		public override string ToXml()
		{
			return "<kill_process/>";
		}
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_KillTheProcessThisScreenBelongsTo");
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
