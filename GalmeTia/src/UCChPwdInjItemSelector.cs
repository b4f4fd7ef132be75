/*
 * Adds a choice to the base injection item selector: a radio button that, when checked, makes the
 * move-right button append a random account data item typed by the combo box's selection. The
 * constructor loads the combo box, presets its selection and syncs its enabled state, the radio's
 * CheckedChanged re-syncs it, and the move-right handler falls back to the base class when the
 * radio is not checked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace GalmeTia
{
    /// <summary>
    /// Extension of UCInjItemSelector to include option to enter random ADITION complex type name
    /// </summary>
    public class UCChPwdInjItemSelector : UCInjItemSelector
    {
        protected System.Windows.Forms.RadioButton radioButtonRndAditi;
        protected AsADITComboBox asADITComboBox1;
        public UCChPwdInjItemSelector()
        {
            InitializeComponent();
            asADITComboBox1.RefreshView();
            // The selection is set after RefreshView so that it matches the freshly loaded items.
            asADITComboBox1.SelectedItem = "aditi_cspwd";
            radioButtonRndAditi.Checked = false;
            // Setting Checked to false on an unchecked radio raises no CheckedChanged, so this
            // explicit call is what first disables the combo box.
            EnableInputForRadio();
        }

        protected override void buttonMoveRight_Click(object sender, EventArgs e)
        {
            // When the random account data option is chosen, an item of that kind is added using
            // the combo box's selection and then selected, and CountChanged is raised as the base
            // class does; otherwise the base class handles the other options.
            if (radioButtonRndAditi.Checked)
            {
                ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.RndAditID, asADITComboBox1.SelectedItem));
                // Selecting the last index highlights the item just added; with three items it
                // selects index 2.
                ucOrderedListBox1.SelectedIndex = ucOrderedListBox1.Items.Count -1;
                OnCountChanged(e);
            }
            else
            {
                base.buttonMoveRight_Click(sender,e);
            }
        }

        protected override void EnableInputForRadio()
        { 
            // EnableInputForRadio is also reached from the base class, possibly before this class
            // has created its radio button, so the null check skips the combo box until then.
            if(radioButtonRndAditi != null)
            {
                asADITComboBox1.Enabled = radioButtonRndAditi.Checked;
            }
            // The base call follows so that the base class still sets the enabled state of its own
            // inputs.
            base.EnableInputForRadio();
        }

        private void radioButtonRndAditi_CheckedChanged(object sender, EventArgs e)
        {
            EnableInputForRadio();
        }

        private void comboBox2_Load(object sender, EventArgs e)
        {

        }

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Each SetChildIndex call with index 0 moves that control to the front, so the one set
        /// last, keySelComboBox1, ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.asADITComboBox1 = new GalmeTia.AsADITComboBox();
            this.radioButtonRndAditi = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonCtrlChar
            // 
            this.radioButtonCtrlChar.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCtrlChar.UseVisualStyleBackColor = false;
            // 
            // radioButtonAditi
            // 
            this.radioButtonAditi.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox2
            // 
            this.comboBox2.Load += new System.EventHandler(this.comboBox2_Load);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.asADITComboBox1);
            this.groupBox1.Controls.Add(this.radioButtonRndAditi);
            this.groupBox1.Size = new System.Drawing.Size(275, 250);
            this.groupBox1.Controls.SetChildIndex(this.radioButtonDelay, 0);
            this.groupBox1.Controls.SetChildIndex(this.radioButtonRndAditi, 0);
            this.groupBox1.Controls.SetChildIndex(this.asADITComboBox1, 0);
            this.groupBox1.Controls.SetChildIndex(this.textBoxDecSecs, 0);
            this.groupBox1.Controls.SetChildIndex(this.radioButtonCtrlChar, 0);
            this.groupBox1.Controls.SetChildIndex(this.radioButtonAditi, 0);
            this.groupBox1.Controls.SetChildIndex(this.comboBox2, 0);
            this.groupBox1.Controls.SetChildIndex(this.keySelComboBox1, 0);
            // 
            // asADITComboBox1
            // 
            this.asADITComboBox1.DefaultItem = "";
            this.asADITComboBox1.Location = new System.Drawing.Point(25, 196);
            this.asADITComboBox1.Name = "asADITComboBox1";
            this.asADITComboBox1.SelectedIndex = -1;
            this.asADITComboBox1.SelectedItem = "";
            this.asADITComboBox1.Size = new System.Drawing.Size(238, 21);
            this.asADITComboBox1.TabIndex = 156;
            // 
            // radioButtonRndAditi
            // 
            this.radioButtonRndAditi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonRndAditi.Location = new System.Drawing.Point(6, 160);
            this.radioButtonRndAditi.Name = "radioButtonRndAditi";
            this.radioButtonRndAditi.Size = new System.Drawing.Size(263, 30);
            this.radioButtonRndAditi.TabIndex = 157;
            this.radioButtonRndAditi.TabStop = true;
            this.radioButtonRndAditi.Text = "Enter random account data item as per the template";
            this.radioButtonRndAditi.UseVisualStyleBackColor = true;
            this.radioButtonRndAditi.CheckedChanged += new System.EventHandler(this.radioButtonRndAditi_CheckedChanged);
            // 
            // UCChPwdInjItemSelector
            // 
            this.Name = "UCChPwdInjItemSelector";
            this.Size = new System.Drawing.Size(537, 272);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }




}
