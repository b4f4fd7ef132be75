/*
 * A user control for building an ordered list of terminal login items: the user picks an entry in
 * the source list and appends a copy to the ordered target list. Picking the WaitForPrompt entry
 * with an empty value shows a text box, and the typed text becomes that item's prompt. The add
 * button stays disabled until that text is non-empty. Adding or removing raises CountChanged, and
 * the constructor ends by calling Clear to reset both lists and the prompt box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeTia.TemplateSupport.Terminal;
using System.Resources;

namespace GalmeTia.Wizard
{
	public class UCTmplTrmInjItemSelector : GalmeTia.BidiControl
	{
		protected System.Windows.Forms.Button button1;

		// Not private so that secondary item selector sublcass may add items
		protected System.Windows.Forms.ListBox listBoxSrc;
		private GalmeTia.TemplateSupport.Terminal.UCTmplTrmOrderedListBox
			ucTmplOrderedListBox1;
		private System.Windows.Forms.TextBox textBoxPrompt;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is the target list's own collection, so changes made through it bypass
		/// OnCountChanged.
		/// </summary>
		public System.Windows.Forms.ListBox.ObjectCollection Items 
		{ 
			get 
			{ 
				return ucTmplOrderedListBox1.Items;
			}
		}

		public UCTmplTrmInjItemSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Clearing first leaves only the entries added below; a subclass appends more after
			// this constructor returns.
			listBoxSrc.Items.Clear();
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.AditID, "aditi_ciuser"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.AditID, "aditi_cspwd"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.AditID, "aditi_cisecondkey"));
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.CtrlChar, "Enter"));			
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.WaitForPrompt, ASResourceProvider.GetInstance().GetString("AS_RES_Login")));			
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.WaitForPrompt,ASResourceProvider.GetInstance().GetString("AS_RES_Password")));			
			// This empty-valued WaitForPrompt entry is the custom-prompt entry; GetItemToAdd swaps
			// it for one carrying the typed prompt text.
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.WaitForPrompt, ""));
			// Clear selects index 0, which raises SelectedIndexChanged and sets the prompt box and
			// add button for that first entry.
			Clear();
			button1.Text = ">>";
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmInjItemSelector));
			this.listBoxSrc = new System.Windows.Forms.ListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.textBoxPrompt = new System.Windows.Forms.TextBox();
			this.ucTmplOrderedListBox1 = new GalmeTia.TemplateSupport.Terminal.UCTmplTrmOrderedListBox();
			this.SuspendLayout();
			// 
			// listBoxSrc
			// 
			this.listBoxSrc.BackColor = System.Drawing.SystemColors.Control;
			this.listBoxSrc.DisplayMember = "SimpleDisplayString";
			resources.ApplyResources(this.listBoxSrc, "listBoxSrc");
			this.listBoxSrc.Name = "listBoxSrc";
			this.listBoxSrc.SelectedIndexChanged += new System.EventHandler(this.listBoxSrc_SelectedIndexChanged);
			this.listBoxSrc.Enter += new System.EventHandler(this.listBoxSrc_Enter);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBoxPrompt
			// 
			this.textBoxPrompt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxPrompt, "textBoxPrompt");
			this.textBoxPrompt.Name = "textBoxPrompt";
			this.textBoxPrompt.TextChanged += new System.EventHandler(this.textBoxPrompt_TextChanged);
			// 
			// ucTmplOrderedListBox1
			// 
			resources.ApplyResources(this.ucTmplOrderedListBox1, "ucTmplOrderedListBox1");
			this.ucTmplOrderedListBox1.DisplayMember = "SimpleDisplayString";
			this.ucTmplOrderedListBox1.Name = "ucTmplOrderedListBox1";
			this.ucTmplOrderedListBox1.SelectedIndex = -1;
			this.ucTmplOrderedListBox1.RemoveClicked += new System.EventHandler(this.ucTmplOrderedListBox1_RemoveClicked);
			// 
			// UCTmplTrmInjItemSelector
			// 
			this.Controls.Add(this.textBoxPrompt);
			this.Controls.Add(this.listBoxSrc);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.ucTmplOrderedListBox1);
			this.Name = "UCTmplTrmInjItemSelector";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region event handlers

		private void button1_Click(object sender, System.EventArgs e)
		{
			ucTmplOrderedListBox1.Items.Add(GetItemToAdd(
				(AsListBoxItem)listBoxSrc.SelectedItem));
			// The new item always lands at the end, so selecting the last index highlights it.
			ucTmplOrderedListBox1.SelectedIndex = ucTmplOrderedListBox1.Items.Count-1;
			OnCountChanged(e);
		}

		private AsListBoxItem GetItemToAdd(AsListBoxItem aslbi)
		{
			// The check reads the current source selection, which is the same object the one
			// caller passes as aslbi.
			AsListBoxItem selectedAsLbi = (AsListBoxItem)listBoxSrc.SelectedItem;

			// this is our auto-generated in-line item, and the user had already set a 
			// custom prompt, which was used to populate the in-line item
			if(selectedAsLbi.Type.Equals(AsListBoxItem.ItemType.WaitForPrompt) 
				&& selectedAsLbi.ValueString.Equals(""))
			{
				return AsLbiFactory.CreateListBoxItem(
						AsListBoxItem.ItemType.WaitForPrompt, textBoxPrompt.Text);
			}			
			
			// this item, whether regular list item or our auto item, but without
			// user-supplied prompt data, can be used as is
			return (AsListBoxItem)aslbi.Clone();			
		}

		/// <summary>
		/// Selecting index 0 needs a non-empty source list, or the ListBox throws.
		/// </summary>
		public virtual void Clear()
		{
			ucTmplOrderedListBox1.Clear();
			listBoxSrc.SelectedIndex = 0;
			button1.Enabled = true;
			textBoxPrompt.Text = "";
			textBoxPrompt.Visible = false;
			this.Refresh();
		}

		/// <summary>
		/// With no source selection the button is off. An entry needing no input enables it, and
		/// the custom-prompt entry enables it only while textBoxPrompt is non-empty: typing "ok"
		/// enables it, and deleting back to "" disables it.
		/// </summary>
		private void SetAddButton(bool p_bUserInputExpected)
		{
			if(listBoxSrc.SelectedIndex==-1)
			{
				button1.Enabled=false;
				return;
			}

			if(p_bUserInputExpected==false)
			{
				button1.Enabled = true;
			}
			else if(p_bUserInputExpected && !textBoxPrompt.Text.Equals(""))
			{
				button1.Enabled = true;
			}
			else
			{
				button1.Enabled = false;
			}
		}

		private void listBoxSrc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AsListBoxItem selectedAsLbi = (AsListBoxItem)listBoxSrc.SelectedItem;

			if(selectedAsLbi.Type.Equals(AsListBoxItem.ItemType.WaitForPrompt) 
				&& selectedAsLbi.ValueString.Equals(""))
			{
				textBoxPrompt.Visible = true;
				textBoxPrompt.Focus();
				SetAddButton(true);
			}
			else
			{
				textBoxPrompt.Visible = false;
				// Emptying the text on hiding means a later custom prompt starts blank.
				textBoxPrompt.Text = "";
				SetAddButton(false);
			}
		}

		private void listBoxSrc_Enter(object sender, System.EventArgs e)
		{
		}

		#endregion

		public void ClearTargetSelection()
		{
			ucTmplOrderedListBox1.ClearSelection();
		}

		#region UI State Event Handling

		private void textBoxPrompt_TextChanged(object sender, System.EventArgs e)
		{
			// Setting Text to "" at 338 fires this handler after the box is hidden, and the guard
			// keeps that from re-evaluating the button as if input were expected.
			if(textBoxPrompt.Visible)
			{
				SetAddButton(true);
			}
		}

		public event EventHandler CountChanged;

		protected void OnCountChanged(EventArgs e)
		{
			if (CountChanged != null) 
				CountChanged(this, e);
		}
		#endregion

		/// <summary>
		/// Forwarding the target's remove event makes removals report a count change just as
		/// additions do.
		/// </summary>
		private void ucTmplOrderedListBox1_RemoveClicked(object sender, System.EventArgs e)
		{
			OnCountChanged(e);
		}
	}
}
