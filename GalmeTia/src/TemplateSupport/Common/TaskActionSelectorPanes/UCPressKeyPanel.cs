/*
 * Collects a key press made of one key plus optional modifiers: callers read each modifier
 * checkbox and the combo box's selected key through separate getters, and Clear resets all four
 * controls at once.
 */
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
    /// <summary>
    /// Lets the user pick one key plus any mix of Ctrl, Alt and Shift; the checkboxes sit in a row
    /// above the key list.
    /// </summary>
    public class UCPressKeyPanel : UserControl
    {
        /// <summary>
        /// Placed at y=19, just below the 16-pixel-high checkbox row, and given TabIndex 0 so it
        /// takes focus before the modifiers.
        /// </summary>
        private GalmeTia.UCPressKeyComboBox pressKeyComboBox1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox controlCheckBox;
        private System.Windows.Forms.CheckBox altCheckBox;
        private System.Windows.Forms.CheckBox shiftCheckBox;

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent creates all four child controls; Clear and the getters dereference
        /// those fields without null checks, so they rely on it having run.
        /// </summary>
        public UCPressKeyPanel()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent never assigns components, so it can still be null here.
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.controlCheckBox = new System.Windows.Forms.CheckBox();
            this.altCheckBox = new System.Windows.Forms.CheckBox();
            this.shiftCheckBox = new System.Windows.Forms.CheckBox();
            this.pressKeyComboBox1 = new GalmeTia.UCPressKeyComboBox();
            this.SuspendLayout();
            // 
            // controlCheckBox
            // 
            this.controlCheckBox.AutoSize = true;
            this.controlCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlCheckBox.Location = new System.Drawing.Point(0, 0);
            this.controlCheckBox.Name = "controlCheckBox";
            this.controlCheckBox.Size = new System.Drawing.Size(39, 16);
            this.controlCheckBox.TabIndex = 1;
            this.controlCheckBox.Text = "Ctrl";
            this.controlCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.controlCheckBox.UseVisualStyleBackColor = true;
            // 
            // altCheckBox
            // 
            this.altCheckBox.AutoSize = true;
            this.altCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.altCheckBox.Location = new System.Drawing.Point(41, 0);
            this.altCheckBox.Name = "altCheckBox";
            this.altCheckBox.Size = new System.Drawing.Size(36, 16);
            this.altCheckBox.TabIndex = 2;
            this.altCheckBox.Text = "Alt";
            this.altCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.altCheckBox.UseVisualStyleBackColor = true;
            // 
            // shiftCheckBox
            // 
            this.shiftCheckBox.AutoSize = true;
            this.shiftCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shiftCheckBox.Location = new System.Drawing.Point(79, 0);
            this.shiftCheckBox.Name = "shiftCheckBox";
            this.shiftCheckBox.Size = new System.Drawing.Size(43, 16);
            this.shiftCheckBox.TabIndex = 3;
            this.shiftCheckBox.Text = "Shift";
            this.shiftCheckBox.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.shiftCheckBox.UseVisualStyleBackColor = true;
            // 
            // pressKeyComboBox1
            // 
            this.pressKeyComboBox1.DefaultItem = "";
            this.pressKeyComboBox1.Location = new System.Drawing.Point(0, 19);
            this.pressKeyComboBox1.Name = "pressKeyComboBox1";
            this.pressKeyComboBox1.SelectedIndex = -1;
            this.pressKeyComboBox1.SelectedItem = "";
            this.pressKeyComboBox1.Size = new System.Drawing.Size(174, 26);
            this.pressKeyComboBox1.TabIndex = 0;
            // 
            // UCPressKeyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.shiftCheckBox);
            this.Controls.Add(this.altCheckBox);
            this.Controls.Add(this.controlCheckBox);
            this.Controls.Add(this.pressKeyComboBox1);
            this.Name = "UCPressKeyPanel";
            this.Size = new System.Drawing.Size(176, 45);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public void Clear()
        {
            controlCheckBox.Checked = false;
            altCheckBox.Checked = false;
            shiftCheckBox.Checked = false;
            // The list is refreshed before the selection, so index 0 refers to the refreshed list.
            pressKeyComboBox1.RefreshView();
            pressKeyComboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// Each modifier getter reads the checkbox's current state, so it reflects what the user
        /// has checked at the moment of the call.
        /// </summary>
        public bool IsShiftChecked()
        {
            return shiftCheckBox.Checked;
        }

        public bool IsCtrlChecked()
        {
            return controlCheckBox.Checked;
        }

        public bool IsAltChecked()
        {
            return altCheckBox.Checked;
        }


        /// <summary>
        /// Until Clear runs or the user picks a key, the designer leaves this as an empty string
        /// with no item selected.
        /// </summary>
        public string GetSelectedKey()
        {
            return pressKeyComboBox1.SelectedItem;
        }
    }
}
