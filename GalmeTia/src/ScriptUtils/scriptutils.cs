/*
 * Two jobs live here: checking VBScript or JScript source for syntax errors through the Active
 * Scripting engines, and turning a registered COM type library into a tree of browsable elements.
 * For checking, ScriptChecker.CheckScript attaches a ScriptHost site to a fresh engine and parses
 * the text. The engine reports problems to ScriptHost.OnScriptError, which writes them into
 * ScriptChecker's static bLastError and strLastError fields for the caller to read afterwards. For
 * browsing, COMLibParser.ParseCOMLib loads the library and builds a COMLibrary holding
 * COMDispInterface and COMCoClass children, with COMMethod objects under each interface.
 * AddParseTree then mirrors that structure as WinForms TreeNodes and records which element each
 * node stands for, while ICOMElement gives every element display, help and generated text plus
 * sorting.
 */
using System;
using System.Collections;   //For ArrayList
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;   //For Registry key base base
using System.Windows.Forms;   //For TreeNodes
using TLI;           //For COM objects
using System.Web;
using FUNCDESC = System.Runtime.InteropServices.ComTypes.FUNCDESC;
using TYPEATTR = System.Runtime.InteropServices.ComTypes.TYPEATTR;
using TYPEDESC = System.Runtime.InteropServices.ComTypes.TYPEDESC;
using ELEMDESC = System.Runtime.InteropServices.ComTypes.ELEMDESC;
using PARAMDESC = System.Runtime.InteropServices.ComTypes.PARAMDESC;
using PARAMFLAG = System.Runtime.InteropServices.ComTypes.PARAMFLAG;
using FUNCKIND = System.Runtime.InteropServices.ComTypes.FUNCKIND;
using INVOKEKIND = System.Runtime.InteropServices.ComTypes.INVOKEKIND;



namespace ScriptUtils
{
	/// <summary>
	/// We need a simple wrapper class to allow for a ScriptSite object
	/// to be ecapsulated and passed to the ScriptEngine
	/// </summary>
	public class ScriptHost : ActivScpLib.IActiveScriptSite
	{
		public ScriptHost()
		{
		}

		/// <summary>
		/// Refuses with the not-implemented HRESULT, so the out value is never set; GetLCID below
		/// behaves the same way.
		/// </summary>
		public void GetDocVersionString(out string v)
		{
			// E_NOTIMPL
			throw new COMException("Not implemented.", unchecked((int)0x80004001));
		}
		/// <summary>
		/// Every name resolves to nothing: both outputs are null whatever the mask, so the host
		/// exposes no named items to scripts.
		/// </summary>
		public void GetItemInfo([MarshalAs(UnmanagedType.BStr), In] string pstrName, [MarshalAs(UnmanagedType.U4), In] uint dwReturnMask, [MarshalAs(UnmanagedType.IUnknown)] out Object item, [MarshalAs(UnmanagedType.Struct)] out Type ppti)
		{
			item = null;
			ppti = null;
		}
		public void GetLCID(out uint id)
		{
			// E_NOTIMPL
			throw new COMException("Not implemented.", unchecked((int)0x80004001));
		}
		/// <summary>
		/// Entry, exit, terminate and state-change notifications are accepted and ignored;
		/// OnScriptError is the only callback here that has an effect.
		/// </summary>
		public void OnEnterScript()
		{
		}
		public void OnLeaveScript()
		{
		}
		/// <summary>
		/// Gathers the error's exception info, source line text and position and stores one
		/// formatted message in ScriptChecker's static fields, which is the only way CheckScript
		/// learns that a parse failed.
		/// </summary>
		public void OnScriptError([MarshalAs(UnmanagedType.Interface), In]ActivScpLib.IActiveScriptError err)
		{
			stdole.EXCEPINFO ei = new stdole.EXCEPINFO();
			err.RemoteGetExceptionInfo(ref ei);
			string text;
			err.GetSourceLineText(out text);
			uint context, line;
			int pos;
			err.GetSourcePosition(out context, out line, out pos);
			string Position = "Error Pos is Line: " + (line + 1).ToString() + " Col:" + pos + "\r\n";
			Position += "Error source code: " + text;

			// Both fields are static and shared by every check, so each reported error replaces
			// the previous message.
			ScriptChecker.bLastError = true;
			ScriptChecker.strLastError = "Script Error: " + ei.bstrSource + "\r\nDesc: " + ei.bstrDescription + "\r\n" + Position;
		}
		public void OnScriptTerminate(ref Object result, ref stdole.EXCEPINFO info)
		{
		}
		public void OnStateChange(ActivScpLib.tagSCRIPTSTATE state)
		{
		}
	}


	/// <summary>
	/// Summary description for ScriptChecker.
	/// </summary>
	public class ScriptChecker
	{
		/// <summary>
		/// Set true by ScriptHost.OnScriptError when a parse reports an error; reset to false at
		/// the start of each CheckScript call.
		/// </summary>
		public static bool bLastError;
		/// <summary>
		/// Formatted message from the most recent error; CheckScript does not clear it, so it is
		/// meaningful only while bLastError is true.
		/// </summary>
		public static string strLastError;

		/// <summary>
		/// Private constructor: the class is used only through its static members.
		/// </summary>
		private ScriptChecker()
		{
		}

