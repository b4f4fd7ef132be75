using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
	/// <summary>
	/// Small pane pairing a label with a text box where the pause of a wait action is typed, in
	/// seconds.
	/// </summary>
	public class UCTmplDelayBoxPane : System.Windows.Forms.UserControl
	{
		public event EventHandler TxtBxClicked;
		private System.Windows.Forms.Label delayLbl;
		private System.Windows.Forms.Label secondsLbl;
		/// <summary>
		/// Public so the hosting pane can read and check the delay directly.
		/// </summary>
		public System.Windows.Forms.TextBox delayTextBox;
		private System.ComponentModel.IContainer components;

		public UCTmplDelayBoxPane()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Forwards the inner text box's Click; the sender seen by subscribers is the text box.
		/// </summary>
		private void OnClicked(object sender, EventArgs e)
		{
			if (TxtBxClicked != null)
			{
				TxtBxClicked(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplDelayBoxPane));
			this.delayLbl = new System.Windows.Forms.Label();
			this.delayTextBox = new System.Windows.Forms.TextBox();
			this.secondsLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// delayLbl
			// 
			this.delayLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.delayLbl, "delayLbl");
			this.delayLbl.Name = "delayLbl";
			// 
			// delayTextBox
			// 
			this.delayTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.delayTextBox, "delayTextBox");
			this.delayTextBox.Name = "delayTextBox";
			this.delayTextBox.Click += new System.EventHandler(this.OnClicked);
			// 
			// secondsLbl
			// 
			this.secondsLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.secondsLbl, "secondsLbl");
			this.secondsLbl.Name = "secondsLbl";
			// 
			// UCTmplDelayBoxPane
			// 
			this.Controls.Add(this.delayLbl);
			this.Controls.Add(this.delayTextBox);
			this.Controls.Add(this.secondsLbl);
			this.Name = "UCTmplDelayBoxPane";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
