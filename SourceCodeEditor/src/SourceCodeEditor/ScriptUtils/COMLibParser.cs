/*
 * Turns a registered COM type library into a model of ICOMElement objects and then into a WinForms
 * TreeNode hierarchy. ParseCOMLib loads the library by GUID and version and builds a COMLibrary
 * that holds dispatch interfaces with their methods, plus coclasses linked to those interfaces.
 * AddParseTree then walks that model into nodes. tableNodeToElement is shared state that maps
 * every created node back to its element, so UI code can find the element behind a node. It keeps
 * growing across calls to AddParseTree.
 */
using System.Runtime.InteropServices.ComTypes;
using Marshal = System.Runtime.InteropServices.Marshal;
using System;

namespace SourceCodeEditor.ScriptUtils
{
    using System.Collections;
    using System.Windows.Forms;

    public class COMLibParser
    {
        /// <summary>
        /// Keys are TreeNode instances and values the ICOMElement each node shows; this class only
        /// adds entries and never removes them.
        /// </summary>
        public Hashtable tableNodeToElement = new Hashtable();

        public COMLibParser()
        {
        }

        public TreeNode AddParseTree(ICOMElement rootelement)
        {
            // Only a COMLibrary can be a root; any other element, including null, yields null and
            // leaves the table untouched.
            if ((rootelement is COMLibrary) == false)
                return null;
            COMLibrary library = (COMLibrary)rootelement;

            TreeNode libnode = new TreeNode(library.LibName);
            tableNodeToElement.Add(libnode, library);
            ICOMElement[] children = rootelement.GetChildCOMElement();
            // First pass: every dispatch interface becomes a direct child of the library node with
            // its methods below it. All interface nodes therefore come before any coclass node,
            // whatever order the children are in.
            for (int i = 0; i < children.Length; i++)
            {
                ICOMElement curelement = children[i];
                if (curelement.GetElementType() == COMElementType.COMINTERFACE)
                {
                    COMDispInterface curdispinterface = (COMDispInterface)curelement;
                    TreeNode interfacenode = new TreeNode(curelement.GetDisplayText());

                    // we ignore the 'XML' documentation possibility for the time being
                    // and rely on a textfile (!)
                    string interfacedocu = PluginNodeHelp.GetInstance().GetHelpForItem(curelement.GetDisplayText(), "");
                    // An empty lookup result leaves the interface node without a tooltip.
                    if (interfacedocu.Length > 0)
                    {
                        interfacenode.ToolTipText = interfacedocu;
                    }

                    libnode.Nodes.Add(interfacenode);
                    this.tableNodeToElement.Add(interfacenode, curdispinterface);
                    ICOMElement[] childrenofinterface = curdispinterface.GetChildCOMElement();
                    for (int j = 0; j < childrenofinterface.Length; j++)
                    {
                        if (childrenofinterface[j].GetElementType() == COMElementType.COMMETHOD)
                        {
                            COMMethod curmethod = (COMMethod)childrenofinterface[j];
                            TreeNode methodnode = new TreeNode(curmethod.GetDisplayText());
                            
                            // see above docu concept - we ignore the XML here (!)
                            string methoddocu = PluginNodeHelp.GetInstance().GetHelpForItem(curelement.GetDisplayText(), curmethod.GetDisplayText());
                            // Help from PluginNodeHelp, keyed by interface and method name, takes
                            // precedence and is written back into the method's COMHelpString.
                            // Otherwise the help string read from the type library is used, if
                            // there is one.
                            if (methoddocu.Length > 0)
                            {
                                methodnode.ToolTipText = methoddocu;
                                curmethod.COMHelpString = methoddocu;
                            }
                            else if (curmethod.COMHelpString != null)
                            {
                                methodnode.ToolTipText = curmethod.COMHelpString;
                            }
                            interfacenode.Nodes.Add(methodnode);
                            this.tableNodeToElement.Add(methodnode, curmethod);
                        }
                    }
                }
            }
            // Second pass: coclasses, each with its implemented interfaces and their methods.
            // These are the same COMDispInterface and COMMethod objects as in the first pass, so
            // help strings written back above also show here, but each gets a new TreeNode and
            // table entry.
            for (int i = 0; i < children.Length; i++)
            {
                ICOMElement curelement = children[i];
                if (curelement.GetElementType() == COMElementType.COMCOCLASS)
                {
                    COMCoClass curcoclass = (COMCoClass)curelement;
                    TreeNode coclassnode = new TreeNode(curelement.GetDisplayText());
                    libnode.Nodes.Add(coclassnode);
                    this.tableNodeToElement.Add(coclassnode, curcoclass);
                    ICOMElement[] childrenofcoclass = curcoclass.GetChildCOMElement();
                    for (int j = 0; j < childrenofcoclass.Length; j++)
                    {
                        if (childrenofcoclass[j].GetElementType() == COMElementType.COMINTERFACE)
                        {
                            COMDispInterface curdispinterface = (COMDispInterface)childrenofcoclass[j];
                            // Nodes under a coclass carry an "Interface: " or "Method: " prefix,
                            // which sets them apart from the library-level interface nodes.
                            TreeNode interfacenode = new TreeNode("Interface: " + curdispinterface.GetDisplayText());
                            coclassnode.Nodes.Add(interfacenode);
                            this.tableNodeToElement.Add(interfacenode, curdispinterface);
                            ICOMElement[] childrenofinterface = curdispinterface.GetChildCOMElement();
                            for (int k = 0; k < childrenofinterface.Length; k++)
                            {
                                if (childrenofinterface[k].GetElementType() == COMElementType.COMMETHOD)
                                {
                                    COMMethod curcommethod = (COMMethod)childrenofinterface[k];
                                    TreeNode methodnode = new TreeNode("Method: " + curcommethod.GetDisplayText());
                                    if (curcommethod.COMHelpString != null)
                                    {
                                        methodnode.ToolTipText = curcommethod.COMHelpString;
                                    }
                                    interfacenode.Nodes.Add(methodnode);
                                    this.tableNodeToElement.Add(methodnode, curcommethod);
                                }
                            }
                        }
                    }
                }
            }
            return libnode;
        }

