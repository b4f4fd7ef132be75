/*
 * Holds an id and display text; ToString supplies the shown text.
 */
namespace GalmeTia
{
	public class AuthGroupListItem
	{
		public string m_sId;
		public string m_sText;
		
		public override string ToString()
		{
			return m_sText;
		}
	
	}
}
