using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;

using Win32;

namespace GalmeTia
{
	/// <summary>
	/// Hacking to receive debug message from another .Net application.
	/// The Visible property must be set to TRUE so that SendMessage works
	/// </summary>
	public class CDbgMsgListenerForm : BidiForm
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label m_lblInitConn;
		private ReceivedMsgCallback m_oCallBack;
		private SuspendLayoutMsgCallback m_oSuspendLayoutCallback;

        public delegate object CallMethod(MethodInfo mi, Object[] args);
        public delegate void SetProperty(PropertyInfo pi, Object oVal);
		public delegate void ReceivedMsgCallback(CDbgMsgListenerForm oSender, CDbgMsgEventArg oArg);
		public delegate void SuspendLayoutMsgCallback(CDbgMsgListenerForm oSender, bool suspendLayout);

		public static int WM_COPYDATA = 74;
		public static int WM_SHOWWINDOW = 24;

		public CDbgMsgListenerForm(ReceivedMsgCallback oCallBack, 
            SuspendLayoutMsgCallback oSuspendLayoutCallback)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            //
            // Hide the form after OnShow event
            //
			this.Visible = true;
			//
			// Store the delegate to receive message
			//
			m_oCallBack = oCallBack;
			//
			//Store the delegate to suspend or resume layout
			//
			m_oSuspendLayoutCallback = oSuspendLayoutCallback;
            // A failure to change the message filter is ignored, so the form is still created.
            try
            {
                //
                // Enable WM_COPYDATA
                //
                Win32.User32.ChangeWindowMessageFilter(WM_COPYDATA, (uint)Win32.User32.MSGFLT.ADD);
				// An id of 0 means there is no suspend-layout message to allow through.
				if (Win32.User32.WM_ACCESSSTUDIO_SUSPENDLAYOUT != 0)
				{
					Win32.User32.ChangeWindowMessageFilter(Win32.User32.WM_ACCESSSTUDIO_SUSPENDLAYOUT, (uint)Win32.User32.MSGFLT.ADD);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblInitConn = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblInitConn
			// 
			this.m_lblInitConn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblInitConn.Location = new System.Drawing.Point(0, 0);
			this.m_lblInitConn.Name = "m_lblInitConn";
			this.m_lblInitConn.Size = new System.Drawing.Size(320, 32);
			this.m_lblInitConn.TabIndex = 0;
			this.m_lblInitConn.Text = "Initializing connection with AccessAgent for real-time logs...";
			this.m_lblInitConn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CDbgMsgListenerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 32);
			this.Controls.Add(this.m_lblInitConn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "CDbgMsgListenerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StateEngineDbgMsgListener";
			this.Shown += new System.EventHandler(this.OnShown);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void WndProc(ref Message msg)
		{
			// Only WM_COPYDATA and the suspend-layout message are handled here; a suspend-layout
			// id of 0 is never matched. Handled messages do not reach base.WndProc.
			if(msg.Msg != WM_COPYDATA
				&& (Win32.User32.WM_ACCESSSTUDIO_SUSPENDLAYOUT == 0 || msg.Msg != Win32.User32.WM_ACCESSSTUDIO_SUSPENDLAYOUT))
			{
				base.WndProc (ref msg);
				return;
			}
			if (msg.Msg == WM_COPYDATA)
			{
				HandleCopyData(ref msg);
			}
			else if (msg.Msg != 0 && msg.Msg == Win32.User32.WM_ACCESSSTUDIO_SUSPENDLAYOUT)
			{
				HandleSuspendLayout(ref msg);
			}
		}

		private void HandleSuspendLayout(ref Message msg)
		{
			//
			//Figure out if it is a suspendLayout request or resumeLayout request
			//
			try
			{
				// Any nonzero WParam is a suspend request; zero is a resume request.
				bool suspendLayout = (msg.WParam.ToInt32() == 0)? false : true;
				if (m_oSuspendLayoutCallback != null)
				{
                    m_oSuspendLayoutCallback(this, suspendLayout);
				}
			}
			catch (Exception)
			{
			}
		}

		private void HandleCopyData(ref Message msg)
		{
			// Exceptions from decoding or from the callback are swallowed so that none escapes
			// WndProc.
			try
			{
				//
				// Retrieve data from the message
				//
				Object oLParam = msg.GetLParam(typeof(COPYDATASTRUCT));
				if(oLParam == null)
					return;
				COPYDATASTRUCT cd = (COPYDATASTRUCT) oLParam;
				// The sender's buffer is only valid while this message is handled, so the bytes
				// are copied out here.
				byte[]		   oBytes = new byte[cd.cbData];
				System.Runtime.InteropServices.Marshal.Copy(cd.lpData, oBytes, 0, cd.cbData);
				//
				// Scripts are transmitted in Unicode. Convert it to UTF8.
				//
				byte[] oUTF8Bytes = 
					Encoding.Convert(Encoding.Unicode, Encoding.UTF8, oBytes);
				//
				// Convert data into a String.
				//
				int iCharCount = 
					Encoding.UTF8.GetCharCount(oUTF8Bytes, 0, oUTF8Bytes.Length);
				// An empty payload raises no callback.
				if(iCharCount == 0)
					return;
				Char[] oChars = new Char[iCharCount];
				Encoding.UTF8.GetChars(oUTF8Bytes, 0, oUTF8Bytes.Length, oChars, 0);
				string strData = new string(oChars);
				//
				// Convert the string into CDbgMsgEventArg and send it
				//
				if(m_oCallBack != null)
				{
					// dwData is passed through unchanged alongside the text.
					m_oCallBack(this, new CDbgMsgEventArg(strData, (uint)cd.dwData));
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnShown(object sender, System.EventArgs e)
		{
			// The constructor makes the form visible so it can receive messages. Hiding it on
			// first show keeps it off screen. The hide is posted: Mono raises Shown inside the
			// constructor, before Application.Run shows the form.
			BeginInvoke(new MethodInvoker(Hide));
		}
	}
}
