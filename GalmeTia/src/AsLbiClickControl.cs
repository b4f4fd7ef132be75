/*
 * Holds a click on a button or link found by its control signature, written as a mouse_click
 * element that AsLbiFactory.CreateTaskItem reads back through ./mouse_click/signature.
 */
namespace GalmeTia
{
	public class AsLbiClickControl : AsListBoxItem
	{
		string strControlText = "";
		string controlSignature = "";
		
		public string ControlSignature 
		{ get { return controlSignature; } set { controlSignature = value; } }

		public AsLbiClickControl( string signature ) 
		{
			m_type = ItemType.ClickButtonLink;
			controlSignature = signature;
		}

		#region AsListBoxItem implementation

		/// <summary>
		/// The value string stays empty, because strControlText keeps its initial value. The
		/// signature is carried by ControlSignature and ToXml.
		/// </summary>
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
			return ASResourceProvider.GetInstance().GetString("AS_RES_ClickButtonOrLink");
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// The signature goes into the XML escaped.
		/// </summary>
		public override string ToXml()
		{
			return "<mouse_click><signature>" + System.Security.SecurityElement.Escape( controlSignature ) + "</signature></mouse_click>" ;            
		}
		#endregion
	}
}
