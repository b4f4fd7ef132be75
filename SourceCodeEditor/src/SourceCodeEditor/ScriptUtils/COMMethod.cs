/*
 * Models one function of a COM interface and renders it as IDL-like text. The constructor reads
 * the method's name and help string from the type info and calls stringifyCOMMethod. That call
 * fills three cached strings: the attribute header, the declaration with its return type, and the
 * declaration without it. The helpers build the text bottom-up: each argument gets its parameter
 * flags from stringifyParameterAttributes and its type from stringifyTypeDesc, which recurses
 * through pointers and arrays. The public text methods combine these strings with help text from
 * the type library or PluginNodeHelp, and add runtime. for flagged methods.
 */
using System;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace SourceCodeEditor.ScriptUtils
{
    public class COMMethod : ICOMElement
    {
		/// <summary>
		/// Type info of the interface that owns the method, not of the method itself;
		/// COMInterfaceName reads its name.
		/// </summary>
		private TLI.TypeInfo	m_typeinfoMethodInfo;
		private string			m_strMethodName;
		private string			m_strMethodHelpText;
		/// <summary>
		/// These three are set only by stringifyCOMMethod: a header such as "[id(5), propget] ",
		/// the body with its return type, and the body without it, which starts with a space.
		/// </summary>
		private string			m_strMethodHeader;
		private string			m_strMethodBody;
		private string			m_strMethodBodyWoRt;
        private bool            m_bIsRuntimeMethod = false;
        private FUNCDESC		m_fundesc;

        public COMMethod(TLI.TypeInfo ComMethodInfo, FUNCDESC fundesc)
		{
			this.m_typeinfoMethodInfo = ComMethodInfo;
            this.m_fundesc = fundesc;

            ITypeInfo ourTypeInfo = (System.Runtime.InteropServices.ComTypes.ITypeInfo)ComMethodInfo.ITypeInfo;

            string swrtfn = "";
            string unknown;
            int id;
            // GetDocumentation on memid gives the method name and, in its second out value, the
            // doc string that is kept as help text.
            ourTypeInfo.GetDocumentation(fundesc.memid, out this.m_strMethodName, out swrtfn, out id, out unknown);
            this.m_strMethodHelpText = swrtfn;
			this.stringifyCOMMethod(fundesc, ourTypeInfo, true);
			m_bIsRuntimeMethod = false;
		}

        public bool IsRuntimeMethod
        {
            get { return m_bIsRuntimeMethod; }
            set { m_bIsRuntimeMethod = value; }
        }

        public string COMInterfaceName
        {
            get { return this.m_typeinfoMethodInfo.Name; }
        }

        public string COMHelpString
        {
            get { return m_strMethodHelpText; }
            set { m_strMethodHelpText = value; }
        }

        /// <summary>
        /// Unlike GetHelpText, this replaces the stored help text with the PluginNodeHelp entry for
        /// interface and method name on every call. Later GetHelpText and COMHelpString calls see
        /// that value. A null or empty entry drops the description line.
        /// </summary>
        public string GetInsertableHelpText()
        {
            string ret = "";
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_MethodID") + " " + this.m_strMethodHeader + "\r\n";

            // create the help text 
            this.m_strMethodHelpText = PluginNodeHelp.GetInstance().GetHelpForItem(this.COMInterfaceName, this.m_strMethodName);
            if ( ( this.m_strMethodHelpText != null ) && ( this.m_strMethodHelpText != ""))
                ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_DescriptionWithColon") + " " + this.m_strMethodHelpText + "\r\n";
            
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_Declaration") + " " + this.m_strMethodBody + "\r\n";
            return ret;
        }

        public override string GetHelpText()
        {
            string ret = "";
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_MethodID") + " " + this.m_strMethodHeader + "\r\n";
            // Here an empty help string still prints the description label; only null suppresses
            // it.
            if (this.m_strMethodHelpText != null)
                ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_DescriptionWithColon") + " " + this.m_strMethodHelpText + "\r\n";
            ret = ret + ScriptHost.resourceProvider.GetString("AS_RES_Declaration") + " " + this.m_strMethodBody + "\r\n";
            return ret;
        }

        public override string GetDisplayText()
        {
            return m_strMethodName;
        }

        public override COMElementType GetElementType()
        {
            return COMElementType.COMMETHOD;
        }
 
        public override string GetAutoGenText()
        {
            // Uses the declaration without return type, trimmed. For example, body " Foo([in]BSTR
            // a)" becomes Foo([in]BSTR a) plus CRLF, or runtime.Foo([in]BSTR a) for a runtime
            // method.
            if (m_bIsRuntimeMethod)
                return "runtime." + m_strMethodBodyWoRt.Trim() + "\r\n";
            else
                return m_strMethodBodyWoRt.Trim() + "\r\n";
        }

        public string  GetInsertableAutoGenText()
        {
            // Same as GetAutoGenText but keeps the return type, e.g. long Foo([in]BSTR a).
            if (m_bIsRuntimeMethod)
                return "runtime." + m_strMethodBody.Trim() + "\r\n";
            else
                return m_strMethodBody.Trim() + "\r\n";
        }
        
        public override ICOMElement [] GetChildCOMElement()
        {
            // Methods are leaves and return null rather than an empty array, so callers check the
            // element type before iterating, as COMLibParser does.
            return null;
        }

        public override int AddChildElement(ICOMElement comelement)
        {
            // Methods accept no children; 0 means nothing was added.
            return 0;
        }

		private string stringifyParameterAttributes(PARAMDESC paramDesc)
		{
			string		strAtts = "";
			int			nAtts = (int)paramDesc.wParamFlags;
			int			nAttsLeft = 0;
			int			ix;

			// Count the number of flags set to go into this function
			for ( ix = 1; ix <= 32; ix <<= 1 )
			{
				if ( (nAtts & ix) > 0 )
					nAttsLeft++;
			}

			// A parameter with none of these flags gets no brackets at all.
			if ( nAttsLeft == 0 )
				return "";

			strAtts = strAtts + '[';

			// Example: wParamFlags 3 (in and out) gives a count of 2 and the text [in, out]; 10
			// (out and retval) gives [out, retval].
			if ( (nAtts & (int)PARAMFLAG.PARAMFLAG_FIN) > 0 )
			{
				strAtts = strAtts + "in";
				if ( (--nAttsLeft) > 0 )
					strAtts = strAtts + ", ";
			}

			if ( (nAtts & (int)PARAMFLAG.PARAMFLAG_FOUT) > 0 )
			{
				strAtts = strAtts + "out";
				if ( (--nAttsLeft) > 0 )
					strAtts = strAtts + ", ";
			}

			if ( (nAtts & (int)PARAMFLAG.PARAMFLAG_FLCID) > 0 )
			{
				strAtts = strAtts + "lcid";
				if ( (--nAttsLeft) > 0 )
					strAtts = strAtts + ", ";
			}

			if ( (nAtts & (int)PARAMFLAG.PARAMFLAG_FRETVAL) > 0 )
			{
				strAtts = strAtts + "retval";
				if ( (--nAttsLeft) > 0 )
					strAtts = strAtts + ", ";
			}

			if ( (nAtts & (int)PARAMFLAG.PARAMFLAG_FOPT) > 0 )
			{
				strAtts = strAtts + "optional";
				if ( (--nAttsLeft) > 0 )
					strAtts = strAtts + ", ";
			}

			strAtts = strAtts + ']';

			return strAtts;
		}

		/// <summary>
		/// Resolves a user-defined type's HREFTYPE to the referenced ITypeInfo and returns that
		/// type's own name, requested with member id -1.
		/// </summary>
		private string stringifyCustomType(int refType, ITypeInfo pti)
		{
			ITypeInfo	theCustomType;

			pti.GetRefTypeInfo(refType, out theCustomType);

			string	strFnName, strDocString, strHelpFile;
			int		nHelpContext;
			theCustomType.GetDocumentation(-1, out strFnName, out strDocString, out nHelpContext, out strHelpFile);

			return strFnName;
		}

		private string stringifyTypeDesc(TYPEDESC typeDesc, ITypeInfo pti)
		{
			string		typeStr = "";

			// Pointers recurse on the pointed-to TYPEDESC and append *, so a pointer to a pointer
			// to BSTR renders as BSTR**.
			if (typeDesc.vt == (int)System.Runtime.InteropServices.VarEnum.VT_PTR )
			{
				TYPEDESC	ptrType = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));

				typeStr = typeStr + this.stringifyTypeDesc(ptrType, pti) + '*';

				return typeStr;
			}

			// A SAFEARRAY of VARIANT renders as SAFEARRAY(VARIANT).
			if ( typeDesc.vt == (int)System.Runtime.InteropServices.VarEnum.VT_SAFEARRAY )
			{
				TYPEDESC	saType = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));

				typeStr = typeStr + "SAFEARRAY(" + this.stringifyTypeDesc(saType, pti) + ')';

				return typeStr;
			}

			// For a C array only the element type is rendered, with no bounds or array marker.
			if ( typeDesc.vt == (int)System.Runtime.InteropServices.VarEnum.VT_CARRAY )
			{
				TYPEDESC	caType = (TYPEDESC)Marshal.PtrToStructure(typeDesc.lpValue, typeof(TYPEDESC));

				typeStr = typeStr + this.stringifyTypeDesc(caType, pti);

				return typeStr;
			}

			// For VT_USERDEFINED, lpValue carries the HREFTYPE rather than an address, hence the
			// cast to int.
			if ( typeDesc.vt == (int)System.Runtime.InteropServices.VarEnum.VT_USERDEFINED )
			{
				typeStr = typeStr + this.stringifyCustomType((int)typeDesc.lpValue, pti);

				return typeStr;
			}

			// Base types map to C/IDL spellings; any VARTYPE not listed, such as VT_EMPTY, yields
			// UNKNOWNTYPE.
			switch (typeDesc.vt)
			{
				case (int)System.Runtime.InteropServices.VarEnum.VT_I2:
					return "short";
				case (int)System.Runtime.InteropServices.VarEnum.VT_I4:
					return "long";
				case (int)System.Runtime.InteropServices.VarEnum.VT_R4:
					return "float";
				case (int)System.Runtime.InteropServices.VarEnum.VT_R8:
					return "double";
				case (int)System.Runtime.InteropServices.VarEnum.VT_CY:
					return "CY";
				case (int)System.Runtime.InteropServices.VarEnum.VT_DATE:
					return "DATE";
				case (int)System.Runtime.InteropServices.VarEnum.VT_BSTR:
					return "BSTR";
				case (int)System.Runtime.InteropServices.VarEnum.VT_DISPATCH:
					return "IDispatch*";
				case (int)System.Runtime.InteropServices.VarEnum.VT_ERROR:
					return "SCODE";
				case (int)System.Runtime.InteropServices.VarEnum.VT_BOOL:
					return "VARIANT_BOOL";
				case (int)System.Runtime.InteropServices.VarEnum.VT_VARIANT:
					return "VARIANT";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UNKNOWN:
					return "IUnknown*";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UI1:
					return "BYTE";
				case (int)System.Runtime.InteropServices.VarEnum.VT_DECIMAL:
					return "DECIMAL";
				case (int)System.Runtime.InteropServices.VarEnum.VT_I1:
					return "char";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UI2:
					return "USHORT";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UI4:
					return "ULONG";
				case (int)System.Runtime.InteropServices.VarEnum.VT_I8:
					return "__int64";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UI8:
					return "unsigned __int64";
				case (int)System.Runtime.InteropServices.VarEnum.VT_INT:
					return "int";
				case (int)System.Runtime.InteropServices.VarEnum.VT_UINT:
					return "UINT";
				case (int)System.Runtime.InteropServices.VarEnum.VT_HRESULT:
					return "HRESULT";
				case (int)System.Runtime.InteropServices.VarEnum.VT_VOID:
					return "void";
				case (int)System.Runtime.InteropServices.VarEnum.VT_LPSTR:
					return "char*";
				case (int)System.Runtime.InteropServices.VarEnum.VT_LPWSTR:
					return "wchar_t*";
				default:
					return "UNKNOWNTYPE";
			}
		}

		private string stringifyFunctionArgument(ELEMDESC elemDesc, ITypeInfo pti)
		{
			string	result = "";
			// Flags come first with no space before the type, e.g. [in]BSTR.
			result = result + this.stringifyParameterAttributes(elemDesc.desc.paramdesc);
			result = result + this.stringifyTypeDesc(elemDesc.tdesc, pti);

			return result;
		}

        /// <summary>
        /// Builds the text and stores it in the three fields; the value returned equals the body
        /// without return type. The only caller, the constructor, passes true. With false, the
        /// header and return-type strings stay empty and both bodies would be the same.
        /// </summary>
        private string stringifyCOMMethod(FUNCDESC funcDesc, ITypeInfo pTypeInfo, bool bHeaderInfo)
		{
			string  result = "";
            string  strHeaderPrefixInfo = "";
            string  strHeaderTypeInfo = "";
			if( bHeaderInfo )
			{
				// Dispatch functions are labelled by member id and others by vtable offset; e.g.
				// memid 5 with INVOKE_PROPERTYGET gives "[id(5), propget] ".
				if ( funcDesc.funckind == System.Runtime.InteropServices.ComTypes.FUNCKIND.FUNC_DISPATCH )
					result = result + "[id(" + funcDesc.memid + ")";
				else
					result = result + "[VOffset(" + funcDesc.oVft + ")";

				switch ( funcDesc.invkind )
				{
					case System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_PROPERTYGET:
						result = result + ", propget] ";
						break;
					case System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_PROPERTYPUT:
						result = result + ", propput] ";
						break;
					case System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_PROPERTYPUTREF:
						result = result + ", propputref] ";
						break;
					case System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_FUNC:
						result = result + "] ";
						break;
					case System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_FUNC | System.Runtime.InteropServices.ComTypes.INVOKEKIND.INVOKE_PROPERTYGET:
						break;
				}
                // The attribute text moves into the header and result starts again, so the body
                // holds only the name and arguments; the return type is rendered separately.
                strHeaderPrefixInfo = result;
                result = "";
                strHeaderTypeInfo = this.stringifyTypeDesc(funcDesc.elemdescFunc.tdesc, pTypeInfo);
			}

            string strMethodName, strDocString, strHelpFile;
			int		nHelpContext;
            pTypeInfo.GetDocumentation(funcDesc.memid, out strMethodName, out strDocString, out nHelpContext, out strHelpFile);

			result = result + " " + strMethodName + "(";
			ELEMDESC[]	pArgs = new ELEMDESC[funcDesc.cParams];

			// The pointer is held as a 64-bit integer when walking the ELEMDESC array. Each step advances
			// by the marshalled size of one ELEMDESC.
			long x = funcDesc.lprgelemdescParam.ToInt64();

			for ( int i = 0; i < funcDesc.cParams; i++ )
			{
				pArgs[i] = (ELEMDESC)Marshal.PtrToStructure((new System.IntPtr(x)), typeof(ELEMDESC));
				x += Marshal.SizeOf(typeof(ELEMDESC));
			}

			// GetNames puts the method name at index 0 and the parameter names after it, hence the
			// extra slot and the j+1 below.
			String[]	rgszNames = new String[funcDesc.cParams + 1];
			int			cNames;
	
			pTypeInfo.GetNames(funcDesc.memid, rgszNames, rgszNames.Length, out cNames);

            for (int j = 0; j < funcDesc.cParams; j++)
			{
                result = result + this.stringifyFunctionArgument(pArgs[j], pTypeInfo);
                result = result + " " + rgszNames[j+1];
                if ( j < funcDesc.cParams - 1)
					result = result + ", ";
			}

			result = result + ")";
            // Worked example: a method Foo returning long with one [in] BSTR argument a gives the
            // body "long Foo([in]BSTR a)" and the body without return type " Foo([in]BSTR a)".
            m_strMethodHeader = strHeaderPrefixInfo;
            m_strMethodBody = strHeaderTypeInfo + result;
            m_strMethodBodyWoRt = result;
			return result;
		}
    }
}
