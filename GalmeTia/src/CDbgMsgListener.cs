using System;
using System.Threading;
using System.Windows.Forms;

namespace GalmeTia
{
    public delegate void OnReceiveMsg(CDbgMsgListener oSender, CDbgMsgEventArg msg);
    public delegate void OnReceiveSuspendLayoutMsg(CDbgMsgListener oSender, bool suspendLayout);

	/// <summary>
	/// Runs a hidden message form on its own thread and passes received debug messages to the live
	/// log viewer.
	/// </summary>
	public class CDbgMsgListener
	{
        /// <summary>
        /// Either delegate may be null; messages of that kind are then dropped.
        /// </summary>
        public void SetDelegates(OnReceiveMsg dltOnRcvMsg, OnReceiveSuspendLayoutMsg dltOnRcvSuspendLayoutMsg)
        {
            m_dltOnRcvMsg = dltOnRcvMsg;
            m_dltOnRcvSuspendLayoutMsg = dltOnRcvSuspendLayoutMsg;
        }
        private OnReceiveMsg m_dltOnRcvMsg;
        private OnReceiveSuspendLayoutMsg m_dltOnRcvSuspendLayoutMsg;

		// Thread related
		private Thread m_oListener;
		private CDbgMsgListenerForm m_frm;
		
		/// <summary>
		/// The thread is only created here; StartListening starts it, and calling that twice
		/// throws, since a thread can start only once.
		/// </summary>
		public CDbgMsgListener()
		{		
			ThreadStart start = new ThreadStart( this.ListenerThread );
			m_oListener = new Thread( start );
			// Under Mono, Application.Exit does not end the message loop of this thread, which
			// would keep the studio from ending.
			m_oListener.IsBackground = true;
		}

		private void GotDbgMessage( CDbgMsgListenerForm oSender, CDbgMsgEventArg oArg )
        {
            if (m_dltOnRcvMsg != null)
            {
				object[] param =	{
										this,
										oArg
									};
				// Invoke moves the call onto the viewer's UI thread and blocks the listener until
				// the handler returns.
				RealTimeLogViewer.GetInstance().Invoke(m_dltOnRcvMsg, param);
			}
		}

        // Handle the message for the suspend layout too.
        private void GotSuspendLayoutMessage(CDbgMsgListenerForm oSender, bool suspendLayout)
        {
            if (m_dltOnRcvSuspendLayoutMsg != null)
            {
                object[] param1 = {
                  this,
                  suspendLayout
                };
                RealTimeLogViewer.GetInstance().Invoke(m_dltOnRcvSuspendLayoutMsg, param1);
            }
        }

		public bool StartListening()
		{
			// Under Mono every thread reads the one X display: the message loop of a second thread
			// takes the paint events of the main thread's windows, which crashes or hangs the
			// studio. There the form is made on the calling thread, whose message loop serves it.
			if (Type.GetType("Mono.Runtime") != null)
			{
				m_frm = new CDbgMsgListenerForm( new CDbgMsgListenerForm.ReceivedMsgCallback(this.GotDbgMessage),
                                                             new CDbgMsgListenerForm.SuspendLayoutMsgCallback(this.GotSuspendLayoutMessage) );
				return true;
			}
			m_oListener.Start();
			return true;
		}

		public Thread ListenerThreadObj
		{
			get { return m_oListener; }
		}
		
		/// <summary>
		/// Application.Run gives this thread its own message loop, which the form needs in order to
		/// receive messages; it returns only when the form closes.
		/// </summary>
		private void ListenerThread()
		{

			m_frm = new CDbgMsgListenerForm( new CDbgMsgListenerForm.ReceivedMsgCallback(this.GotDbgMessage),
                                                             new CDbgMsgListenerForm.SuspendLayoutMsgCallback(this.GotSuspendLayoutMessage) );

		//Create the form that will receive the message and run it
			Application.Run( m_frm );
		}
	}

	public class CDbgMsgEventArg : EventArgs
	{
		private String m_strMsg;
		private uint m_nProcessId;

		public CDbgMsgEventArg(string strMsg, uint nProcessID)
		{
			m_strMsg = strMsg;
			m_nProcessId = nProcessID;
		}

		public string MessageText
		{
			get { return m_strMsg; }
		}
	
		public uint ProcessId
		{
			get { return m_nProcessId; }
		}
	}
}
