/*
 * Holds an action that enables one control, found by its signature and written as enable_control
 * XML, with a fixed resource string for display.
 */
namespace GalmeTia
{
	public class AsLbiEnableControl : AsListBoxItem
	{
		string strControlText = "";
		string control_signature = "";
		public string ControlSignature 
		{
			get { return control_signature; }
			set { control_signature = value; }
		}
		/// <summary>
		/// The factory builds this item both from a plain signature string and from
		/// ./enable_control/signature in a task node.
		/// </summary>
		public AsLbiEnableControl( string signature ) 
		{
			m_type = ItemType.EnableControl;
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
			return ASResourceProvider.GetInstance().GetString("AS_RES_EnableAControl");
		}
		#endregion		

		#region Methods
		/// <summary>
		/// The signature goes into the XML escaped.
		/// </summary>
		public override string ToXml()
		{
			return "<enable_control><signature>" + System.Security.SecurityElement.Escape(control_signature) + "</signature></enable_control>" ;
		}
		#endregion
	}
}