		/// <summary>
		/// check if a script is valid
		/// </summary>
		/// <param name="scriptsource"></param>
		/// <param name="language"></param>
		public static void CheckScript(string scriptsource, string language)
		{
			// Reset first so an earlier result cannot carry over; a language string other than
			// exactly "VBScript" or "JavaScript" leaves it false and parses nothing.
			bLastError = false;

			if (language == "VBScript")
			{
				VBScriptEngine eng = new VBScriptEngine();
				ScriptHost site = new ScriptHost();

				ActivScpLib.IActiveScriptParse32 parser = eng as ActivScpLib.IActiveScriptParse32;
				ActivScpLib.IActiveScript script = eng as ActivScpLib.IActiveScript;

				// The site must be attached before parsing, because errors reach the caller only
				// through ScriptHost.OnScriptError.
				script.SetScriptSite(site);
	
				stdole.EXCEPINFO ei = new stdole.EXCEPINFO();
				// A zero pointer is passed where a result would be returned, so the text is parsed
				// but no value comes back.
				System.IntPtr ptr = new System.IntPtr(0);
				// Exceptions from the parse are swallowed; the outcome is read from bLastError and
				// strLastError after the call returns.
				try
				{
					parser.ParseScriptText(scriptsource, null, null, null, 0, 0, 0, ptr, ref ei);
				}
				catch(Exception)
				{
				}	
			}

			// Same sequence as the VBScript branch, using the JScript engine.
			if (language == "JavaScript")
			{
				JScriptEngine eng = new JScriptEngine();
				ScriptHost site = new ScriptHost();

				ActivScpLib.IActiveScriptParse32 parser = eng as ActivScpLib.IActiveScriptParse32;
				ActivScpLib.IActiveScript script = eng as ActivScpLib.IActiveScript;

				script.SetScriptSite(site);
				stdole.EXCEPINFO ei = new stdole.EXCEPINFO();
				System.IntPtr ptr = new System.IntPtr(0);
				try
				{
					parser.ParseScriptText(scriptsource, null, null, null, 0, 0, 0, ptr, ref ei);
				}
				catch(Exception)
				{
				}	
			}

		}

	}

