/*
 * A user control that builds an ordered list of injection items from one of three actions chosen
 * by radio button: an account data item picked from a combo box, a keyboard control character with
 * a repeat count, or a click at X/Y screen coordinates. The checked radio button decides which
 * inputs are enabled. The Add button turns the current inputs into a list box item through
 * AsLbiFactory and appends it to the ordered list. Adding or removing an item raises CountChanged
 * so a host can react when the list changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
	public class UCOdInjItemSelector : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.RadioButton radioButtonCtrlChar;
		protected System.Windows.Forms.RadioButton radioButtonClick;
		protected System.Windows.Forms.Button buttonMoveRight;
		protected System.Windows.Forms.TextBox textBoxYPos;
		protected System.Windows.Forms.RadioButton radioButtonAditi;
		protected AsADITComboBox comboBox2;
		protected OdCtrlCharComboBox keySelComboBox1;
		protected UCOrderedListBoxWide ucOrderedListBox1;
		protected System.Windows.Forms.TextBox textBoxXPos;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.TextBox textBoxCount;
		private System.Windows.Forms.Label label4;
		protected System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Returns the inner list box's live collection, so callers who add to it or clear it
		/// change the displayed list directly.
		/// </summary>
		public System.Windows.Forms.ListBox.ObjectCollection Items
		{
			get
			{
				return this.ucOrderedListBox1.Items;
			}
		}

		/// <summary>
		/// Empties the list and restores the default mode (account data item, repeat count 1).
		/// EnableInputForRadio is called directly because setting an already checked radio button
		/// to checked raises no CheckedChanged.
		/// </summary>
		public void Clear()
		{
			this.ucOrderedListBox1.Items.Clear();
			this.radioButtonAditi.Checked = true;
			this.textBoxCount.Text = "1";
			EnableInputForRadio();
		}

		/// <summary>
		/// Each combo box is refreshed before its default selection is set.
		/// </summary>
		public UCOdInjItemSelector()
		{
			InitializeComponent();

			this.keySelComboBox1.RefreshView();
			this.keySelComboBox1.SelectedItem = "tab";
			this.radioButtonAditi.Checked = true;
			this.comboBox2.RefreshView();
			this.comboBox2.SelectedItem = "aditi_ciuser";
			this.textBoxCount.Text = "1";
			EnableInputForRadio();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.radioButtonCtrlChar = new System.Windows.Forms.RadioButton();
			this.radioButtonClick = new System.Windows.Forms.RadioButton();
			this.buttonMoveRight = new System.Windows.Forms.Button();
			this.textBoxYPos = new System.Windows.Forms.TextBox();
			this.radioButtonAditi = new System.Windows.Forms.RadioButton();
			this.textBoxXPos = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxCount = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ucOrderedListBox1 = new GalmeTia.UCOrderedListBoxWide();
			this.keySelComboBox1 = new GalmeTia.OdCtrlCharComboBox();
			this.comboBox2 = new GalmeTia.AsADITComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonCtrlChar
			// 
			this.radioButtonCtrlChar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonCtrlChar.Location = new System.Drawing.Point(6, 60);
			this.radioButtonCtrlChar.Name = "radioButtonCtrlChar";
			this.radioButtonCtrlChar.Size = new System.Drawing.Size(160, 19);
			this.radioButtonCtrlChar.TabIndex = 3;
			this.radioButtonCtrlChar.Tag = "ct_button_keyboard_character";
			this.radioButtonCtrlChar.Text = "Enter keyboard character";
			this.radioButtonCtrlChar.CheckedChanged += new System.EventHandler(this.radioButtonCtrlChar_CheckedChanged);
			// 
			// radioButtonClick
			// 
			this.radioButtonClick.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonClick.Location = new System.Drawing.Point(6, 109);
			this.radioButtonClick.Name = "radioButtonClick";
			this.radioButtonClick.Size = new System.Drawing.Size(205, 18);
			this.radioButtonClick.TabIndex = 6;
			this.radioButtonClick.Tag = "ct_button_click_screen";
			this.radioButtonClick.Text = "Click on screen at";
			this.radioButtonClick.CheckedChanged += new System.EventHandler(this.radioButtonClick_CheckedChanged);
			// 
			// buttonMoveRight
			// 
			this.buttonMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMoveRight.Location = new System.Drawing.Point(291, 61);
			this.buttonMoveRight.Name = "buttonMoveRight";
			this.buttonMoveRight.Size = new System.Drawing.Size(63, 24);
			this.buttonMoveRight.TabIndex = 9;
			this.buttonMoveRight.Text = "Add >>";
			this.buttonMoveRight.Click += new System.EventHandler(this.buttonMoveRight_Click);
			// 
			// textBoxYPos
			// 
			this.textBoxYPos.Location = new System.Drawing.Point(101, 146);
			this.textBoxYPos.Name = "textBoxYPos";
			this.textBoxYPos.Size = new System.Drawing.Size(65, 20);
			this.textBoxYPos.TabIndex = 8;
			this.textBoxYPos.Tag = "ct_ypos";
			// 
			// radioButtonAditi
			// 
			this.radioButtonAditi.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.radioButtonAditi.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonAditi.Location = new System.Drawing.Point(6, 16);
			this.radioButtonAditi.Name = "radioButtonAditi";
			this.radioButtonAditi.Size = new System.Drawing.Size(243, 16);
			this.radioButtonAditi.TabIndex = 1;
			this.radioButtonAditi.Tag = "ct_aditi";
			this.radioButtonAditi.Text = "Enter account data item as per the template";
			this.radioButtonAditi.CheckedChanged += new System.EventHandler(this.radioButtonAditi_CheckedChanged);
			// 
			// textBoxXPos
			// 
			this.textBoxXPos.Location = new System.Drawing.Point(25, 146);
			this.textBoxXPos.Name = "textBoxXPos";
			this.textBoxXPos.Size = new System.Drawing.Size(68, 20);
			this.textBoxXPos.TabIndex = 7;
			this.textBoxXPos.Tag = "ct_xpos";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(22, 130);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 13);
			this.label2.TabIndex = 158;
			this.label2.Text = "X position";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(84, 130);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(67, 13);
			this.label3.TabIndex = 159;
			this.label3.Text = "Y position";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxCount
			// 
			this.textBoxCount.Location = new System.Drawing.Point(183, 79);
			this.textBoxCount.Name = "textBoxCount";
			this.textBoxCount.Size = new System.Drawing.Size(65, 20);
			this.textBoxCount.TabIndex = 5;
			this.textBoxCount.Tag = "ct_repeat_count";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(159, 65);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 14);
			this.label4.TabIndex = 161;
			this.label4.Text = "Repeat count";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ucOrderedListBox1
			// 
			this.ucOrderedListBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucOrderedListBox1.DisplayMember = "DisplayString";
			this.ucOrderedListBox1.Location = new System.Drawing.Point(288, 22);
			this.ucOrderedListBox1.Name = "ucOrderedListBox1";
			this.ucOrderedListBox1.SelectedIndex = -1;
			this.ucOrderedListBox1.Size = new System.Drawing.Size(237, 142);
			this.ucOrderedListBox1.TabIndex = 10;
			this.ucOrderedListBox1.Tag = "ct_ordered_inj_items";
			this.ucOrderedListBox1.RemoveClicked += new System.EventHandler(this.ucOrderedListBox1_RemoveClicked);
			// 
			// keySelComboBox1
			// 
			this.keySelComboBox1.DefaultItem = "";
			this.keySelComboBox1.Location = new System.Drawing.Point(25, 79);
			this.keySelComboBox1.Name = "keySelComboBox1";
			this.keySelComboBox1.SelectedIndex = -1;
			this.keySelComboBox1.SelectedItem = "";
			this.keySelComboBox1.Size = new System.Drawing.Size(114, 24);
			this.keySelComboBox1.TabIndex = 4;
			this.keySelComboBox1.Tag = "ct_od_ctrl_char";
			// 
			// comboBox2
			// 
			this.comboBox2.DefaultItem = "";
			this.comboBox2.Location = new System.Drawing.Point(25, 38);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.SelectedIndex = -1;
			this.comboBox2.SelectedItem = "";
			this.comboBox2.Size = new System.Drawing.Size(234, 24);
			this.comboBox2.TabIndex = 2;
			this.comboBox2.Tag = "ct_acc_data_item_template_id";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.radioButtonAditi);
			this.groupBox1.Controls.Add(this.textBoxXPos);
			this.groupBox1.Controls.Add(this.textBoxCount);
			this.groupBox1.Controls.Add(this.textBoxYPos);
			this.groupBox1.Controls.Add(this.comboBox2);
			this.groupBox1.Controls.Add(this.keySelComboBox1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.radioButtonCtrlChar);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.radioButtonClick);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.groupBox1.Location = new System.Drawing.Point(7, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(275, 174);
			this.groupBox1.TabIndex = 162;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available actions";
			// 
			// UCOdInjItemSelector
			// 
			this.Controls.Add(this.buttonMoveRight);
			this.Controls.Add(this.ucOrderedListBox1);
			this.Controls.Add(this.groupBox1);
			this.Name = "UCOdInjItemSelector";
			this.Size = new System.Drawing.Size(537, 183);
			this.Tag = "ct_od_inj_item_selector";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// All three radio handlers go to EnableInputForRadio. A switch raises CheckedChanged on
		/// both the button being unchecked and the one being checked, so it can run twice, which
		/// does no harm because it only reads the current states.
		/// </summary>
		private void radioButtonAditi_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		private void radioButtonClick_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		private void radioButtonCtrlChar_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		/// <summary>
		/// Enables only the inputs of the checked mode and moves focus to the first editable input:
		/// X position for clicks, repeat count for control characters. It is virtual so derived
		/// selectors can manage their own inputs.
		/// </summary>
		protected virtual void EnableInputForRadio()
		{
			this.comboBox2.Enabled = this.radioButtonAditi.Checked;

			this.textBoxYPos.Enabled = this.radioButtonClick.Checked;
			this.textBoxXPos.Enabled = this.radioButtonClick.Checked;
			if(this.radioButtonClick.Checked)
			{
				this.textBoxXPos.Focus();
			}

			this.keySelComboBox1.Enabled = this.radioButtonCtrlChar.Checked;
			this.textBoxCount.Enabled = this.radioButtonCtrlChar.Checked;
			if(this.radioButtonCtrlChar.Checked)
			{
				this.textBoxCount.Focus();
			}
		}

		/// <summary>
		/// Click and control character items pass their two values in a NameValueCollection keyed
		/// by that item class's PARAM1 and PARAM2. After the add, the last entry (the new one) is
		/// selected. If no radio is checked, nothing is added, but the last index is still selected
		/// and CountChanged still fires.
		/// </summary>
		protected virtual void buttonMoveRight_Click(object sender, System.EventArgs e)
		{
			if(this.radioButtonAditi.Checked)
			{
				this.ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,comboBox2.SelectedItem));
			}
			else if(this.radioButtonClick.Checked)
			{
				System.Collections.Specialized.NameValueCollection nc = new System.Collections.Specialized.NameValueCollection(3);
				nc.Add(AsLbiClick.PARAM1, this.textBoxXPos.Text);
				nc.Add(AsLbiClick.PARAM2, this.textBoxYPos.Text);
				this.ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Click, nc));
			}
			else if(this.radioButtonCtrlChar.Checked)
			{
				System.Collections.Specialized.NameValueCollection nc = new System.Collections.Specialized.NameValueCollection(3);
				nc.Add(AsLbiOdCtrlChar.PARAM1, this.keySelComboBox1.SelectedItem);
				nc.Add(AsLbiOdCtrlChar.PARAM2, this.textBoxCount.Text);
				this.ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.OdCtrlChar, nc));
			}

			this.ucOrderedListBox1.SelectedIndex = this.ucOrderedListBox1.Items.Count - 1;

			OnCountChanged(e);
		}

		/// <summary>
		/// Raised after an Add click or a removal in the inner list, and passes on the originating
		/// EventArgs.
		/// </summary>
		public event EventHandler CountChanged;

		protected virtual void OnCountChanged(EventArgs e)
		{
			if(CountChanged!=null)
				CountChanged(this, e);
		}

		private void ucOrderedListBox1_RemoveClicked(object sender, System.EventArgs e)
		{
			OnCountChanged(e);
		}
	}
}
