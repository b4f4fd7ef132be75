/*
 * Pairs a display text with a tag string; ToString returns the text, so anything that shows items
 * through ToString displays Text.
 */
namespace GalmeTia
{
	public class CustCollectionItem
	{
		public CustCollectionItem(string sText, string sTag)
		{
			m_sText = sText;
			m_sTag = sTag;
		}

		/// <summary>
		/// Leaves both fields null, so ToString returns null until Text is set.
		/// </summary>
		public CustCollectionItem()
		{
		}

		private string m_sText;
		private string m_sTag;

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		public string Tag
		{
			get { return m_sTag; }
			set { m_sTag = value; }
		}
		public override string ToString()
		{
			return Text;
		}
	}
}
