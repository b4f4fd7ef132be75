using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Section of a property pane with a title line that folds it: the +/- picture or the title
	/// collapses the section to its title line and expands it again. The section is as high as
	/// its content; when its height changes, the controls below it in the same parent move by the
	/// same amount, and a parent section is refitted in turn.
	/// </summary>
	public class CollapsibleControl : BasePaneWithXMLEditUI, IHasFlippableImages
	{
		/// <summary>
		/// Shown while the section is collapsed; a click expands it.
		/// </summary>
		protected System.Windows.Forms.PictureBox m_pbCollapsed;
		/// <summary>
		/// Shown while the section is expanded; a click collapses it.
		/// </summary>
		protected System.Windows.Forms.PictureBox m_pbExpanded;
		/// <summary>
		/// The title; a click folds or unfolds the section.
		/// </summary>
		protected System.Windows.Forms.LinkLabel m_llTopTextLine;
		/// <summary>
		/// Line drawn from the title to the right edge.
		/// </summary>
		protected System.Windows.Forms.GroupBox m_gbLine;

		private bool m_bCollapsed = false;
		private string m_sTopTextLine = "";
		private int m_nChildItemCount = 0;

		/// <summary>
		/// Gap kept under the lowest control of the section.
		/// </summary>
		private const int mc_nBottomMargin = 3;

		public CollapsibleControl()
		{
			InitializeComponent();
		}

		#region Properties

		/// <summary>
		/// Number of items the section holds; collections show it after the title.
		/// </summary>
		public int ChildItemCount
		{
			get { return m_nChildItemCount; }
			set
			{
				m_nChildItemCount = value;
				if (m_sTopTextLine.Length > 0)
					UpdateTopTextLine();
			}
		}

		/// <summary>
		/// The title of the section.
		/// </summary>
		public string TopTextLine
		{
			get { return m_sTopTextLine; }
			set { SetTopTextLine(value); }
		}

		/// <summary>
		/// XML a new element edited by this section starts with (for an item, the item element
		/// with its empty children).
		/// </summary>
		[Browsable(false)]
		public virtual string DefaultXml
		{
			get { return ""; }
		}

		/// <summary>
		/// The +/- pictures, mirrored for right-to-left layouts.
		/// </summary>
		[Browsable(false)]
		public IEnumerable<PictureBox> PictureBoxes
		{
			get { return new PictureBox[] { m_pbCollapsed, m_pbExpanded }; }
		}

		#endregion

		#region Title and folding

		/// <summary>
		/// Sets the title; the line starts right after it.
		/// </summary>
		public void SetTopTextLine(string sText)
		{
			m_sTopTextLine = (sText == null) ? "" : sText;
			UpdateTopTextLine();
		}

		/// <summary>
		/// Text shown in the title line.
		/// </summary>
		protected virtual string GetTopTextLineDisplayText()
		{
			return m_sTopTextLine;
		}

		private void UpdateTopTextLine()
		{
			m_llTopTextLine.Text = GetTopTextLineDisplayText();
			if (!m_llTopTextLine.AutoSize)
				m_llTopTextLine.Width = m_llTopTextLine.PreferredWidth;
			int nLeft = m_llTopTextLine.Right + 3;
			m_gbLine.SetBounds(nLeft, m_gbLine.Top, Math.Max(0, ClientSize.Width - nLeft - 3), m_gbLine.Height);
		}

		/// <summary>
		/// Collapses (true) or expands (false) the section; with bUpdateLayout the section is
		/// refitted at once, otherwise at the next ChildChangedState.
		/// </summary>
		public void SetCollapsedFlag(bool bCollapsed, bool bUpdateLayout)
		{
			m_bCollapsed = bCollapsed;
			m_pbCollapsed.Visible = bCollapsed;
			m_pbExpanded.Visible = !bCollapsed;
			if (bUpdateLayout)
				ChildChangedState();
		}

		/// <summary>
		/// Refits the section after its content changed: its height follows the lowest control
		/// (or the title line alone while collapsed), the controls below it move with its bottom,
		/// and an enclosing section is refitted too.
		/// </summary>
		public void ChildChangedState()
		{
			int nNewHeight = m_bCollapsed ? GetTitleBottom() + mc_nBottomMargin
										  : GetContentBottom() + mc_nBottomMargin;
			int nOldHeight = this.Height;
			if (nNewHeight != nOldHeight)
			{
				// The controls below are picked before the height changes: a parent that scrolls
				// moves all its controls when this one grows past its bottom.
				List<Control> lstBelow = GetControlsBelow(this.Top + nOldHeight);
				this.Height = nNewHeight;
				foreach (Control c in lstBelow)
					c.Top += nNewHeight - nOldHeight;
			}

			CollapsibleControl ccParent = this.Parent as CollapsibleControl;
			if (ccParent != null)
				ccParent.ChildChangedState();
		}

		private int GetTitleBottom()
		{
			return Math.Max(m_llTopTextLine.Bottom, Math.Max(m_pbCollapsed.Bottom, m_pbExpanded.Bottom));
		}

		private int GetContentBottom()
		{
			int nBottom = GetTitleBottom();
			foreach (Control c in this.Controls)
			{
				// Before the section is shown every child reads as invisible, so then all count.
				if (this.Visible && !c.Visible)
					continue;
				if (c.Bottom > nBottom)
					nBottom = c.Bottom;
			}
			return nBottom;
		}

		/// <summary>
		/// The undocked controls of the parent that start at or below nOldBottom.
		/// </summary>
		private List<Control> GetControlsBelow(int nOldBottom)
		{
			List<Control> lstBelow = new List<Control>();
			if (this.Parent == null)
				return lstBelow;
			foreach (Control c in this.Parent.Controls)
			{
				if (c == this || c.Dock != DockStyle.None)
					continue;
				if (c.Top >= nOldBottom)
					lstBelow.Add(c);
			}
			return lstBelow;
		}

		private void m_pbCollapsed_Click(object sender, EventArgs e)
		{
			SetCollapsedFlag(false, true);
		}

		private void m_pbExpanded_Click(object sender, EventArgs e)
		{
			SetCollapsedFlag(true, true);
		}

		private void m_llTopTextLine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetCollapsedFlag(!m_bCollapsed, true);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ChildChangedState();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_pbCollapsed != null && m_pbCollapsed.Image != null)
					m_pbCollapsed.Image.Dispose();
				if (m_pbExpanded != null && m_pbExpanded.Image != null)
					m_pbExpanded.Image.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapsibleControl));
			this.m_pbCollapsed = new System.Windows.Forms.PictureBox();
			this.m_pbExpanded = new System.Windows.Forms.PictureBox();
			this.m_llTopTextLine = new System.Windows.Forms.LinkLabel();
			this.m_gbLine = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_pbCollapsed
			// 
			this.m_pbCollapsed.Image = new System.Drawing.Bitmap(9, 9);
			resources.ApplyResources(this.m_pbCollapsed, "m_pbCollapsed");
			this.m_pbCollapsed.Name = "m_pbCollapsed";
			this.m_pbCollapsed.TabStop = false;
			this.m_pbCollapsed.Visible = false;
			this.m_pbCollapsed.Click += new System.EventHandler(this.m_pbCollapsed_Click);
			// 
			// m_pbExpanded
			// 
			this.m_pbExpanded.Image = new System.Drawing.Bitmap(9, 9);
			resources.ApplyResources(this.m_pbExpanded, "m_pbExpanded");
			this.m_pbExpanded.Name = "m_pbExpanded";
			this.m_pbExpanded.TabStop = false;
			this.m_pbExpanded.Click += new System.EventHandler(this.m_pbExpanded_Click);
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			this.m_llTopTextLine.Name = "m_llTopTextLine";
			this.m_llTopTextLine.TabStop = true;
			this.m_llTopTextLine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llTopTextLine_LinkClicked);
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			this.m_gbLine.Name = "m_gbLine";
			this.m_gbLine.TabStop = false;
			// 
			// CollapsibleControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_gbLine);
			this.Controls.Add(this.m_llTopTextLine);
			this.Controls.Add(this.m_pbCollapsed);
			this.Controls.Add(this.m_pbExpanded);
			this.Name = "CollapsibleControl";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
