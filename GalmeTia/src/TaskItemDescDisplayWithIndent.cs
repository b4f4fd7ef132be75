using System;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Description of a step row, set in under the step's link.
	/// </summary>
	public class TaskItemDescDisplayWithIndent : TaskItemDescDisplay
	{
		public TaskItemDescDisplayWithIndent()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskItemDescDisplayWithIndent));
			this.SuspendLayout();
			// 
			// m_lblDesc
			// 
			resources.ApplyResources(this.m_lblDesc, "m_lblDesc");
			// 
			// TaskItemDescDisplayWithIndent
			// 
			this.Name = "TaskItemDescDisplayWithIndent";
			this.ResumeLayout(false);
		}
	}
}
