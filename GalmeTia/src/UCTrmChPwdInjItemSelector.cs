/*
 * A terminal-specific variant of the password-change injection item selector that reuses the base
 * selector's controls and list. It moves and resizes the inherited controls and relabels the delay
 * option "Wait for prompt". It overrides the move-right button so that, in that mode, it adds a
 * WaitForPrompt item instead of running the base behaviour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
    public class UCTrmChPwdInjItemSelector : UCChPwdInjItemSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructor

        public UCTrmChPwdInjItemSelector() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        protected override void buttonMoveRight_Click(object sender, System.EventArgs e)
        {
            // if delay is selected, create a new item based on what's inside 'Hover on text box waiting for keyboard input'
            // Only for terminal change injection item selector
            if(this.radioButtonDelay.Checked)
            {
                // The text box content is passed as the item's value exactly as typed, so an empty
                // box still produces an item.
                this.ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.WaitForPrompt, this.textBoxDecSecs.Text));
                // Selecting the last index highlights the item just appended, because Add places
                // it at the end.
                this.ucOrderedListBox1.SelectedIndex = this.ucOrderedListBox1.Items.Count-1;
            }
            else
                base.buttonMoveRight_Click (sender, e);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The designer container is disposed only on an explicit dispose; base.Dispose then runs
        /// in both cases.
        /// </summary>
        protected override void Dispose( bool disposing ){
            //  Clean up any resources being used.
            if( disposing ){
                if (components != null){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer Generated Code
        private void InitializeComponent(){
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonRndAditi
            // 
            this.radioButtonRndAditi.Location = new System.Drawing.Point(6, 172);
            // 
            // asADITComboBox1
            // 
            this.asADITComboBox1.Location = new System.Drawing.Point(19, 208);
            // 
            // radioButtonCtrlChar
            // 
            this.radioButtonCtrlChar.Location = new System.Drawing.Point(6, 71);
            // 
            // radioButtonDelay
            // 
            this.radioButtonDelay.Location = new System.Drawing.Point(6, 124);
            this.radioButtonDelay.Text = "Wait for prompt";
            // 
            // buttonMoveRight
            // 
            this.buttonMoveRight.Location = new System.Drawing.Point(291, 64);
            // 
            // textBoxDecSecs
            // 
            this.textBoxDecSecs.Location = new System.Drawing.Point(19, 146);
            // 
            // radioButtonAditi
            // 
            this.radioButtonAditi.Location = new System.Drawing.Point(6, 19);
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(19, 41);
            // 
            // ucOrderedListBox1
            // 
            this.ucOrderedListBox1.Location = new System.Drawing.Point(288, 25);
            // 
            // keySelComboBox1
            // 
            this.keySelComboBox1.Location = new System.Drawing.Point(19, 96);
            // 
            // labelAuth
            // 
            this.labelAuth.Location = new System.Drawing.Point(324, 6);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(275, 240);
            // 
            // UCTrmChPwdInjItemSelector
            // 
            this.Name = "UCTrmChPwdInjItemSelector";
            this.Size = new System.Drawing.Size(566, 266);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
