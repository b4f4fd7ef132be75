/*
 * Holds one drop-list entry with an id, a display text and an XML fragment; the combo box shows
 * ToString, which returns only the text.
 */
namespace GalmeTia
{
    public class AsDataComboBoxItem
    {
        public string m_sId;
        public string m_sText;
        public string m_sXmlFrag;

        public override string ToString()
        {
            return m_sText;
        }

        public AsDataComboBoxItem()
        {
        }

        public AsDataComboBoxItem(string Id, string Text, string XmlFrag)
        {
            m_sId = Id;
            m_sText = Text;
            m_sXmlFrag = XmlFrag;
        }
    }
}
