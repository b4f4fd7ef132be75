using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SourceCodeEditor.ScriptUtils
{
    /// <summary>
    /// Base for a type-library element shown in the editor's lists; elements sort by kind first and
    /// then by generated text.
    /// </summary>
    public abstract class ICOMElement : IComparable
    {
        /// <summary>
        /// Looks up the ProgID registered for a CLSID; returns an HRESULT rather than throwing.
        /// </summary>
        [DllImport("ole32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public extern static int ProgIDFromCLSID([In()] ref Guid clsid,
            out string lplpszProgID);

        /// <summary>
        /// Get the String that will be displayed in the Formatino Dropdowns usually 
        /// </summary>
        public abstract string GetDisplayText();

        public abstract string GetAutoGenText();

        public abstract string GetHelpText();

        /// <summary>
        /// Get the Version from a GUID passed in the string
        /// </summary>
        /// <param name="guid"></param>
        public static void GetVersionFromGUID(string guid, out int Major, out int Minor)
        {
            // Any failure, such as a missing key or a malformed version name, yields the default
            // version 1.0.
            try 
            {
                Major = 1;
                Minor = 0;
                RegistryKey hkcr = Registry.ClassesRoot;
                RegistryKey k1 =  hkcr.OpenSubKey(@"TypeLib\{" + guid + "}");
     
                // Only the first version subkey is read, for example "2.1" gives Major 2 and Minor
                // 1; the order of subkeys is not checked, so with several versions any one of them
                // may be used.
                string[] strVersions =  k1.GetSubKeyNames();
                string[] strVersion = strVersions[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                Major = Int32.Parse(strVersion[0]);
                Minor = Int32.Parse(strVersion[1]);
        
            }
            catch(Exception){
                 Major = 1;
                 Minor = 0;
            }
        }

        /// <summary>
        /// Returns the Type of Element that is at hand
        /// </summary>
        public abstract COMElementType GetElementType();

        /// <summary>
        /// Returns an Array of Sub Elements it has
        /// </summary>
        public abstract ICOMElement[] GetChildCOMElement();

        /// <summary>
        /// Adds a childelement to this element.
        /// </summary>
        /// <returns>-1 if Adding failed, otherwise the position in the children array</returns>
        public abstract int AddChildElement(ICOMElement comelement);

        /// <summary>
        /// Compares comElemts, because of sorting comparsion is done on the type
        /// and not on the value
        /// </summary>
        public virtual int CompareTo(object comelemt)
        {
            // Different kinds order by COMElementType value; the same kind orders by
            // GetAutoGenText using culture-sensitive string comparison.
            if (comelemt is ICOMElement)
            {
                ICOMElement el = (ICOMElement)comelemt;
                if (el.GetElementType() != this.GetElementType())
                    return GetElementType().CompareTo(el.GetElementType());
                else
                    return this.GetAutoGenText().CompareTo(el.GetAutoGenText());                
            }
            else
            {
                // Passing null also lands here.
                throw new ArgumentException("object is not a IComElement.");
            }
        }
    }
}
