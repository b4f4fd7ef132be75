using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// One step row of the task pane: an open/close button for the step's description and the
	/// step's title as a link that carries the step out.
	/// </summary>
	public class TaskItemDisplay : UserControl
	{
		public delegate void ButtonClickedDelegate(int nItem);
		public delegate void LinkClickedDelegate(int nItem);

		/// <summary>
		/// Raised with the step's task number when the open/close button is clicked.
		/// </summary>
		public event ButtonClickedDelegate ButtonClicked;
		/// <summary>
		/// Raised with the step's task number when the title link is clicked.
		/// </summary>
		public event LinkClickedDelegate LinkClicked;

		protected System.Windows.Forms.Button m_btnOpenClose;
		protected System.Windows.Forms.LinkLabel m_llTitle;
		private int m_nTaskNum;
		private bool m_bOpen;

		public TaskItemDisplay()
		{
			InitializeComponent();
			SetButtonStateToOpen(false);
		}

		/// <summary>
		/// Shows the title of the step; a step that is not clickable shows it without the link.
		/// </summary>
		public void SetItem(TaskItem ti)
		{
			m_nTaskNum = ti.m_nTaskNum;
			m_llTitle.Text = ti.m_sTitle;
			m_llTitle.Enabled = ti.m_bIsClickable;
		}

		/// <summary>
		/// True shows the button as open (the description is shown), false as closed.
		/// </summary>
		public void SetButtonStateToOpen(bool bOpen)
		{
			m_bOpen = bOpen;
			m_btnOpenClose.Text = bOpen ? "-" : "+";
		}

		private void m_btnOpenClose_Click(object sender, EventArgs e)
		{
			SetButtonStateToOpen(!m_bOpen);
			if (ButtonClicked != null)
				ButtonClicked(m_nTaskNum);
		}

		private void m_llTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (LinkClicked != null)
				LinkClicked(m_nTaskNum);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItemDisplay));
			this.m_btnOpenClose = new System.Windows.Forms.Button();
			this.m_llTitle = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// m_btnOpenClose
			// 
			resources.ApplyResources(this.m_btnOpenClose, "m_btnOpenClose");
			this.m_btnOpenClose.Name = "m_btnOpenClose";
			this.m_btnOpenClose.TabStop = false;
			this.m_btnOpenClose.Click += new System.EventHandler(this.m_btnOpenClose_Click);
			// 
			// m_llTitle
			// 
			resources.ApplyResources(this.m_llTitle, "m_llTitle");
			this.m_llTitle.Name = "m_llTitle";
			this.m_llTitle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llTitle_LinkClicked);
			// 
			// TaskItemDisplay
			// 
			this.Controls.Add(this.m_llTitle);
			this.Controls.Add(this.m_btnOpenClose);
			this.Name = "TaskItemDisplay";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
