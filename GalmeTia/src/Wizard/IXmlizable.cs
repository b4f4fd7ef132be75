/*
 * Two small contracts: XML serialization through toXml, and a generic-screen flag.
 */
namespace GalmeTia.Wizard
{
    public interface IXmlizeable
    {
        string toXml();
    }

    public interface LogoffScreen
    {
        bool IsGenericScreen { get; set; }
    }
}
