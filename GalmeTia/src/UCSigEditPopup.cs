using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// A balloon in which the user types or edits a signature, pointing at the control it belongs
	/// to, with a shadow beneath. Highlight shows what the typed signature selects; OK and Cancel
	/// hand the text to their listeners and close the balloon.
	/// </summary>
	public class UCSigEditPopup : Form
	{
		public delegate void DelegeteHighlight(string strSig);
		public delegate void DelegateOnOk(string strSig);
		public delegate void DelegateOnCancel(string strSig);

		public event DelegeteHighlight HighlightClick;
		public event DelegateOnOk OkClick;
		public event DelegateOnCancel CancelClick;

		/// <summary>
		/// The tail at the top of the balloon: its tip is this far from the balloon's left edge,
		/// and it is this high.
		/// </summary>
		private const int TAIL_TIP_X = 24;
		private const int TAIL_HEIGHT = 12;
		private const int SHADOW_OFFSET = 4;

		private System.ComponentModel.Container components = null;
		private Label m_lblSignature;
		private TextBox m_tbSignature;
		private Button m_btnHighlight;
		private Button m_btnOk;
		private Button m_btnCancel;
		private Form m_frmShadow;

		public UCSigEditPopup(string strSig)
		{
			InitializeComponent();
			DisplaySig = strSig;

			m_frmShadow = new Form();
			m_frmShadow.FormBorderStyle = FormBorderStyle.None;
			m_frmShadow.ShowInTaskbar = false;
			m_frmShadow.StartPosition = FormStartPosition.Manual;
			m_frmShadow.BackColor = Color.Black;
			m_frmShadow.Opacity = 0.3;
			m_frmShadow.Enabled = false;

			Region = new Region(GetBalloonPath());
		}

		/// <summary>
		/// The signature shown for editing.
		/// </summary>
		public string DisplaySig
		{
			get { return m_tbSignature.Text; }
			set { m_tbSignature.Text = value; }
		}

		/// <summary>
		/// Puts the balloon's tail tip at ptTip, given in the client coordinates of oParent (of
		/// the screen without a parent), and keeps the balloon above that form.
		/// </summary>
		public void setBalloonPosition(Form oParent, Point ptTip)
		{
			Point ptScreen = oParent == null ? ptTip : oParent.PointToScreen(ptTip);
			Owner = oParent;
			m_frmShadow.Owner = oParent;
			Location = new Point(ptScreen.X - TAIL_TIP_X, ptScreen.Y);
		}

		/// <summary>
		/// Shows the shadow beneath the balloon and gives the balloon the focus, with the
		/// signature selected.
		/// </summary>
		public void Appear()
		{
			m_frmShadow.Bounds = new Rectangle(Left + SHADOW_OFFSET, Top + SHADOW_OFFSET, Width, Height);
			m_frmShadow.Region = new Region(GetBalloonPath());
			m_frmShadow.Show();
			BringToFront();
			Activate();
			m_tbSignature.Focus();
			m_tbSignature.SelectAll();
		}

		public void HideShadow()
		{
			m_frmShadow.Hide();
		}

		private GraphicsPath GetBalloonPath()
		{
			GraphicsPath oPath = new GraphicsPath();
			oPath.AddPolygon(new Point[] {
				new Point(0, TAIL_HEIGHT),
				new Point(TAIL_TIP_X - TAIL_HEIGHT, TAIL_HEIGHT),
				new Point(TAIL_TIP_X, 0),
				new Point(TAIL_TIP_X + TAIL_HEIGHT, TAIL_HEIGHT),
				new Point(Width, TAIL_HEIGHT),
				new Point(Width, Height),
				new Point(0, Height) });
			return oPath;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (GraphicsPath oPath = GetBalloonPath())
			{
				e.Graphics.DrawPath(SystemPens.ControlDarkDark, oPath);
			}
		}

		private void m_btnHighlight_Click(object sender, EventArgs e)
		{
			if (HighlightClick != null)
				HighlightClick(DisplaySig);
		}

		private void m_btnOk_Click(object sender, EventArgs e)
		{
			if (OkClick != null)
				OkClick(DisplaySig);
			HideShadow();
			Hide();
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			if (CancelClick != null)
				CancelClick(DisplaySig);
			HideShadow();
			Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_frmShadow.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSigEditPopup));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_tbSignature = new System.Windows.Forms.TextBox();
			this.m_btnHighlight = new System.Windows.Forms.Button();
			this.m_btnOk = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_tbSignature
			// 
			resources.ApplyResources(this.m_tbSignature, "m_tbSignature");
			this.m_tbSignature.Multiline = true;
			this.m_tbSignature.Name = "m_tbSignature";
			// 
			// m_btnHighlight
			// 
			resources.ApplyResources(this.m_btnHighlight, "m_btnHighlight");
			this.m_btnHighlight.Name = "m_btnHighlight";
			this.m_btnHighlight.Click += new System.EventHandler(this.m_btnHighlight_Click);
			// 
			// m_btnOk
			// 
			resources.ApplyResources(this.m_btnOk, "m_btnOk");
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
			// 
			// m_btnCancel
			// 
			resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// UCSigEditPopup
			// 
			this.AcceptButton = this.m_btnOk;
			this.CancelButton = this.m_btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblSignature);
			this.Controls.Add(this.m_tbSignature);
			this.Controls.Add(this.m_btnHighlight);
			this.Controls.Add(this.m_btnOk);
			this.Controls.Add(this.m_btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "UCSigEditPopup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