        /// <summary>
        /// Loads the type library registered under the GUID and version through TLI, with locale 0,
        /// and returns it as a COMLibrary. Interfaces must be collected before coclasses, because
        /// coclasses find the interfaces they implement by name in tableClassNameToElement, and
        /// only the first loop fills that table.
        /// </summary>
        public ICOMElement ParseCOMLib(string GUID, int nMajorVersion, int nMinorVersion)
        {
            Hashtable tableClassNameToElement = new Hashtable();
            TLI.TypeLibInfo typelib = new TLI.TypeLibInfoClass();
            typelib.LoadRegTypeLib(GUID, (short)nMajorVersion, (short)nMinorVersion, 0);

            TLI.TypeInfos tis = typelib.TypeInfos;

            COMLibrary libinfo = new COMLibrary(typelib.Name, nMajorVersion, nMinorVersion);
            // First runthrough - collect all 'interfaces'
            for (int i = 0; i < tis.Count; i++)
            {
                TLI.TypeInfo ti = tis.get_IndexedItem((short)i);
                
                // close - we have to work native here!
                System.Runtime.InteropServices.ComTypes.ITypeInfo natural = (System.Runtime.InteropServices.ComTypes.ITypeInfo)ti.ITypeInfo;

                // Only TKIND_DISPATCH types are modelled as interfaces. Other interface kinds
                // never enter the name table, so a coclass that implements only those ends up with
                // no children.
                if (ti.TypeKind == TLI.TypeKinds.TKIND_DISPATCH)
                {
                    COMDispInterface comdispinterface = new COMDispInterface(ti);
                    // Hashtable.Add throws on a key it already holds, so two dispatch interfaces
                    // with the same name end parsing with an exception.
                    tableClassNameToElement.Add(comdispinterface.GetDisplayText(), comdispinterface);
                    libinfo.AddChildElement(comdispinterface);
                    IntPtr lpTypeAttr = IntPtr.Zero;
                    natural.GetTypeAttr(out lpTypeAttr);
                    TYPEATTR attr = (TYPEATTR)Marshal.PtrToStructure(lpTypeAttr, typeof(TYPEATTR));

                    // cFuncs is the number of function descriptions; each one is copied out of
                    // unmanaged memory and turned into a COMMethod.
                    for (int j = 0; j < attr.cFuncs; j++)
                    {
                        IntPtr lpFuncDesc = IntPtr.Zero;
                        natural.GetFuncDesc(j, out lpFuncDesc);
                        FUNCDESC pFuncDesc = (FUNCDESC)Marshal.PtrToStructure(lpFuncDesc, typeof(FUNCDESC));
                        COMMethod commethod = new COMMethod(ti, pFuncDesc);
                        // Methods of the interface named ISERuntime are flagged, so the text
                        // generated for them gets a runtime. prefix.
                        if ( comdispinterface.GetDisplayText().Equals("ISERuntime"))
                            commethod.IsRuntimeMethod = true;
                        comdispinterface.AddChildElement(commethod);
                    }
                }
            }

            for (int i = 0; i < tis.Count; i++)
            {
                TLI.TypeInfo ti = tis.get_IndexedItem((short)i);
                System.Runtime.InteropServices.ComTypes.ITypeInfo pti = (System.Runtime.InteropServices.ComTypes.ITypeInfo)ti.ITypeInfo;

                if (ti.TypeKind == TLI.TypeKinds.TKIND_COCLASS)
                {
                    COMCoClass comCoClass = new COMCoClass(ti);
                    libinfo.AddChildElement(comCoClass);

                    IntPtr lpTypeAttr = IntPtr.Zero;
                    pti.GetTypeAttr(out lpTypeAttr);
                    TYPEATTR attr = (TYPEATTR)Marshal.PtrToStructure(lpTypeAttr, typeof(TYPEATTR));

                    // cImplTypes counts the interfaces the coclass lists. Each is resolved through
                    // its HREFTYPE to an ITypeInfo, and that type's own name (GetDocumentation
                    // with -1) is looked up among the interfaces from the first loop.
                    for (int j = 0; j < attr.cImplTypes; j++)
                    {
                        int refType = 0;
                        pti.GetRefTypeOfImplType(j, out refType);
                        ITypeInfo pci;
                        pti.GetRefTypeInfo(refType, out pci);
                        string itfName, hlpFile;
                        int itfContext;
                        pci.GetDocumentation(-1, out itfName, out hlpFile, out itfContext, out hlpFile);

                        ICOMElement toAdd = (ICOMElement)tableClassNameToElement[itfName];
                        // Names not in the table, such as non-dispatch interfaces, are skipped
                        // without error.
                        if (toAdd != null)
                        {
                            comCoClass.AddChildElement(toAdd);
                        }
                    }
                }
            }
            return libinfo;
        }
    }
}
