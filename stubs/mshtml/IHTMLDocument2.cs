// Stand-in for mshtml.IHTMLDocument2 of the mshtml interop assembly (Internet Explorer's HTML
// document) and for the interfaces of its frames: IHTMLFramesCollection2, IHTMLWindow2 and
// IHTMLWindow4. Declared as dispatch interfaces: their members are reached through IDispatch by
// name, so only the ones the studio calls are declared. There is no Internet Explorer here.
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

        IHTMLElement elementFromPoint(int x, int y);

        IHTMLFramesCollection2 frames { get; }

        IHTMLWindow2 parentWindow { get; }
    }

    [ComImport]
    [Guid("332C4426-26CB-11D0-B483-00C04FD90119")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLFramesCollection2
    {
        object item(ref object pvarIndex);

        int length { get; }
    }

    [ComImport]
    [Guid("332C4427-26CB-11D0-B483-00C04FD90119")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLWindow2
    {
        IHTMLDocument2 document { get; }
    }

    [ComImport]
    [Guid("3050F6CF-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLWindow4
    {
        object frameElement { get; }
    }
}
