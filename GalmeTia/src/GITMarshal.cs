// This file contains the implementation for the .Net globlal interface marshaller (GIT).
// The main reason why we need it is to marshal the .Net callbacks to different threads
// Each GIT instance can be registered allover the process and all of its initialization
// will be maintained under this specific instance.
// This means that multiple threads can create an instance of the class defined in the file
// and will have their own isolated GIT properties

using System;
using System.Runtime.InteropServices;

namespace GalmeTia
{
	//------------------------------------------------------------------------------------
	// Git marshaller exception
	//------------------------------------------------------------------------------------
	class GITMarshallerCreationException : Exception
	{
		public GITMarshallerCreationException(string strMsg):base(strMsg){}
	}

	//------------------------------------------------------------------------------------
	// IGit
	// ole32's global interface table (IGlobalInterfaceTable); each method returns its
	// out value and a failed HRESULT becomes an exception
	//------------------------------------------------------------------------------------
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("00000146-0000-0000-C000-000000000046")]
	interface IGit
	{
		int RegisterInterface(IntPtr pUnk, ref Guid riid);
		void RevokeInterface(int nCookie);
		IntPtr GetInterface(int nCookie, ref Guid riid);
	}

	//------------------------------------------------------------------------------------
	// class GITMarshal
	// This class encapsulates an instance of the GIT
	//------------------------------------------------------------------------------------
	class GITMarshal : IDisposable
	{
		// Create an instance of the GIT
		[DllImport("ole32.dll")]
		private static extern int CoCreateInstance(ref Guid clsid,
		IntPtr pUnkOuter,
		int nContext,
		ref Guid iid,
		out IntPtr pObj);
		private static Guid g_CLSID_StdGlobalInterfaceTable = new Guid("00000323-0000-0000-C000-000000000046");
		private const int CLSCTX_INPROC_SERVER = 0x1;
		private IGit m_oGit;

		// Creates a new GIT instance
		public static GITMarshal GetInstance()
		{
			return new GITMarshal();
		}

		// The constructor A ctor is private and throws an exception if it fails
		private GITMarshal()
		{
			Guid iidGit = typeof(IGit).GUID;
			IntPtr pGit = IntPtr.Zero;
			CoCreateInstance(ref g_CLSID_StdGlobalInterfaceTable, 
				IntPtr.Zero,
				CLSCTX_INPROC_SERVER,
				ref iidGit,
				out pGit);
			// The HRESULT from CoCreateInstance is ignored, so a null pointer is the only failure
			// signal checked here.
			if(IntPtr.Zero==pGit)
			{
				throw new GITMarshallerCreationException("CoCreateInstance of GIT object return null");
			}
			// Wrapping the raw pointer in a runtime callable wrapper lets the GIT be called
			// through the IGit interface; the wrapper is what Dispose later releases.
			object o = Marshal.GetObjectForIUnknown(pGit);
			Marshal.Release(pGit);
			m_oGit = (IGit)o;
		}

		// Call this method in order to make the registration globaly visible
		// Using this method will enable marshalling across thread boundries
		// The function returns the cookie of the interface
		public int RegisterInterface(Object obj,ref Guid iid)
		{
			if(null == obj)
			{
				throw new ArgumentNullException("obj cannot be null");
			}
			// The GIT keeps its own reference to the registered interface until the cookie is
			// revoked, so the object stays alive after this call returns.
			IntPtr p = Marshal.GetIUnknownForObject(obj);
			try
			{
				return m_oGit.RegisterInterface(p,ref iid);
			}
			finally
			{
				Marshal.Release(p);
			}
		}

		// Revoke previously exported interface using the cookies
		public void RevokeInterface(int nCookie)
		{
			m_oGit.RevokeInterface(nCookie);
		}

		// Get a marshalled interface
		public Object GetInterface(int nCookie,ref Guid iid)
		{
			try
			{
				// The cookie must come from a RegisterInterface call whose registration has not
				// been revoked; any failure, including a bad cookie, yields null rather than an
				// exception.
				IntPtr p = m_oGit.GetInterface(nCookie,ref iid);
				if(p == IntPtr.Zero)
				{
					return null;
				}
				try
				{
					return Marshal.GetObjectForIUnknown(p);
				}
				finally
				{
					Marshal.Release(p);
				}
			}
			catch(Exception)
			{
				return null;
			}
		}

		// Releases the GIT instance
		public void Dispose()
		{
			// Repeated calls are harmless because the field is cleared after the first release.
			if(null == m_oGit)
			{
				return;
			}
			Marshal.ReleaseComObject(m_oGit);
			m_oGit = null;
			GC.SuppressFinalize(this);
		}
	}
}
