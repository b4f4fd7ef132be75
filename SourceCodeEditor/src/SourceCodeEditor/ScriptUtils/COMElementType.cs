using System;

namespace SourceCodeEditor.ScriptUtils
{
	/// <summary>
	/// Enumeration of the type of elements contained in the COM Object Hierarchy
	/// </summary>
	public enum COMElementType
	{
		/// <summary>
		/// COM Library
		/// </summary>
		COMLIB,
		/// <summary>
		/// COM Interface
		/// </summary>
		COMINTERFACE,
		/// <summary>
		/// COM Class
		/// </summary>
		COMCOCLASS,
		/// <summary>
		/// COM Method
		/// </summary>
		COMMETHOD,
		/// <summary>
		/// Dispatch interface. The elements report their dispinterfaces as COMINTERFACE, so none
		/// is of this kind.
		/// </summary>
		TYPE_DISPINTERFACE,

		// The names the studio's script editor uses for the same kinds.
		TYPE_LIBRARY = COMLIB,
		TYPE_INTERFACE = COMINTERFACE,
		TYPE_CLASS = COMCOCLASS,
		TYPE_METHOD = COMMETHOD
	}
}
