// Stand-in for Windows' type library reader TLI (TypeLibInfo, TypeInfos, TypeInfo, TypeKinds), which
// the script editor uses to list the classes and methods of the libraries a script may call. No
// type library is registered on this machine, so LoadRegTypeLib fails as Windows does for a
// library it does not know, and the editor takes its own path for that.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TLI
{
	/// <summary>Kinds of type a library holds; the editor lists dispinterfaces and classes.</summary>
	public enum TypeKinds
	{
		TKIND_DISPATCH = 4,
		TKIND_COCLASS = 5
	}

	/// <summary>One type of a library.</summary>
	public class TypeInfo
	{
		private string m_sName;
		private TypeKinds m_eTypeKind;
		private object m_oTypeInfo;

		/// <summary>The System.Runtime.InteropServices.ComTypes.ITypeInfo of the type.</summary>
		public object ITypeInfo
		{
			get { return m_oTypeInfo; }
		}

		public string Name
		{
			get { return m_sName; }
		}

		public TypeKinds TypeKind
		{
			get { return m_eTypeKind; }
		}

		/// <summary>The type's help string in the given locale; null when it has none.</summary>
		public string get_HelpString(int lcid)
		{
			return null;
		}
	}

	/// <summary>The types of a library, by index.</summary>
	public class TypeInfos
	{
		private List<TypeInfo> m_lstTypeInfos = new List<TypeInfo>();

		public short Count
		{
			get { return (short)m_lstTypeInfos.Count; }
		}

		public TypeInfo get_IndexedItem(short index)
		{
			return m_lstTypeInfos[index];
		}
	}

	/// <summary>A registered type library.</summary>
	public interface TypeLibInfo
	{
		/// <summary>
		/// Loads the library registered under the GUID and version; throws a COMException when
		/// none is.
		/// </summary>
		void LoadRegTypeLib(string bstrTypeLibGuid, short MajorVersion, short MinorVersion, int LCID);
		TypeInfos TypeInfos { get; }
		string Name { get; }
	}

	public class TypeLibInfoClass : TypeLibInfo
	{
		/// <summary>HRESULT of LoadRegTypeLib for a library that is not registered.</summary>
		private const int TYPE_E_LIBNOTREGISTERED = unchecked((int)0x8002801D);

		private TypeInfos m_oTypeInfos = new TypeInfos();
		private string m_sName;

		public void LoadRegTypeLib(string bstrTypeLibGuid, short MajorVersion, short MinorVersion, int LCID)
		{
			throw new COMException("Library not registered: " + bstrTypeLibGuid + " " + MajorVersion + "." + MinorVersion,
				TYPE_E_LIBNOTREGISTERED);
		}

		public TypeInfos TypeInfos
		{
			get { return m_oTypeInfos; }
		}

		public string Name
		{
			get { return m_sName; }
		}
	}
}
