// Stand-in for mshtml.IHTMLDocument2 of the mshtml interop assembly (Internet Explorer's HTML
// document). Declared as a dispatch interface: its members are reached through IDispatch by name,
// so only the ones the studio calls are declared. There is no Internet Explorer here.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }

        string url { get; }
    }
}
