using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.TemplateSupport;
using GalmeTia.TemplateSupport.WndWeb;

namespace GalmeTia
{
	/// <summary>
	/// List with a check box per entry and buttons to add an entry or edit the chosen one. The
	/// edit button reports the index of the chosen entry in MultScreenEventArgs.
	/// </summary>
	public class UCCheckedListBox : UserControl
	{
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button addBtn;
		private System.Windows.Forms.Button editBtn;

		/// <summary>
		/// Whether editing is allowed at all; the edit button is usable only with an entry chosen.
		/// </summary>
		private bool m_bEditAllowed = true;

		public event EventHandler OnListboxIndexChanged;
		public event EventHandler AddBtnClicked;
		public event EventHandler EditBtnClicked;

		public UCCheckedListBox()
		{
			InitializeComponent();
			UpdateEditBtn();
		}

		[Browsable(false)]
		public CheckedListBox.ObjectCollection Items
		{
			get { return checkedListBox1.Items; }
		}

		public string DisplayMember
		{
			get { return checkedListBox1.DisplayMember; }
			set { checkedListBox1.DisplayMember = value; }
		}

		public int SelectedIndex
		{
			get { return checkedListBox1.SelectedIndex; }
			set { checkedListBox1.SelectedIndex = value; }
		}

		/// <summary>
		/// Removes every entry.
		/// </summary>
		public void Clear()
		{
			checkedListBox1.Items.Clear();
			UpdateEditBtn();
		}

		/// <summary>
		/// True when at least one entry is checked.
		/// </summary>
		public bool IsOneItemChecked()
		{
			return checkedListBox1.CheckedIndices.Count > 0;
		}

		public bool IsItemChecked(int nIndex)
		{
			return checkedListBox1.GetItemChecked(nIndex);
		}

		/// <summary>
		/// Enables or disables both the add and the edit button; the second argument is not read.
		/// </summary>
		public void SetEditBtnState(bool bEnabled, bool bUnused)
		{
			addBtn.Enabled = bEnabled;
			m_bEditAllowed = bEnabled;
			UpdateEditBtn();
		}

		private void UpdateEditBtn()
		{
			editBtn.Enabled = m_bEditAllowed && checkedListBox1.SelectedIndex >= 0;
		}

		private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEditBtn();
			if (OnListboxIndexChanged != null)
				OnListboxIndexChanged(this, e);
		}

		/// <summary>
		/// A check changes only after this event, so the change is reported once it has been made.
		/// </summary>
		private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (OnListboxIndexChanged != null && this.IsHandleCreated)
				this.BeginInvoke(new EventHandler(OnListboxIndexChanged), this, EventArgs.Empty);
		}

		private void addBtn_Click(object sender, EventArgs e)
		{
			if (AddBtnClicked != null)
				AddBtnClicked(this, new MultScreenEventArgs(ActionType.add));
		}

		private void editBtn_Click(object sender, EventArgs e)
		{
			if (EditBtnClicked != null)
				EditBtnClicked(this, new MultScreenEventArgs(checkedListBox1.SelectedIndex, ActionType.edit));
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCheckedListBox));
			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			this.addBtn = new System.Windows.Forms.Button();
			this.editBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.checkedListBox1.CheckOnClick = true;
			resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
			this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
			// 
			// addBtn
			// 
			resources.ApplyResources(this.addBtn, "addBtn");
			this.addBtn.Name = "addBtn";
			this.addBtn.UseVisualStyleBackColor = true;
			this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			// 
			// editBtn
			// 
			resources.ApplyResources(this.editBtn, "editBtn");
			this.editBtn.Name = "editBtn";
			this.editBtn.UseVisualStyleBackColor = true;
			this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
			// 
			// UCCheckedListBox
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.editBtn);
			this.Controls.Add(this.addBtn);
			this.Controls.Add(this.checkedListBox1);
			this.Name = "UCCheckedListBox";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