	/// <summary>
	/// Common base of every node in the parsed type-library model. Subclasses supply display, help
	/// and generated text plus a type tag; the container subclasses keep child lists, while
	/// COMMethod has none.
	/// </summary>
	public abstract class ICOMElement : System.IComparable
	{
		/// <summary>
		/// Retrieves the progID for the provided class id.
		/// </summary>
		[DllImport("ole32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern int ProgIDFromCLSID([In]
												 ref Guid clsid, 
												 [Out] 
												 out string lplpszProgID);
		
		public abstract string GetDisplayText();
		/// <summary>
		/// GetAutoGenText returns code-like text such as a CreateObject call or a call signature,
		/// and CompareTo uses it as the secondary sort key.
		/// </summary>
		public abstract string GetAutoGenText();
		public abstract string GetHelpText();
		public abstract COMElementType GetElementType();
		/// <summary>
		/// GetChildCOMElement returns a new array of children, or null for a method;
		/// AddChildElement returns 1 when it adds and 0 when the child is already present or the
		/// element takes no children.
		/// </summary>
		public abstract ICOMElement[] GetChildCOMElement();
		public abstract  int AddChildElement(ICOMElement comelement);

		/// <summary>
		/// Reads the version from HKEY_CLASSES_ROOT\TypeLib\{guid}, with the guid passed without
		/// braces, taking the first subkey name as 'major.minor': a subkey named '2.1' gives Major
		/// 2 and Minor 1. Any failure, such as a missing key (OpenSubKey then returns null), no
		/// subkeys, or a name like '2' without a second part, lands in the catch and yields 1.0.
		/// </summary>
		public static void GetVersionFromGUID(string guid, out int Major, out int Minor)
		{
			try
			{
				Major = 1;
				Minor = 0;

				RegistryKey key = Registry.ClassesRoot.OpenSubKey("TypeLib\\{" + guid + "}");
				// When several versions are registered, only the first name returned is used.
				string[] subkeys = key.GetSubKeyNames(); //should only have one
                string[] Version = subkeys[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				Major = Int32.Parse(Version[0]);
				Minor = Int32.Parse(Version[1]);

			}
			catch (Exception)
			{
				Major = 1;
				Minor = 0;
			}

		}

		/// <summary>
		/// Compares two components.
		/// </summary>
		/// <remarks>
		/// The returned value has these meanings:  Less than 0, "this" instance
		/// is less than "component". 0, "this" instance is equal to "component". 
		/// Greater than 0, "this" instance is greater than "component". 
		/// </remarks>
		public virtual int CompareTo(object comelemt) 
		{
			// Orders by element type first, then by generated text within a type. COMDispInterface
			// and COMLibrary always return empty generated text, so two elements of either type
			// compare as equal; a non-element argument throws ArgumentException.
			if (comelemt is ICOMElement)
			{
				ICOMElement target = (ICOMElement)comelemt;
				if (target.GetElementType() != this.GetElementType())
				{
					// Element types compare by their enum values, so the type order follows the
					// COMElementType declaration.
					return this.GetElementType().CompareTo(target.GetElementType());
				}
				else
				{
					return this.GetAutoGenText().CompareTo(target.GetAutoGenText());
				}
			}
			else
			{
				throw new ArgumentException("object is not a IComElement.");
			}
		}

	}


	/// <summary>
	/// Leaf element for one function of a dispatch interface. The constructor formats the signature
	/// once from the FUNCDESC and caches the pieces, so the later text getters only join strings.
	/// </summary>
	public class COMMethod: ICOMElement
	{
		private TypeInfo m_typeinfoMethodInfo;
		private string m_strMethodName;
		private string m_strMethodHelpText;
		/// <summary>
		/// Binding and invoke-kind prefix such as '[id(5), propget] ', used only in help text.
		/// </summary>
		private string m_strMethodHeader;
		/// <summary>
		/// Return type followed by name and arguments; shown as the declaration in help text.
		/// </summary>
		private string m_strMethodBody;
		/// <summary>
		/// Same as m_strMethodBody without the leading return type; the source of the generated
		/// text.
		/// </summary>
		private string m_strMethodBodyWoRt;
		/// <summary>
		/// False after construction; ParseCOMLib sets it for methods of the ISERuntime interface,
		/// which adds the 'runtime.' prefix to the generated text.
		/// </summary>
		private bool m_bIsRuntimeMethod;
		private FUNCDESC m_fundesc;
		
		public COMMethod(TypeInfo ComMethodInfo,FUNCDESC fundesc)
		{
			m_typeinfoMethodInfo = ComMethodInfo;
			m_fundesc = fundesc;

			ITypeInfo typeinfo = (ITypeInfo)ComMethodInfo.ITypeInfo;
			string helpstring = "";
			string helpfile;
			int helpcontext;

			// The member id resolves to the method's own name and help string; the help file and
			// context are discarded.
			typeinfo.GetDocumentation(fundesc.memid, 
									  out m_strMethodName, 
									  out helpstring,
									  out helpcontext,
									  out helpfile);
			m_strMethodHelpText = helpstring;

			// Called for its side effect of filling the three cached signature fields; its return
			// value is not needed here.
			stringifyCOMMethod(fundesc,typeinfo,true);
	
			m_bIsRuntimeMethod = false;
		}

		public bool IsRuntimeMethod
		{
			get
			{
				return m_bIsRuntimeMethod;
			}
			set
			{
				m_bIsRuntimeMethod = value;
			}
		}

		public string COMHelpString
		{
			get
			{
				return m_strMethodHelpText;
			}
		}


		/// <summary>
		/// Builds up to three lines: header, optional description, full declaration. For a property
		/// getter Count with memid 5 returning VT_I4 this gives 'Method ID: [id(5), propget] ' and,
		/// after any description, 'Declaration: long Count()'.
		/// </summary>
		public override string GetHelpText()
		{
			string helptext = "";
			helptext += "Method ID: " + m_strMethodHeader + "\r\n";
			if (m_strMethodHelpText != null)
			{
				helptext += ("Desc: " + m_strMethodHelpText + "\r\n");
			}
			helptext += "Declaration: " + m_strMethodBody + "\r\n";
			return helptext;
		}

		public override string GetDisplayText()
		{
			return (m_strMethodName);
		}

		public override COMElementType GetElementType()
		{
			return COMElementType.COMMETHOD;
		}

		/// <summary>
		/// Trims the leading space left by stringifyCOMMethod and ends with CRLF: a runtime method
		/// Sleep(long ms) yields 'runtime.Sleep(long ms)', any other method just the call text.
		/// </summary>
		public override string GetAutoGenText()
		{
			if (m_bIsRuntimeMethod == true)
			{
				return ("runtime." + m_strMethodBodyWoRt.Trim() + "\r\n");
			}
			else
			{
				return (m_strMethodBodyWoRt.Trim() + "\r\n");
			}
		}

		/// <summary>
		/// Methods are leaves: there are no children, and adding one changes nothing and reports 0.
		/// </summary>
		public override ICOMElement[] GetChildCOMElement()
		{
			return null;
		}

		public override  int AddChildElement(ICOMElement comelement)
		{
			return 0;
		}


		/// <summary>
		/// Builds a bracketed list from the parameter flags. It first counts the set bits among the
		/// six lowest flag bits so it knows when to stop writing separators, then appends in, out,
		/// lcid, retval and optional in that fixed order. Flags 2 and 8 (out and retval) give a
		/// count of 2 and '[out, retval]'; flags 0 give an empty string with no brackets.
		/// </summary>
		private string stringifyParameterAttributes(PARAMDESC paramDesc)
		{
			string attribs = "";
			int flags = (short)paramDesc.wParamFlags;
			int cntvalidattr = 0;
			int tmpint;
			for (tmpint = 1; tmpint <= 32; tmpint <<= 1)
			{
				if ((flags & tmpint) > 0)
				{
					cntvalidattr++;
				}
			}
			if (cntvalidattr == 0)
			{
				return "";
			}

			attribs = attribs + '[';
			if ((flags & (int)PARAMFLAG.PARAMFLAG_FIN) > 0)
			{
				attribs = attribs + "in";
				cntvalidattr = cntvalidattr - 1;
				if (cntvalidattr > 0)
					attribs = attribs + ", ";
			}
			if ((flags & (int)PARAMFLAG.PARAMFLAG_FOUT) > 0)
			{
				attribs = attribs + "out";
				cntvalidattr = cntvalidattr - 1;
				if (cntvalidattr > 0)
					attribs = attribs + ", ";
			}
			if ((flags & (int)PARAMFLAG.PARAMFLAG_FLCID) > 0)
			{
				attribs = attribs + "lcid";
				cntvalidattr = cntvalidattr - 1;
				if (cntvalidattr > 0)
					attribs = attribs + ", ";
			}
			if ((flags & (int)PARAMFLAG.PARAMFLAG_FRETVAL) > 0)
			{
				attribs = attribs + "retval";
				cntvalidattr = cntvalidattr - 1;
				if (cntvalidattr > 0)
					attribs = attribs + ", ";
			}
			if ((flags & (int)PARAMFLAG.PARAMFLAG_FOPT) > 0)
			{
				attribs = attribs + "optional";
				cntvalidattr = cntvalidattr - 1;
				if (cntvalidattr > 0)
					attribs = attribs + ", ";
			}
			attribs = attribs + ']';
			return attribs;
		}

		/// <summary>
		/// Resolves a VT_USERDEFINED reference handle to the referenced type's name; index -1 asks
		/// GetDocumentation about the type itself rather than one of its members.
		/// </summary>
		private string stringifyCustomType(int refType, ITypeInfo pti)
		{	/* have to lookup user-defined type */
			ITypeInfo tinfo2 = (ITypeInfo)pti;
			ITypeInfo refTypeinfo;
			tinfo2.GetRefTypeInfo(refType, out refTypeinfo);

			string name, docString;
			int helpContext;
			string helpFile;

			refTypeinfo.GetDocumentation(-1, 
										 out name,
										 out docString,
										 out helpContext,
										 out helpFile);
			return name;
		}

		/// <summary>
		/// Renders a TYPEDESC in C-like syntax. Pointer, SAFEARRAY and C-array descriptors reach an
		/// inner TYPEDESC through lpValue, so the method recurses: a VT_PTR to VT_BSTR prints
		/// 'BSTR*', a SAFEARRAY of VARIANT prints 'SAFEARRAY(VARIANT)', and a pointer to
		/// VT_DISPATCH prints 'IDispatch**'.
		/// </summary>
		private string stringifyTypeDesc(TYPEDESC typeDesc, ITypeInfo pti)
		{
			string outstr = "";

			if (typeDesc.vt == (int)VarEnum.VT_PTR)
			{	/* pointer type: recursively determine what type we point to */
				TYPEDESC pointedTypeDesc = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));
				outstr = outstr + stringifyTypeDesc(pointedTypeDesc, pti) + '*';
				return outstr;
			}

			if (typeDesc.vt == (int)VarEnum.VT_SAFEARRAY)
			{	/* safearray: recursively determine what type its elements are */
				TYPEDESC elemTypeDesc = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));
				outstr = outstr + "SAFEARRAY(" + stringifyTypeDesc(elemTypeDesc, pti) + ')';
				return outstr;
			}

