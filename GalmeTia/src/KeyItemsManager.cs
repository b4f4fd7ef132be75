/*
 * Static-only XML helper with a private constructor; IsNodeDuplicate returns true for any pair of
 * nodes.
 */
using System.Xml;
using GalmeTia;
using System.Windows.Forms;
using System.Xml.XPath;

namespace GalmeTia
{
    public sealed class KeyItemsManager
    {
        private KeyItemsManager() { }

        public static bool IsNodeDuplicate(ref XmlNode xnCur, ref XmlNode xnNew)
        {
          
            return true;
        }

    }
}
