/*
 * Root of the element model for one type library. It stores the library name and version and holds
 * interfaces and coclasses as children, in the order they were added. COMLibParser.ParseCOMLib
 * fills it and AddParseTree turns it into the top tree node.
 */
using System;
using System.Text;
using System.Runtime.InteropServices.ComTypes;

using SourceCodeEditor.ScriptUtils;

namespace SourceCodeEditor.ScriptUtils
{
    public class COMLibrary : ICOMElement
    {
		private string m_strLibName;
		private int m_nMajorVersion;
		private int m_nMinorVersion;
		/// <summary>
		/// Child list; ParseCOMLib adds all interfaces first, then all coclasses.
		/// </summary>
		private System.Collections.ArrayList m_arraylistChild = null;
	
		public COMLibrary(string strLibName, int nMajorVer, int nMinorVer)
		{
			this.m_strLibName = strLibName;
			this.m_nMajorVersion = nMajorVer;
			this.m_nMinorVersion = nMinorVer;
            m_arraylistChild = new System.Collections.ArrayList();
        }

        public override string GetHelpText()
        {
            return ScriptHost.resourceProvider.GetString("AS_RES_TypeLibrary") + " " + m_strLibName;
        }

        public override string GetDisplayText()
        {
            return m_strLibName;
        }

        public override COMElementType GetElementType()
        {
            return COMElementType.COMLIB;
        }

        /// <summary>
        /// Library nodes insert no script text.
        /// </summary>
        public override string GetAutoGenText()
        {
            return "";
        }
        
        public override ICOMElement [] GetChildCOMElement()
        {
            // Returns a copy, so callers cannot alter the child list through the array.
            ICOMElement[] elements = new ICOMElement[m_arraylistChild.Count];
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i] = (ICOMElement)m_arraylistChild[i];
            }
            return elements;
        }

        public override int AddChildElement(ICOMElement comelement)
        {
            // An element already present, judged by ArrayList.Contains and so by Equals, is not
            // added again and 0 is returned; otherwise 1.
            if (m_arraylistChild.Contains(comelement))
                return 0;
            m_arraylistChild.Add(comelement);
            return 1;
        }

        public int MinorVersion
        {
	        get { return this.m_nMinorVersion; }
	        set	{ this.m_nMinorVersion = value; }
        }

        public int MajorVersion
        {
	        get { return this.m_nMajorVersion; }
	        set { this.m_nMajorVersion = value; }
        }

        public string LibName
        {
	        get { return this.m_strLibName; }
	        set { this.m_strLibName = value; }
        }
    }
}
