// Stand-in for the element interfaces of the mshtml interop assembly (Internet Explorer's HTML
// elements): IHTMLElement, IHTMLElement2, IHTMLFormElement, IHTMLButtonElement, IHTMLAnchorElement,
// IHTMLInputElement and IHTMLImgElement. Declared as dispatch interfaces: their members are
// reached through IDispatch by name, so only the ones the studio calls are declared. There is no
// Internet Explorer here.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport]
    [Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement
    {
        object getAttribute(string strAttributeName, int lFlags = 0);

        string id { get; }

        string title { get; }

        object document { get; }

        string tagName { get; }

        IHTMLElement parentElement { get; }

        int offsetLeft { get; }

        int offsetTop { get; }

        int offsetWidth { get; }

        int offsetHeight { get; }

        IHTMLElement offsetParent { get; }
    }

    [ComImport]
    [Guid("3050F434-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement2
    {
        int scrollLeft { get; }

        int scrollTop { get; }
    }

    [ComImport]
    [Guid("3050F1F7-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLFormElement
    {
        string name { get; }
    }

    [ComImport]
    [Guid("3050F2BB-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLButtonElement
    {
        string name { get; }
    }

    [ComImport]
    [Guid("3050F1DA-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLAnchorElement
    {
        string href { get; }
    }

    [ComImport]
    [Guid("3050F5D2-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLInputElement
    {
        string type { get; }

        string value { get; }

        string name { get; }
    }

    [ComImport]
    [Guid("3050F240-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLImgElement
    {
    }
}
