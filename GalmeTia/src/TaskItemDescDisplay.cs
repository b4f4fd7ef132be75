using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// The description under a row of the task pane. Its height follows the wrapped text, so the
	/// pane can stack the rows one below the other.
	/// </summary>
	public class TaskItemDescDisplay : UserControl
	{
		protected System.Windows.Forms.Label m_lblDesc;
		private int m_nTaskNum;

		public TaskItemDescDisplay()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Task number of the row this description belongs to.
		/// </summary>
		public int TaskNum
		{
			get { return m_nTaskNum; }
		}

		/// <summary>
		/// Shows the description and fits the height to it.
		/// </summary>
		public void SetDesc(string sDesc, int nTaskNum)
		{
			m_nTaskNum = nTaskNum;
			m_lblDesc.Text = sDesc;
			FitHeightToText();
		}

		/// <summary>
		/// Sets the height so the text, wrapped at the label's width, is shown whole.
		/// </summary>
		private void FitHeightToText()
		{
			int nTextWidth = Math.Max(m_lblDesc.Width, 1);
			Size sz = TextRenderer.MeasureText(m_lblDesc.Text, m_lblDesc.Font,
				new Size(nTextWidth, int.MaxValue), TextFormatFlags.WordBreak);
			m_lblDesc.Height = sz.Height;
			int nHeight = m_lblDesc.Top + sz.Height + m_lblDesc.Margin.Bottom;
			if (this.Height != nHeight)
				this.Height = nHeight;
		}

		private void TaskItemDescDisplay_SizeChanged(object sender, EventArgs e)
		{
			FitHeightToText();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItemDescDisplay));
			this.m_lblDesc = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblDesc
			// 
			resources.ApplyResources(this.m_lblDesc, "m_lblDesc");
			this.m_lblDesc.Name = "m_lblDesc";
			// 
			// TaskItemDescDisplay
			// 
			this.Controls.Add(this.m_lblDesc);
			this.Name = "TaskItemDescDisplay";
			resources.ApplyResources(this, "$this");
			this.SizeChanged += new System.EventHandler(this.TaskItemDescDisplay_SizeChanged);
			this.ResumeLayout(false);
		}
	}
}