			if (typeDesc.vt == (int)VarEnum.VT_CARRAY)
			{	/* fixed size C array */
				// Only the element type is printed; the array bounds do not appear.
				TYPEDESC arrTypeDesc = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));
				outstr = outstr + stringifyTypeDesc(arrTypeDesc, pti);
				return outstr;
			}

			if (typeDesc.vt == (int)VarEnum.VT_USERDEFINED)
			{	/* user-defined type */
				// Here lpValue holds a type reference handle rather than a pointer, so it is cast
				// to int and resolved to a name.
				outstr = outstr + stringifyCustomType((int)typeDesc.lpValue, pti);
				return outstr;
			}

			switch (typeDesc.vt)
			{
				case (int)VarEnum.VT_I2: return "short";
				case (int)VarEnum.VT_I4: return "long";
				case (int)VarEnum.VT_R4: return "float";
				case (int)VarEnum.VT_R8: return "double";
				case (int)VarEnum.VT_CY: return "CY";
				case (int)VarEnum.VT_DATE: return "DATE";
				case (int)VarEnum.VT_BSTR: return "BSTR";
				case (int)VarEnum.VT_DISPATCH: return "IDispatch*";
				case (int)VarEnum.VT_ERROR: return "SCODE";
				case (int)VarEnum.VT_BOOL: return "VARIANT_BOOL";
				case (int)VarEnum.VT_VARIANT: return "VARIANT";
				case (int)VarEnum.VT_UNKNOWN: return "IUnknown*";
				case (int)VarEnum.VT_UI1: return "BYTE";
				case (int)VarEnum.VT_DECIMAL: return "DECIMAL";
				case (int)VarEnum.VT_I1: return "char";
				case (int)VarEnum.VT_UI2: return "USHORT";
				case (int)VarEnum.VT_UI4: return "ULONG";
				case (int)VarEnum.VT_I8: return "__int64";
				case (int)VarEnum.VT_UI8: return "unsigned __int64";
				case (int)VarEnum.VT_INT: return "int";
				case (int)VarEnum.VT_UINT: return "UINT";
				case (int)VarEnum.VT_HRESULT: return "HRESULT";
				case (int)VarEnum.VT_VOID: return "void";
				case (int)VarEnum.VT_LPSTR: return "char*";
				case (int)VarEnum.VT_LPWSTR: return "wchar_t*";
			}
			// Any VARTYPE not listed above, for example VT_EMPTY, is shown as this placeholder.
			return "UNKNOWNTYPE";
		}

		/// <summary>
		/// Attribute list followed directly by the type with no space, e.g. '[in]BSTR'; the caller
		/// appends the parameter name.
		/// </summary>
		private string stringifyFunctionArgument(ELEMDESC elemDesc, ITypeInfo pti)
		{
			string outstr = "";
			outstr = outstr + stringifyParameterAttributes(elemDesc.desc.paramdesc);
			outstr = outstr + stringifyTypeDesc(elemDesc.tdesc, pti);
			return outstr;
		}

		/// <summary>
		/// Formats a FUNCDESC into three cached strings. With bHeaderInfo the prefix is built
		/// first: dispatch members show their member id, others their vtable offset, then the
		/// invoke kind. The return type is formatted separately, the text is reset, and the name
		/// and arguments follow. For a dispatch propget Count with memid 5, no arguments and a
		/// VT_I4 result, the header is '[id(5), propget] ', the body ' Count()' and the full
		/// declaration 'long Count()'.
		/// </summary>
		private string stringifyCOMMethod(FUNCDESC funcDesc,ITypeInfo pTypeInfo, bool bHeaderInfo)
		{
			string outstr = "";
			string strMethodHeader = "";
			string strMethodReturnType = "";
			string strMethodAttribs = "";
			string strMethodBody = "";

			if (bHeaderInfo == true)
			{
				if (funcDesc.funckind == FUNCKIND.FUNC_DISPATCH)
				{
					outstr = outstr + "[id(" + funcDesc.memid + ")";
				}
				else
				{	/* vtable binding */
					outstr = outstr + "[VOffset(" + funcDesc.oVft + ")";
				}
				switch (funcDesc.invkind)
				{
					case INVOKEKIND.INVOKE_PROPERTYGET:
						outstr = outstr + ", propget] ";
						break;
					case INVOKEKIND.INVOKE_PROPERTYPUT:
						outstr = outstr + 	", propput] ";
						break;
					case INVOKEKIND.INVOKE_PROPERTYPUTREF:
						outstr = outstr + 	", propputref] ";
						break;
					case INVOKEKIND.INVOKE_FUNC:
						outstr = outstr + "] ";
						break;
					case (INVOKEKIND.INVOKE_FUNC | INVOKEKIND.INVOKE_PROPERTYGET):
						/* a single function can handle both */
						break;
				}
				strMethodHeader = outstr;

				// Cleared so the header does not become part of the body built below.
				outstr = ""; //clear it
				strMethodReturnType = stringifyTypeDesc(funcDesc.elemdescFunc.tdesc,pTypeInfo);
			}

			string funcName, docString;
			int helpContext;
			string helpFile;
			pTypeInfo.GetDocumentation(funcDesc.memid, out funcName, out docString, out helpContext, out helpFile);
			outstr = outstr + " " + funcName + '(';

			// lprgelemdescParam points at cParams ELEMDESC structures laid out back to back; each
			// is copied out and the address is advanced by the structure size.
			ELEMDESC[] argDescs = new ELEMDESC[funcDesc.cParams];
			int ppArgDesc = funcDesc.lprgelemdescParam.ToInt32();
			int s;
			for (s = 0; s < funcDesc.cParams; s++)
			{
				argDescs[s] = (ELEMDESC)Marshal.PtrToStructure(new System.IntPtr(ppArgDesc), typeof(ELEMDESC));
				ppArgDesc = ppArgDesc + Marshal.SizeOf(typeof(ELEMDESC));
			}

			// GetNames returns the function name first and then the parameter names, so the array
			// needs cParams + 1 slots and parameter i sits at index i + 1.
			string[] nameArray = new String[funcDesc.cParams + 1];
			int cNames;
			pTypeInfo.GetNames(funcDesc.memid, nameArray, (funcDesc.cParams+1), out cNames);
			int paraInfo = 0;
			for (paraInfo = 0; paraInfo < funcDesc.cParams; paraInfo++)	
			{
				outstr = outstr + stringifyFunctionArgument(argDescs[paraInfo], pTypeInfo);
				outstr = outstr + " " + nameArray[paraInfo+1];
				// Comma only between arguments: three parameters give 'a, b, c' with no trailing
				// separator.
				if (paraInfo < (funcDesc.cParams - 1))
					outstr = outstr + ", ";
			}
			outstr = outstr + ')';
			strMethodBody = outstr;

			m_strMethodHeader = strMethodHeader;
			m_strMethodBody = strMethodReturnType + strMethodBody;
			m_strMethodBodyWoRt = strMethodBody;

			return outstr;		
		}


	}

	/// <summary>
	/// Element for a class entry of the library; its children are the dispatch interfaces it
	/// implements, linked in by ParseCOMLib.
	/// </summary>
	public class COMCoClass : ICOMElement
	{
		private TypeInfo m_typeinfoCoClassInfo;
		private string m_strCoClassName;
		private string m_strProgID;
		private string m_strCoClassHelpText;
		private ArrayList m_arraylistChild;

		public COMCoClass(TypeInfo CoClassInfo)
		{
			m_typeinfoCoClassInfo = CoClassInfo;

			ITypeInfo typeinfo = (ITypeInfo)CoClassInfo.ITypeInfo;

			IntPtr pTypeAttr = IntPtr.Zero;
			// The type attributes supply the CLSID for the ProgID lookup and the locale used for
			// the help string.
			typeinfo.GetTypeAttr(out pTypeAttr);
			TYPEATTR typeAttr = (TYPEATTR)Marshal.PtrToStructure(pTypeAttr, typeof(TYPEATTR));

			/* Get the progId for this class. PROGID is available only if the component defines it. */
			string progid;
			// The HRESULT is ignored; GetHelpText and GetAutoGenText treat a null ProgID as a
			// non-creatable class.
			ProgIDFromCLSID(ref typeAttr.guid, out progid);
			m_strProgID = progid;

			m_strCoClassName = CoClassInfo.Name;
			m_strCoClassHelpText = CoClassInfo.get_HelpString(typeAttr.lcid);
			m_arraylistChild = new ArrayList();
		}

		public override string GetHelpText()
		{
			string helptext = "";
			helptext = helptext + "CoClass: " + m_strCoClassName;
			if (m_strProgID == null)
			{
				helptext = helptext + " (non-creatable)";
			}
			if (m_strCoClassHelpText != null)
			{
				helptext = helptext + "\r\nDesc: " + m_strCoClassHelpText;
			}
			return helptext;
		}
		public override string GetDisplayText()
		{
			return (m_strCoClassName);
		}
		public override COMElementType GetElementType()
		{
			return COMElementType.COMCOCLASS;
		}
		/// <summary>
		/// For a ProgID 'Lib.Thing' this yields 'runtime.CreateObject("Lib.Thing")' plus CRLF;
		/// without a ProgID the text is empty.
		/// </summary>
		public override string GetAutoGenText()
		{
			if (m_strProgID != null)
			{
				return ("runtime.CreateObject(\"" + m_strProgID + "\")\r\n");
			}
			else
			{
				return "";
			}
		}

	    /// <summary>
	    /// Copies the children into a new array in insertion order, so the caller cannot change the
	    /// stored list through it.
	    /// </summary>
	    public override ICOMElement[] GetChildCOMElement()
		{
			ICOMElement[] outarray = new ICOMElement[m_arraylistChild.Count];
			for (int i = 0; i < outarray.Length; i++)
			{
				outarray[i] = (ICOMElement)m_arraylistChild[i];
			}
			return outarray;
		}

		/// <summary>
		/// Returns 1 on insertion and 0 when the object is already a child; ArrayList.Contains uses
		/// Equals, which no class here overrides, so only the identical instance counts as a
		/// duplicate.
		/// </summary>
		public override  int AddChildElement(ICOMElement comelement)
		{
			if (m_arraylistChild.Contains(comelement) == true)
			{
				return 0;
			}
			else
			{
				m_arraylistChild.Add(comelement);
				return 1;
			}
		}

		public string ProgID
		{
			get
			{
				return m_strProgID;
			}
			set
			{
				m_strProgID = value;
			}
		}
	}

	/// <summary>
	/// Element for one dispatch interface, holding its COMMethod children. The same instance can be
	/// a child of the library and of several coclasses, because ParseCOMLib links coclasses to the
	/// interface objects it already built.
	/// </summary>
	public class COMDispInterface : ICOMElement
	{
		private string m_strDispInterfaceName;
		private string m_strDispInterfaceHelpText;
		private TypeInfo m_typeinfo;
		private ArrayList m_arraylistChild;


		public COMDispInterface(TypeInfo DispInterfaceInfo)
		{
			m_typeinfo = DispInterfaceInfo;
			m_strDispInterfaceName = m_typeinfo.Name;
			m_arraylistChild = new ArrayList();
			ITypeInfo typeinfo = (ITypeInfo)DispInterfaceInfo.ITypeInfo;
			IntPtr pTypeAttr = IntPtr.Zero;
			typeinfo.GetTypeAttr(out pTypeAttr);
			TYPEATTR typeAttr = (TYPEATTR)Marshal.PtrToStructure(pTypeAttr, typeof(TYPEATTR));
			m_strDispInterfaceHelpText = DispInterfaceInfo.get_HelpString(typeAttr.lcid);
		}
		
		public override string GetHelpText()
		{
			string helptext = "";
			helptext = helptext + "Disp Interface: " + m_strDispInterfaceName;
			if (m_strDispInterfaceHelpText != null)
			{
				helptext = helptext + "\r\nDesc: " + m_strDispInterfaceHelpText;
			}
			return helptext;
		}
		public override string GetDisplayText()
		{
			return (m_strDispInterfaceName);
		}
		public override COMElementType GetElementType()
		{
			return COMElementType.COMINTERFACE;
		}
		/// <summary>
		/// Interfaces produce no generated text, so CompareTo ranks any two of them as equal.
		/// </summary>
		public override string GetAutoGenText()
		{
			return "";
		}

		public override ICOMElement[] GetChildCOMElement()
		{
			ICOMElement[] outarray = new ICOMElement[m_arraylistChild.Count];
			for (int i = 0; i < outarray.Length; i++)
			{
				outarray[i] = (ICOMElement)m_arraylistChild[i];
			}
			return outarray;
		}

		
		/// <summary>
		/// Same duplicate rule as COMCoClass.AddChildElement: 1 when added, 0 when this instance is
		/// already present.
		/// </summary>
		public override  int AddChildElement(ICOMElement comelement)
		{
			if (m_arraylistChild.Contains(comelement) == true)
			{
				return 0;
			}
			else
			{
				m_arraylistChild.Add(comelement);
				return 1;
			}

		}


	}

	/// <summary>
	/// Root element for one type library; its children are the dispatch interfaces followed by the
	/// coclasses, in the order ParseCOMLib adds them, and the version numbers are stored as given.
	/// </summary>
	public class COMLibrary : ICOMElement
	{
		private string m_strLibName;
		private int m_nMajorVersion;
		private int m_nMinorVersion;
		private ArrayList m_arraylistChild;
		
		public COMLibrary(string strLibName, int nMajorVer, int nMinorVer)
		{
			m_strLibName = strLibName;
			m_nMajorVersion = nMajorVer;
			m_nMinorVersion = nMinorVer;
			m_arraylistChild = new ArrayList();
		}
		
		public override string GetHelpText()
		{
			return ("Type Library:" + m_strLibName);
		}
		public override string GetDisplayText()
		{
			return (m_strLibName);
		}
		public override COMElementType GetElementType()
		{
			return COMElementType.COMLIB;
		}
		public override string GetAutoGenText()
		{
			return "";
		}

		public override ICOMElement[] GetChildCOMElement()
		{
			ICOMElement[] outarray = new ICOMElement[m_arraylistChild.Count];
			for (int i = 0; i < outarray.Length; i++)
			{
				outarray[i] = (ICOMElement)m_arraylistChild[i];
			}
			return outarray;
		}
		
		public override  int AddChildElement(ICOMElement comelement)
		{
			if (m_arraylistChild.Contains(comelement) == true)
			{
				return 0;
			}
			else
			{
				m_arraylistChild.Add(comelement);
				return 1;
			}
		}

		public int MinorVersion
		{
			get
			{
				return m_nMinorVersion;
			}
			set
			{
				m_nMinorVersion = value;
			}
		}

		public int MajorVersion
		{
			get
			{
				return m_nMajorVersion;
			}
			set
			{
				m_nMajorVersion = value;
			}
		}

		public string LibName
		{
			get
			{
				return m_strLibName;
			}
			set
			{
				m_strLibName = value;
			}
		}
	}

	public class COMLibParser
	{
		/// <summary>
		/// Maps every TreeNode created by AddParseTree to the element it shows, so a node can be
		/// turned back into its element. It is never cleared, so nodes from every library added to
		/// the tree accumulate here.
		/// </summary>
		public Hashtable tableNodeToElement = new Hashtable();


		public COMLibParser()
		{
		}
		
		/// <summary>
		/// Builds the tree in two passes over the library's children: first all dispatch interfaces
		/// with their methods as direct children, then all coclasses with 'Interface: ' children
		/// and 'Method: ' grandchildren. Interfaces therefore precede coclasses whatever their
		/// order in the library, and an interface a coclass implements appears twice. A root that
		/// is not a COMLibrary yields null.
		/// </summary>
		public TreeNode AddParseTree(ICOMElement rootelement)
		{
			if (!(rootelement is COMLibrary))
			{
				return null;
			}

			COMLibrary library = (COMLibrary)rootelement;
			TreeNode treenode = new TreeNode(library.LibName);
			tableNodeToElement.Add(treenode,library);

			ICOMElement[] rootchild = rootelement.GetChildCOMElement();
			for (int i = 0; i < rootchild.Length; i++)
			{
				ICOMElement elemi = rootchild[i];
				
				if (elemi.GetElementType() == COMElementType.COMINTERFACE)
				{
					COMDispInterface disp = (COMDispInterface)elemi;
					TreeNode treenodei = new TreeNode(elemi.GetDisplayText());
					treenode.Nodes.Add(treenodei);
					tableNodeToElement.Add(treenodei,disp);

					ICOMElement[] elemichild = disp.GetChildCOMElement();
					for (int j = 0; j < elemichild.Length; j++)
					{
						if (elemichild[j].GetElementType() == COMElementType.COMMETHOD)
						{
							COMMethod method = (COMMethod)elemichild[j];
							TreeNode treenodechild = new TreeNode(method.GetDisplayText());
							
							// A method's help string becomes the node's tooltip only when it is
							// present.
							if (method.COMHelpString != null)
							{
								treenodechild.ToolTipText = method.COMHelpString;
							}
							treenodei.Nodes.Add(treenodechild);
							tableNodeToElement.Add(treenodechild,method);
						}
					}
				}
			}
			
			for (int i = 0; i < rootchild.Length; i++)
			{
				ICOMElement elemi = rootchild[i];
				if (elemi.GetElementType() == COMElementType.COMCOCLASS)
				{
					COMCoClass cocls = (COMCoClass)elemi;
					TreeNode treenodei = new TreeNode(cocls.GetDisplayText());
					treenode.Nodes.Add(treenodei);
					tableNodeToElement.Add(treenodei,cocls);

					ICOMElement[] elemichild = cocls.GetChildCOMElement();
					for (int j = 0; j < elemichild.Length; j++)
					{
						if (elemichild[j].GetElementType() == COMElementType.COMINTERFACE)
						{
							COMDispInterface disp = (COMDispInterface)elemichild[j];
							TreeNode treenodechild = new TreeNode("Interface: " + disp.GetDisplayText());
							tableNodeToElement.Add(treenodechild,disp);
							treenodei.Nodes.Add(treenodechild);

							ICOMElement[] e = disp.GetChildCOMElement();
							for (int k = 0; k < e.Length; k++)
							{
								if (e[k].GetElementType() == COMElementType.COMMETHOD)
								{
									COMMethod method = (COMMethod)e[k];
									TreeNode treenodechildchild = new TreeNode("Method: " + method.GetDisplayText());
									if (method.COMHelpString != null)
									{
										treenodechildchild.ToolTipText = method.COMHelpString;
									}
									treenodechild.Nodes.Add(treenodechildchild);
									tableNodeToElement.Add(treenodechildchild,method);
								}
							}
						}
					}
				}
			}

			return treenode;
		}


		/// <summary>
		/// Loads the registered library by GUID and version with locale 0 and builds the element
		/// model in two passes. The first pass creates every dispatch interface with its methods
		/// and indexes interfaces by name; the second creates coclasses and links each implemented
		/// interface found in that index, so the second pass depends on the first being complete.
		/// </summary>
		public ICOMElement ParseCOMLib(string GUID, int nMajorVersion, int nMinorVersion)
		{
			Hashtable interfaces = new Hashtable();   //name to COMDispInterface object

			TypeLibInfoClass typelib = new TypeLibInfoClass();

			typelib.LoadRegTypeLib(GUID,(short)nMajorVersion,(short)nMinorVersion,0);
 
			TypeInfos typeinfos = typelib.TypeInfos;
  
			COMLibrary library = new COMLibrary(typelib.Name,nMajorVersion,nMinorVersion);  //create the root COMElement

			for (int i = 0; i < typeinfos.Count; i++)
			{
				TypeInfo typeinfoi = typeinfos.get_IndexedItem((short)i);
				ITypeInfo typeinfo = (ITypeInfo) typeinfoi.ITypeInfo;

				if (typeinfoi.TypeKind == TLI.TypeKinds.TKIND_DISPATCH)
				{
					COMDispInterface dispinterface = new COMDispInterface(typeinfoi);
					// Keys are interface names, so two dispatch interfaces with the same name
					// would make Hashtable.Add throw.
					interfaces.Add(dispinterface.GetDisplayText(),dispinterface);
					library.AddChildElement(dispinterface);
					
					IntPtr pTypeAttr = IntPtr.Zero;
					typeinfo.GetTypeAttr(out pTypeAttr);
					TYPEATTR typeAttr = (TYPEATTR)Marshal.PtrToStructure(pTypeAttr, typeof(TYPEATTR));

					// One COMMethod per function counted in the interface's type attributes, in
					// index order.
					for ( int j = 0; j < typeAttr.cFuncs; j++)
					{
						IntPtr pFuncDescRef = IntPtr.Zero;
						typeinfo.GetFuncDesc(j, out pFuncDescRef);

						FUNCDESC funcDesc = (FUNCDESC)Marshal.PtrToStructure(pFuncDescRef, typeof(FUNCDESC));
 
						COMMethod comMethod = new COMMethod(typeinfoi, funcDesc);
						// Methods of the interface named ISERuntime are flagged so their generated
						// text gets the 'runtime.' prefix.
						if (dispinterface.GetDisplayText().Equals("ISERuntime"))
						{
							comMethod.IsRuntimeMethod = true;
						}
						dispinterface.AddChildElement(comMethod);


					}  /* methods dump end */
					
				}  /* end if */
			}       /* interface loop */

			for (int i = 0; i < typeinfos.Count; i++)
			{
				TypeInfo typeinfoi = typeinfos.get_IndexedItem((short)i);
				ITypeInfo typeinfo = (ITypeInfo)typeinfoi.ITypeInfo;


				if (typeinfoi.TypeKind == TLI.TypeKinds.TKIND_COCLASS)
				{
					
					
					COMCoClass coclass = new COMCoClass(typeinfoi);
					library.AddChildElement(coclass);


					IntPtr pTypeAttr = IntPtr.Zero;
					typeinfo.GetTypeAttr(out pTypeAttr);
					TYPEATTR typeAttr = (TYPEATTR)Marshal.PtrToStructure(pTypeAttr, typeof(TYPEATTR));

					/* list implemented interfaces */
					for ( int j = 0; j < typeAttr.cImplTypes; j++)
					{
						int refType;
						typeinfo.GetRefTypeOfImplType(j, out refType);

						ITypeInfo refTypeinfo;
						typeinfo.GetRefTypeInfo(refType, out refTypeinfo);

						string name,doc,helpfile;
						int helpcontext;
						// Index -1 gives the implemented interface's own name, the same key used
						// in the first pass.
						refTypeinfo.GetDocumentation(-1,out name, out doc, out helpcontext, out helpfile);
						
						// Hashtable returns null for a missing key, so implemented interfaces that
						// are not dispatch interfaces of this library are skipped.
						ICOMElement elem = (ICOMElement)interfaces[name];

						if (elem != null)
							coclass.AddChildElement(elem);

					} /* coclass interface dump end*/
				} /* end if */
			}

			return library;
		}

	}


}
