// Stand-in for EnBho.IEnBrowserListener of the interop assembly of the SSO agent's Internet Explorer
// browser helper object. The studio only tests whether a browser event sink is one; the interface
// id of the agent's object is not known here, so this one is the stand-in's own and no object on
// this machine answers to it.
using System.Runtime.InteropServices;

namespace EnBho
{
    [ComImport]
    [Guid("57A38F52-E1C7-4A90-BA8E-34D19F9FDF85")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnBrowserListener
    {
    }
}
