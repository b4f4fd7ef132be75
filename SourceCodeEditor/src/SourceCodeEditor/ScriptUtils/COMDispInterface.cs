/*
 * Represents one dispatch interface from a COM type library. COMLibParser creates it, fills it
 * with COMMethod children and may also attach it under coclasses. Its name and the COM help string
 * for the type's locale are captured at construction. The overrides expose these for the tree,
 * tooltips and help pane.
 */
using System;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace SourceCodeEditor.ScriptUtils
{
    public class COMDispInterface : ICOMElement
    {
		private string  m_strDispInterfaceName;
        private string  m_strDispInterfaceHelpText;
        /// <summary>
        /// Type info the name and help string are read from; children are COMMethod objects added
        /// by ParseCOMLib.
        /// </summary>
        private TLI.TypeInfo m_typeinfo;
        private System.Collections.ArrayList m_arraylistChild = null;
 
        public COMDispInterface(TLI.TypeInfo DispInterfaceInfo)
        {
            this.m_typeinfo = DispInterfaceInfo;
            this.m_strDispInterfaceName = m_typeinfo.Name;
            m_arraylistChild = new System.Collections.ArrayList();

            // get the whole documentation for the interface
            //   *** it is unnecessary to retrieve the documentation in this way
            // but we retrive it in this way in any case since that way we have
            // the token "lcid" - we need that token to determine the help string
            // for the interface
            ITypeInfo pti = (ITypeInfo)DispInterfaceInfo.ITypeInfo;
            System.IntPtr lpTypeAttr = System.IntPtr.Zero;
            pti.GetTypeAttr(out lpTypeAttr);
            TYPEATTR typeattr = (TYPEATTR)Marshal.PtrToStructure(lpTypeAttr, typeof(TYPEATTR));
            this.m_strDispInterfaceHelpText = DispInterfaceInfo.get_HelpString(typeattr.lcid);
        }

        public override string GetHelpText()
        {
            string ret = "";
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_Interface") + " " + this.m_strDispInterfaceName;
            // The COM help string only decides whether the description line appears; the text
            // shown there comes from PluginNodeHelp for this interface name with an empty member
            // name.
            if (this.m_strDispInterfaceHelpText != null)
                ret = ret + "\r\n" + ScriptHost.resourceProvider.GetString("AS_RES_DescriptionWithColon") + " " + PluginNodeHelp.GetInstance().GetHelpForItem(this.m_strDispInterfaceName, "");
            return ret;
        }

        public override string GetDisplayText()
        {
            return m_strDispInterfaceName;
        }

        public override COMElementType GetElementType()
        {
            return COMElementType.COMINTERFACE;
        }
 
        public override string GetAutoGenText()
        {
            // Interfaces contribute nothing to inserted script text.
            return "";
        }

        public override ICOMElement[] GetChildCOMElement()
        {
            // Returns a snapshot copy, so the ArrayList itself stays private to this object.
            ICOMElement[] elements = new ICOMElement[m_arraylistChild.Count];
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i] = (ICOMElement)m_arraylistChild[i];
            }
            return elements;
        }

        public override int AddChildElement(ICOMElement comelement)
        {
            // Duplicates are rejected with 0, so adding the same method twice leaves one entry; 1
            // means it was added.
            if (m_arraylistChild.Contains(comelement))
                return 0;
            m_arraylistChild.Add(comelement);
            return 1;
        }
    }
}
