/*
 * Holds a select-menu-item action: a control signature plus a menu path, written as signature and
 * menu_path elements that AsLbiFactory.CreateTaskItem reads back.
 */
namespace GalmeTia
{
	public class AsLbiSelectMenuItem : AsListBoxItem
	{
		string strControlText = "";
		string control_signature = "";
		/// <summary>
		/// The constructor does not set this. If MenuPath is never set, ToXml writes an empty
		/// menu_path element.
		/// </summary>
		string menu_path = "";

		public string ControlSignature 
		{
			get { return control_signature; }
			set { control_signature = value; }
		}
		
		public string MenuPath
		{
			get { return menu_path; }
			set { menu_path = value; }
		}
				
		public AsLbiSelectMenuItem( string signature ) 
		{
			m_type = ItemType.SelectMenuItem;
			control_signature = signature;
		}

		#region AsListBoxItem implementation

		protected override string GetValueString()
		{
			return strControlText;
		}
		protected override bool SetValueString(string strValue)
		{
			return true;
		}
		protected override string GetDisplayString()
		{
			return GetSimpleDisplayString();
		}
		protected override string GetSimpleDisplayString()
		{
			return ASResourceProvider.GetInstance().GetString("AS_RES_SelectMenuItem");
		}
		#endregion	

		#region Methods
		/// <summary>
		/// Signature and menu path are both escaped.
		/// </summary>
		public override string ToXml()
		{
			return "<select_menu_item><signature>" + System.Security.SecurityElement.Escape( control_signature ) + "</signature><menu_path>" + System.Security.SecurityElement.Escape( menu_path ) + "</menu_path></select_menu_item>" ;
		}
		#endregion
	}
}
