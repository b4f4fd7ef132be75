/*
 * Wraps a Screen object whose ScreenName serves as both the display and value string, and whose
 * toXml supplies the item's XML.
 */
using GalmeTia.Wizard;

namespace GalmeTia
{
	public class AsLbiScreenObj : AsListBoxItem
	{
		private Screen screen;
		public Screen Screen
		{
			get { return screen; }
			set { screen = value; }
		}
		/// <summary>
		/// The name argument is not stored. Screen must be set through the property before display,
		/// value or XML is requested, since each of them dereferences screen.
		/// </summary>
		public AsLbiScreenObj( string scrName )
		{
			m_type = ItemType.ScreenObject;
		}
		
		#region AsListBoxItem implementation
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return screen.ScreenName;
		}
		protected override bool SetValueString(string strValue)
		{
			return true;
		}
		protected override string GetValueString()
		{
			return screen.ScreenName;
		}
		#endregion


		public override string ToXml()
		{
			return screen.toXml();
		}
	}
}
