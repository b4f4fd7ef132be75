/*
 * Builds a small help window with a bold title label and a read-only, borderless description box
 * on the Info colour, and at load places it by the mouse pointer within that screen's working
 * area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Small help window with a title and a description, shown near the mouse pointer. It closes
	/// when it is clicked, when Escape is pressed or when another window is activated.
	/// </summary>
	public class AsToolTip : Form
	{
		private System.Windows.Forms.Label m_lblTitle;
		private System.Windows.Forms.TextBox m_txtDescription;

		public AsToolTip()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Text shown in bold at the top.
		/// </summary>
		public string Title
		{
			get { return m_lblTitle.Text; }
			set { m_lblTitle.Text = value; }
		}

		/// <summary>
		/// The help text.
		/// </summary>
		public string Description
		{
			get { return m_txtDescription.Text; }
			set { m_txtDescription.Text = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			// Opens just below the pointer, kept inside the screen it is on.
			Rectangle rcScreen = Screen.FromPoint(Cursor.Position).WorkingArea;
			int nLeft = Math.Max(rcScreen.Left, Math.Min(Cursor.Position.X, rcScreen.Right - Width));
			// Example: with a working area 1080 pixels high, a window 200 pixels tall and the
			// pointer at Y 1000, the top is Min(1016, 880) = 880, so the window is pulled up to
			// stay on screen.
			int nTop = Math.Max(rcScreen.Top, Math.Min(Cursor.Position.Y + 16, rcScreen.Bottom - Height));
			Location = new Point(nLeft, nTop);
			base.OnLoad(e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			Close();
		}

		private void CloseOnClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// KeyPreview is set on the form, so Escape reaches this handler even while a child control
		/// has focus.
		/// </summary>
		private void CloseOnEscape(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsToolTip));
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.m_txtDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_lblTitle
			// 
			resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
			this.m_lblTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Click += new System.EventHandler(this.CloseOnClick);
			// 
			// m_txtDescription
			// 
			this.m_txtDescription.BackColor = System.Drawing.SystemColors.Info;
			this.m_txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.Multiline = true;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.ReadOnly = true;
			this.m_txtDescription.TabStop = false;
			this.m_txtDescription.Click += new System.EventHandler(this.CloseOnClick);
			// 
			// AsToolTip
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.m_txtDescription);
			this.Controls.Add(this.m_lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AsToolTip";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CloseOnEscape);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
