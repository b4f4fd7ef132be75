using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices; // For CompilerGenerated
using System.ComponentModel;

using static GalmeTia.DataUtils;
using LogUtils;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia
{
	/// <summary>
	/// Base tab pane that takes part in the observer scheme.
	/// </summary>
	public class UserControlWithObserverTabChild : BasePane, ISubject
	{
		private System.ComponentModel.Container components;

		protected IObserver m_oObserver;
		protected XmlNode m_xnCurrent = null;
		protected int m_nCookie = -1;

		public UserControlWithObserverTabChild()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}

		
		#region IObserver Members

		/// <summary>
		/// The default accepts every update and ignores it; subclasses override this to show the
		/// node.
		/// </summary>
		public virtual int Update(System.Xml.XmlNode xn, List<ModifiedDataHints> lstModifiedDataHint)
		{
			return AsObsXMLEditor.rc_success;
		}

		#endregion

		#region ISubject Members

		public virtual int SyncWithObserver()
		{
			return AsObsXMLEditor.rc_success;
		}

		/// <summary>
		/// A null observer is only logged, so any earlier observer and cookie stay in place.
		/// </summary>
		public virtual void SetObserver(IObserver oObs)
		{
			if (oObs == null)
			{
				LogUtils.Log.Write(Log.ll_low, "Passed Observer is null");
				return;
			}
			this.m_oObserver = oObs;
			// Attach fills m_nCookie by reference; until this runs the cookie keeps its initial
			// value of -1.
			this.m_oObserver.Attach(this, ref m_nCookie);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlWithObserverTabChild));
			
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UserControlWithObserverTabChild";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
