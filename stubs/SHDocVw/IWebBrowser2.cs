// Stand-in for the interfaces of the SHDocVw interop assembly (Internet Explorer's web browser):
// IWebBrowser2, IWebBrowserApp and the event interface DWebBrowserEvents2. Declared as dispatch
// interfaces: their members are reached through IDispatch by name, so only the ones the studio
// calls are declared; the other two are named only for their interface ids. There is no Internet
// Explorer here.
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [ComImport]
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
    {
        object Parent { get; }
    }

    [ComImport]
    [Guid("0002DF05-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowserApp
    {
    }

    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DWebBrowserEvents2
    {
    }
}
