using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// One title row of the task pane without a link: an open/close button and the title. The
	/// button reports the row's task number, so the pane can show or hide the matching
	/// description.
	/// </summary>
	public class TaskItemNoLinkDisplay : UserControl
	{
		public delegate void ButtonClicked(int nItem);

		/// <summary>
		/// Raised with the task number of the row when its button is clicked.
		/// </summary>
		public event ButtonClicked m_buttonClicked;

		protected System.Windows.Forms.Button m_btnOpenClose;
		protected System.Windows.Forms.Label m_lblTitle;
		private int m_nTaskNum;
		private bool m_bOpen;

		public TaskItemNoLinkDisplay()
		{
			InitializeComponent();
			SetButtonStateToOpen(false);
		}

		/// <summary>
		/// Shows the title of the item and remembers its task number for the button.
		/// </summary>
		public void SetItem(TaskItem ti)
		{
			m_nTaskNum = ti.m_nTaskNum;
			m_lblTitle.Text = ti.m_sTitle;
		}

		/// <summary>
		/// True shows the button as open (the rows under it are shown), false as closed.
		/// </summary>
		public void SetButtonStateToOpen(bool bOpen)
		{
			m_bOpen = bOpen;
			m_btnOpenClose.Text = bOpen ? "-" : "+";
		}

		private void m_btnOpenClose_Click(object sender, EventArgs e)
		{
			SetButtonStateToOpen(!m_bOpen);
			if (m_buttonClicked != null)
				m_buttonClicked(m_nTaskNum);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItemNoLinkDisplay));
			this.m_btnOpenClose = new System.Windows.Forms.Button();
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_btnOpenClose
			// 
			resources.ApplyResources(this.m_btnOpenClose, "m_btnOpenClose");
			this.m_btnOpenClose.Name = "m_btnOpenClose";
			this.m_btnOpenClose.TabStop = false;
			this.m_btnOpenClose.Click += new System.EventHandler(this.m_btnOpenClose_Click);
			// 
			// m_lblTitle
			// 
			resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
			this.m_lblTitle.Name = "m_lblTitle";
			// 
			// TaskItemNoLinkDisplay
			// 
			this.Controls.Add(this.m_lblTitle);
			this.Controls.Add(this.m_btnOpenClose);
			this.Name = "TaskItemNoLinkDisplay";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
