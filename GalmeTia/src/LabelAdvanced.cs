using System;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Heading that opens the advanced part of a pane: the localized word "Advanced" followed by a
	/// line to the right edge.
	/// </summary>
	public class LabelAdvanced : BidiControl
	{
		private System.Windows.Forms.Label m_lblAdvanced;
		private System.Windows.Forms.GroupBox m_gbLine;

		public LabelAdvanced()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			m_lblAdvanced.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Advanced");
			LayoutLine();
			base.OnLoad(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (m_gbLine != null)
				LayoutLine();
		}

		/// <summary>
		/// The line starts after the text and runs to the right edge.
		/// </summary>
		private void LayoutLine()
		{
			int nLeft = m_lblAdvanced.Right + 3;
			m_gbLine.SetBounds(nLeft, m_gbLine.Top, Math.Max(0, ClientSize.Width - nLeft), m_gbLine.Height);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelAdvanced));
			this.m_lblAdvanced = new System.Windows.Forms.Label();
			this.m_gbLine = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// m_lblAdvanced
			// 
			resources.ApplyResources(this.m_lblAdvanced, "m_lblAdvanced");
			this.m_lblAdvanced.Name = "m_lblAdvanced";
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			this.m_gbLine.Name = "m_gbLine";
			this.m_gbLine.TabStop = false;
			// 
			// LabelAdvanced
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_gbLine);
			this.Controls.Add(this.m_lblAdvanced);
			this.Name = "LabelAdvanced";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
