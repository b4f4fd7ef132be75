using System;

namespace ScriptUtils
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
		COMMETHOD
	}
}
