using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// The value of one audit log item: a direct value, a property or a control. It writes and
    /// reads the element under the item's &lt;value&gt; and names its kind for the list box.
    /// </summary>
    public interface IAuditLogValueItem
    {
        string GetDisplayText();

        string ToXML();

        void InitFromXML(XmlNode xn);
    }
}
