using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// List whose order matters: the chosen entry can be moved up or down, or removed.
	/// </summary>
	public class UCOrderedListBox : UserControl
	{
		protected System.Windows.Forms.Button buttonUp;
		protected System.Windows.Forms.Button buttonDown;
		protected System.Windows.Forms.Button buttonRemove;
		protected System.Windows.Forms.ListBox listBoxTarget;

		/// <summary>
		/// Raised after the chosen entry was removed with the remove button.
		/// </summary>
		public event EventHandler RemoveClicked;

		public UCOrderedListBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The entries, in order.
		/// </summary>
		[Browsable(false)]
		public ListBox.ObjectCollection Items
		{
			get { return listBoxTarget.Items; }
		}

		/// <summary>
		/// Property of the entries shown in the list.
		/// </summary>
		public string DisplayMember
		{
			get { return listBoxTarget.DisplayMember; }
			set { listBoxTarget.DisplayMember = value; }
		}

		public int SelectedIndex
		{
			get { return listBoxTarget.SelectedIndex; }
			set { listBoxTarget.SelectedIndex = value; }
		}

		/// <summary>
		/// Removes every entry.
		/// </summary>
		public void Clear()
		{
			listBoxTarget.Items.Clear();
		}

		/// <summary>
		/// Leaves no entry chosen.
		/// </summary>
		public void ClearSelection()
		{
			listBoxTarget.ClearSelected();
		}

		/// <summary>
		/// Moves the chosen entry by nStep places, keeping it chosen.
		/// </summary>
		private void MoveSelected(int nStep)
		{
			int nIndex = listBoxTarget.SelectedIndex;
			int nNew = nIndex + nStep;
			if (nIndex < 0 || nNew < 0 || nNew >= listBoxTarget.Items.Count)
				return;
			object oItem = listBoxTarget.Items[nIndex];
			listBoxTarget.Items.RemoveAt(nIndex);
			listBoxTarget.Items.Insert(nNew, oItem);
			listBoxTarget.SelectedIndex = nNew;
		}

		private void buttonUp_Click(object sender, EventArgs e)
		{
			MoveSelected(-1);
		}

		private void buttonDown_Click(object sender, EventArgs e)
		{
			MoveSelected(1);
		}

		/// <summary>
		/// Removes the chosen entry; the entry that takes its place (or the last one) is chosen.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			int nIndex = listBoxTarget.SelectedIndex;
			if (nIndex < 0)
				return;
			listBoxTarget.Items.RemoveAt(nIndex);
			if (listBoxTarget.Items.Count > 0)
				listBoxTarget.SelectedIndex = Math.Min(nIndex, listBoxTarget.Items.Count - 1);
			if (RemoveClicked != null)
				RemoveClicked(this, e);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOrderedListBox));
			this.listBoxTarget = new System.Windows.Forms.ListBox();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxTarget
			// 
			resources.ApplyResources(this.listBoxTarget, "listBoxTarget");
			this.listBoxTarget.Name = "listBoxTarget";
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// UCOrderedListBox
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.listBoxTarget);
			this.Name = "UCOrderedListBox";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
