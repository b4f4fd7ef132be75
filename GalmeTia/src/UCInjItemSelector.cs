/*
 * Lets the user build an ordered list of injection actions by picking one of three kinds with
 * radio buttons: an account data item from comboBox2, a keyboard character from keySelComboBox1,
 * or a delay in seconds typed into textBoxDecSecs. EnableInputForRadio keeps only the checked
 * kind's input enabled, and in delay mode ValidateDelay decides whether the Add button works.
 * Clicking Add appends a factory-made item to ucOrderedListBox1, and CountChanged is raised after
 * each add or remove done through the control's buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UCInjItemSelector.
	/// </summary>
	public class UCInjItemSelector : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.RadioButton radioButtonCtrlChar;
		protected System.Windows.Forms.RadioButton radioButtonDelay;
		protected System.Windows.Forms.Button buttonMoveRight;
		protected System.Windows.Forms.TextBox textBoxDecSecs;
		protected System.Windows.Forms.RadioButton radioButtonAditi;
		protected AsADITComboBox comboBox2;
		protected UCOrderedListBoxWide ucOrderedListBox1;
		protected CtrlCharComboBox keySelComboBox1;
		protected System.Windows.Forms.Label labelAuth;
		protected System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Returns the inner list box's own collection, so changes made through it do not raise
		/// CountChanged.
		/// </summary>
		public System.Windows.Forms.ListBox.ObjectCollection Items
		{
			get
			{
				return ucOrderedListBox1.Items;
			}
		}


		/// <summary>
		/// Resets to the account data item choice without raising CountChanged.
		/// </summary>
		public void Clear()
		{
			ucOrderedListBox1.Items.Clear();
			radioButtonAditi.Checked = true;
			EnableInputForRadio();
		}
        
		public UCInjItemSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Each combo's RefreshView runs before its default item is set; the designer code left
			// both with an empty selection.
			keySelComboBox1.RefreshView();

			keySelComboBox1.SelectedItem = "tab";

			//
			// Select Aditi id source item
			// 
			radioButtonAditi.Checked = true;

			comboBox2.RefreshView();
			comboBox2.SelectedItem = "aditi_ciuser";

			EnableInputForRadio();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
			//
			// Things to remember:
			//
			// Set 'AutoScaleMode' to 'Inherit' so that it doesn't adjust itself to fullscreen resolution
			//
			this.radioButtonCtrlChar = new System.Windows.Forms.RadioButton();
			this.radioButtonDelay = new System.Windows.Forms.RadioButton();
			this.buttonMoveRight = new System.Windows.Forms.Button();
			this.textBoxDecSecs = new System.Windows.Forms.TextBox();
			this.radioButtonAditi = new System.Windows.Forms.RadioButton();
			this.labelAuth = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.keySelComboBox1 = new GalmeTia.CtrlCharComboBox();
			this.comboBox2 = new GalmeTia.AsADITComboBox();
			this.ucOrderedListBox1 = new GalmeTia.UCOrderedListBoxWide();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonCtrlChar
			// 
			this.radioButtonCtrlChar.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonCtrlChar.Location = new System.Drawing.Point(6, 70);
			this.radioButtonCtrlChar.Name = "radioButtonCtrlChar";
			this.radioButtonCtrlChar.Size = new System.Drawing.Size(160, 19);
			this.radioButtonCtrlChar.TabIndex = 146;
			this.radioButtonCtrlChar.Text = "Enter keyboard character";
			this.radioButtonCtrlChar.CheckedChanged += new System.EventHandler(this.radioButtonCtrlChar_CheckedChanged);
			// 
			// radioButtonDelay
			// 
			this.radioButtonDelay.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonDelay.Location = new System.Drawing.Point(6, 115);
			this.radioButtonDelay.Name = "radioButtonDelay";
			this.radioButtonDelay.Size = new System.Drawing.Size(104, 16);
			this.radioButtonDelay.TabIndex = 152;
			this.radioButtonDelay.Text = "Delay (in secs)";
			this.radioButtonDelay.CheckedChanged += new System.EventHandler(this.radioButtonDelay_CheckedChanged);
			// 
			// buttonMoveRight
			// 
			this.buttonMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonMoveRight.Location = new System.Drawing.Point(291, 61);
			this.buttonMoveRight.Name = "buttonMoveRight";
			this.buttonMoveRight.Size = new System.Drawing.Size(63, 24);
			this.buttonMoveRight.TabIndex = 151;
			this.buttonMoveRight.Text = "Add >>";
			this.buttonMoveRight.Click += new System.EventHandler(this.buttonMoveRight_Click);
			// 
			// textBoxDecSecs
			// 
			this.textBoxDecSecs.Location = new System.Drawing.Point(25, 134);
			this.textBoxDecSecs.Name = "textBoxDecSecs";
			this.textBoxDecSecs.Size = new System.Drawing.Size(238, 20);
			this.textBoxDecSecs.TabIndex = 149;
			this.textBoxDecSecs.TextChanged += new System.EventHandler(this.textBoxDecSecs_TextChanged);
			// 
			// radioButtonAditi
			// 
			this.radioButtonAditi.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.radioButtonAditi.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonAditi.Location = new System.Drawing.Point(6, 18);
			this.radioButtonAditi.Name = "radioButtonAditi";
			this.radioButtonAditi.Size = new System.Drawing.Size(257, 16);
			this.radioButtonAditi.TabIndex = 148;
			this.radioButtonAditi.Text = "Enter account data item as per the template";
			this.radioButtonAditi.CheckedChanged += new System.EventHandler(this.radioButtonAditi_CheckedChanged);
			// 
			// labelAuth
			// 
			this.labelAuth.AccessibleName = "next_state_id_label";
			this.labelAuth.ForeColor = System.Drawing.Color.Black;
			this.labelAuth.Location = new System.Drawing.Point(320, 6);
			this.labelAuth.Name = "labelAuth";
			this.labelAuth.Size = new System.Drawing.Size(122, 16);
			this.labelAuth.TabIndex = 160;
			this.labelAuth.Text = "Selected actions:";
			this.labelAuth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.keySelComboBox1);
			this.groupBox1.Controls.Add(this.comboBox2);
			this.groupBox1.Controls.Add(this.radioButtonAditi);
			this.groupBox1.Controls.Add(this.radioButtonCtrlChar);
			this.groupBox1.Controls.Add(this.textBoxDecSecs);
			this.groupBox1.Controls.Add(this.radioButtonDelay);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.groupBox1.Location = new System.Drawing.Point(7, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(275, 166);
			this.groupBox1.TabIndex = 161;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available actions";
			// 
			// keySelComboBox1
			// 
			this.keySelComboBox1.DefaultItem = "";
			this.keySelComboBox1.Location = new System.Drawing.Point(25, 87);
			this.keySelComboBox1.Name = "keySelComboBox1";
			this.keySelComboBox1.SelectedIndex = -1;
			this.keySelComboBox1.SelectedItem = "";
			this.keySelComboBox1.Size = new System.Drawing.Size(238, 22);
			this.keySelComboBox1.TabIndex = 157;
			// 
			// comboBox2
			// 
			this.comboBox2.DefaultItem = "";
			this.comboBox2.Location = new System.Drawing.Point(25, 40);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.SelectedIndex = -1;
			this.comboBox2.SelectedItem = "";
			this.comboBox2.Size = new System.Drawing.Size(238, 24);
			this.comboBox2.TabIndex = 147;
			this.comboBox2.Tag = "ct_acc_data_item_template_id";
			// 
			// ucOrderedListBox1
			// 
			this.ucOrderedListBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucOrderedListBox1.DisplayMember = "DisplayString";
			this.ucOrderedListBox1.Location = new System.Drawing.Point(288, 22);
			this.ucOrderedListBox1.Name = "ucOrderedListBox1";
			this.ucOrderedListBox1.SelectedIndex = -1;
			this.ucOrderedListBox1.Size = new System.Drawing.Size(237, 142);
			this.ucOrderedListBox1.TabIndex = 8;
			this.ucOrderedListBox1.RemoveClicked += new System.EventHandler(this.ucOrderedListBox1_RemoveClicked);
			// 
			// UCInjItemSelector
			// 
			this.Controls.Add(this.labelAuth);
			this.Controls.Add(this.buttonMoveRight);
			this.Controls.Add(this.ucOrderedListBox1);
			this.Controls.Add(this.groupBox1);
			this.Name = "UCInjItemSelector";
			this.Size = new System.Drawing.Size(537, 183);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void radioButtonAditi_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		private void radioButtonDelay_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		private void radioButtonCtrlChar_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableInputForRadio();
		}

		// Enable only the input belonging to the checked radio button
		protected virtual void EnableInputForRadio()
		{
			comboBox2.Enabled = radioButtonAditi.Checked;
			textBoxDecSecs.Enabled = radioButtonDelay.Checked;
			keySelComboBox1.Enabled = radioButtonCtrlChar.Checked;

			// In delay mode the Add button state is left to ValidateDelay, while the other modes
			// re-enable it because an invalid delay may have disabled it before the switch.
			if (radioButtonDelay.Checked)
			{
				textBoxDecSecs.Focus();
				ValidateDelay();
				return;
			}
			buttonMoveRight.Enabled = true;
		}

		protected virtual void buttonMoveRight_Click(object sender, System.EventArgs e)
		{
			if (radioButtonAditi.Checked)
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID, comboBox2.SelectedItem));
			else if (radioButtonDelay.Checked)
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay, textBoxDecSecs.Text));
			else if (radioButtonCtrlChar.Checked)
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar, keySelComboBox1.SelectedItem));

			// Selects the item just added, e.g. the third entry lands at index 2; with an empty
			// list the index becomes -1.
			ucOrderedListBox1.SelectedIndex = ucOrderedListBox1.Items.Count - 1;
			OnCountChanged(e);
		}

		public event System.EventHandler CountChanged;

		protected virtual void OnCountChanged(System.EventArgs e)
		{
			if (CountChanged != null)
				CountChanged(this, e);
		}

		private void ucOrderedListBox1_RemoveClicked(object sender, System.EventArgs e)
		{
			OnCountChanged(e);
		}

		// Allow adding a delay only when it is a positive number
		private void ValidateDelay()
		{
			try
			{
				float fDelay = float.Parse(textBoxDecSecs.Text);
				// Zero or negative delays such as "0" or "-2" disable Add, while "1.5" enables it;
				// parsing follows the current culture.
				if (fDelay <= 0f)
					buttonMoveRight.Enabled = false;
				else
					buttonMoveRight.Enabled = true;
			}
			catch (Exception)
			{
				// Unparsable text, such as an empty box, blocks Add only while delay mode is
				// checked.
				if (radioButtonDelay.Checked)
					buttonMoveRight.Enabled = false;
				else
					buttonMoveRight.Enabled = true;
			}
		}

		private void textBoxDecSecs_TextChanged(object sender, System.EventArgs e)
		{
			ValidateDelay();
		}
	}
}
