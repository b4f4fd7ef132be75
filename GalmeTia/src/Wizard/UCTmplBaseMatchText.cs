using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Base of the panes where texts shown on a host screen are listed: a text is typed, added to
	/// the list, and can be removed again. The derived panes decide which list of the current
	/// screen the texts belong to.
	/// </summary>
	public class UCTmplBaseMatchText : BasePaneSupport
	{
		protected System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Label label3;
		protected System.Windows.Forms.TextBox textBox1;
		protected System.Windows.Forms.Button button1;
		protected System.Windows.Forms.Button button2;
		protected System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.IContainer components = null;

		public UCTmplBaseMatchText()
		{
			InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplBaseMatchText));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.listBox1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.Name = "listBox1";
			// 
			// UCTmplBaseMatchText
			// 
			this.Controls.Add(this.panel1);
			this.Name = "UCTmplBaseMatchText";
			resources.ApplyResources(this, "$this");
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Pane Support
		/// <summary>
		/// Empties the list and the text box; the next Reflect adds a new screen.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			m_bUseExistingScreen = false;
			listBox1.Items.Clear();
			textBox1.Clear();
			button1.Enabled = false;
			ReportUserInput(null);
		}

		/// <summary>
		/// Minimum input is one text in the list.
		/// </summary>
		public override void ReportUserInput(EventArgs e)
		{
			if (listBox1.Items.Count > 0)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}

		public override bool SetFocusOnPane()
		{
			return textBox1.Focus();
		}
		#endregion Pane Support

		#region Helpers
		/// <summary>
		/// Replaces the contents of alTarget with the texts of the list, in order.
		/// </summary>
		protected void AddList(ArrayList alTarget)
		{
			alTarget.Clear();
			foreach (string sText in listBox1.Items)
			{
				alTarget.Add(sText);
			}
		}

		/// <summary>
		/// Shows the texts of alSource in the list, replacing what it held.
		/// </summary>
		protected void PopulateList(ArrayList alSource)
		{
			listBox1.Items.Clear();
			foreach (string sText in alSource)
			{
				listBox1.Items.Add(sText);
			}
		}
		#endregion Helpers

		#region Event handlers
		/// <summary>
		/// Adds the typed text to the list once; a text already listed is not added again.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			string sText = textBox1.Text.Trim();
			if (sText.Length == 0)
			{
				return;
			}
			if (!listBox1.Items.Contains(sText))
			{
				listBox1.Items.Add(sText);
			}
			textBox1.Clear();
			textBox1.Focus();
			ReportUserInput(e);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			int nIndex = listBox1.SelectedIndex;
			if (nIndex < 0)
			{
				return;
			}
			listBox1.Items.RemoveAt(nIndex);
			if (listBox1.Items.Count > 0)
			{
				listBox1.SelectedIndex = Math.Min(nIndex, listBox1.Items.Count - 1);
			}
			ReportUserInput(e);
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			button1.Enabled = textBox1.Enabled && textBox1.Text.Trim().Length > 0;
		}

		/// <summary>
		/// Return in the text box adds the text, as the Add button does.
		/// </summary>
		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && button1.Enabled)
			{
				button1_Click(sender, e);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}
		#endregion Event handlers
	}
}
