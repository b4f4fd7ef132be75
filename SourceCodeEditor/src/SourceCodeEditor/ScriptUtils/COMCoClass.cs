/*
 * Wraps one coclass entry of a COM type library as a tree element. The constructor reads the
 * type's attributes to resolve a ProgID and the help string for the type's locale, and the
 * overrides turn these into display, help and script-insertion text. COMLibParser attaches the
 * interfaces the coclass implements afterwards through AddChildElement, which ignores repeats.
 */
using System;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace SourceCodeEditor.ScriptUtils
{
    public class COMCoClass : ICOMElement
    {
        private TLI.TypeInfo m_typeinfoCoClassInfo;
        private string       m_strCoClassName;
        private string        m_strProgID;
        private string       m_strCoClassHelpText;
        private System.Collections.ArrayList m_arraylistChild = null;

        public COMCoClass(TLI.TypeInfo CoClassInfo)
        {
	        this.m_typeinfoCoClassInfo = CoClassInfo;
            System.IntPtr lpTypeAttr = System.IntPtr.Zero;
            ITypeInfo pti = (ITypeInfo)CoClassInfo.ITypeInfo;
            // The TYPEATTR copy supplies both the CLSID used for the ProgID lookup and the locale
            // id passed to get_HelpString.
            pti.GetTypeAttr(out lpTypeAttr);
            TYPEATTR typeattr = (TYPEATTR)Marshal.PtrToStructure(lpTypeAttr, typeof(TYPEATTR));
            ICOMElement.ProgIDFromCLSID(ref typeattr.guid, out this.m_strProgID);

            this.m_strCoClassName = CoClassInfo.Name;
            this.m_strCoClassHelpText = CoClassInfo.get_HelpString(typeattr.lcid);
            m_arraylistChild = new System.Collections.ArrayList();
        }

        public override string GetHelpText()
        {
            string ret = "";
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_Class") + " " + this.m_strCoClassName;
            // A null ProgID marks the class as one scripts cannot create, and GetAutoGenText then
            // returns an empty string as well.
            if (this.m_strProgID == null)
                ret = ret + " (non-creatable)";
            if (this.m_strCoClassHelpText != null)
                ret = ret + "\r\n" + ScriptHost.resourceProvider.GetString("AS_RES_Description") + " " + this.m_strCoClassHelpText;
            return ret;
        }

        public override string GetDisplayText()
        {
            return m_strCoClassName;
        }

        public override COMElementType GetElementType()
        {
            return COMElementType.COMCOCLASS;
        }
 
        public override string GetAutoGenText()
        {
            // Example: ProgID "A.B" yields runtime.CreateObject("A.B") followed by CRLF.
            if ( m_strProgID == null )
                return "";
            else
                return "runtime.CreateObject(\"" + m_strProgID + "\")\r\n";
        }
        
        public override ICOMElement [] GetChildCOMElement()
        {
            // Copies into a fresh array, so callers can change the result without touching the
            // child list.
            ICOMElement[] elements = new ICOMElement[m_arraylistChild.Count];
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i] = (ICOMElement)m_arraylistChild[i];
            }
            return elements;
        }

        public override int AddChildElement(ICOMElement comelement)
        {
            // Returns 0 for an element already held, judged by ArrayList.Contains and so by
            // Equals, and 1 when it is added.
            if (m_arraylistChild.Contains(comelement))
                return 0;
            m_arraylistChild.Add(comelement);
            return 1;
        }

        public string  ProgID
        {
            get {return this.m_strProgID;}
            set {this.m_strProgID = value;}
        }

    }
}
