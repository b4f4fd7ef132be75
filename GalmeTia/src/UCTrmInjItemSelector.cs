/*
 * Adapts the base injection-item selector. InitializeComponent relabels and moves the inherited
 * radio buttons, combos, delay text box, ordered list and Add button, and gathers the choice
 * controls into an "Available actions" group box. Clicking Add with "Wait for prompt" chosen adds
 * a WaitForPrompt item here; any other choice is handled by the base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UCTrmInjItemSelector.
	/// </summary>
	public class UCTrmInjItemSelector : UCInjItemSelector
	{
		/// <summary>
		/// Holds the inherited choice controls; the ordered list and Add button stay outside it and
		/// are brought to the front through SetChildIndex.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox11;
    private System.Windows.Forms.Label labelAuth1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public UCTrmInjItemSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
      this.groupBox11 = new System.Windows.Forms.GroupBox();
      this.labelAuth1 = new System.Windows.Forms.Label();
      this.groupBox11.SuspendLayout();
      this.SuspendLayout();
      // 
      // radioButtonCtrlChar
      // 
      this.radioButtonCtrlChar.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonCtrlChar.Location = new System.Drawing.Point(6, 68);
      this.radioButtonCtrlChar.Text = "Select keyboard character";
      // 
      // radioButtonDelay
      // 
      this.radioButtonDelay.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonDelay.Location = new System.Drawing.Point(6, 113);
      this.radioButtonDelay.Text = "Wait for prompt";
      // 
      // buttonMoveRight
      // 
      this.buttonMoveRight.Location = new System.Drawing.Point(291, 61);
      this.buttonMoveRight.Size = new System.Drawing.Size(63, 24);
      this.buttonMoveRight.Text = "Add >>";
      // 
      // textBoxDecSecs
      // 
      this.textBoxDecSecs.Enabled = true;
      this.textBoxDecSecs.Location = new System.Drawing.Point(25, 132);
      // 
      // radioButtonAditi
      // 
      this.radioButtonAditi.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioButtonAditi.Location = new System.Drawing.Point(6, 16);
      this.radioButtonAditi.Size = new System.Drawing.Size(257, 16);
      this.radioButtonAditi.Text = "Enter account data item as per the template";
      // 
      // comboBox2
      // 
      this.comboBox2.Location = new System.Drawing.Point(25, 38);
      // 
      // ucOrderedListBox1
      // 
      this.ucOrderedListBox1.Location = new System.Drawing.Point(288, 22);
      this.ucOrderedListBox1.Size = new System.Drawing.Size(237, 142);
      // 
      // keySelComboBox1
      // 
      this.keySelComboBox1.Location = new System.Drawing.Point(25, 85);
      // 
      // groupBox11
      // 
      this.groupBox11.Controls.Add(this.keySelComboBox1);
      this.groupBox11.Controls.Add(this.radioButtonAditi);
      this.groupBox11.Controls.Add(this.comboBox2);
      this.groupBox11.Controls.Add(this.radioButtonCtrlChar);
      this.groupBox11.Controls.Add(this.textBoxDecSecs);
      this.groupBox11.Controls.Add(this.radioButtonDelay);
      this.groupBox11.ForeColor = System.Drawing.SystemColors.MenuHighlight;
      this.groupBox11.Location = new System.Drawing.Point(7, 6);
      this.groupBox11.Name = "groupBox11";
      this.groupBox11.Size = new System.Drawing.Size(275, 166);
      this.groupBox11.TabIndex = 158;
      this.groupBox11.TabStop = false;
      this.groupBox11.Text = "Available actions";
      // 
      // labelAuth1
      // 
      this.labelAuth1.AccessibleName = "next_state_id_label";
      this.labelAuth1.ForeColor = System.Drawing.Color.Black;
      this.labelAuth1.Location = new System.Drawing.Point(320, 6);
      this.labelAuth1.Name = "labelAuth1";
      this.labelAuth1.Size = new System.Drawing.Size(122, 16);
      this.labelAuth1.TabIndex = 159;
      this.labelAuth1.Text = "Selected actions:";
      this.labelAuth1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // UCTrmInjItemSelector
      // 
      this.Controls.Add(this.labelAuth1);
      this.Controls.Add(this.groupBox11);
      this.Name = "UCTrmInjItemSelector";
      this.Size = new System.Drawing.Size(537, 183);
      this.Controls.SetChildIndex(this.ucOrderedListBox1, 0);
      this.Controls.SetChildIndex(this.groupBox11, 0);
      this.Controls.SetChildIndex(this.buttonMoveRight, 0);
      this.Controls.SetChildIndex(this.labelAuth1, 0);
      this.groupBox11.ResumeLayout(false);
      this.groupBox11.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// "Wait for prompt" is handled here, using the delay text box as the step's value; every other
    /// choice goes to the base selector.
    /// </summary>
    protected override void buttonMoveRight_Click(object sender, System.EventArgs e)
    {
      if (this.radioButtonDelay.Checked)
      {
        // The delay box's text is passed as typed, with no parsing here.
        ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.WaitForPrompt, this.textBoxDecSecs.Text));
        // Selects the new last item so the step just added is highlighted.
        ucOrderedListBox1.SelectedIndex = ucOrderedListBox1.Items.Count - 1;
      }
      else
      {
        base.buttonMoveRight_Click(sender, e);
      }
    }
  }
}
