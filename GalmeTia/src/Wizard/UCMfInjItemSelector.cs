/*
 * User control for building an ordered list of injection items. The user picks a radio button, and
 * the move-right button appends the matching AsListBoxItem to the ordered list box, whose Items
 * collection is exposed to callers. Fixed values are used for the user, password and third-key
 * items and for Enter and Tab. A delay takes its seconds from the text box, which is enabled only
 * while the delay option is checked.
 */
#region Using directives
using System;
using System.Windows.Forms;
#endregion

namespace GalmeTia.Wizard
{
	public class UCMfInjItemSelector : GalmeTia.BidiControl
	{
		protected UCOrderedListBox ucOrderedListBox1;
		protected System.Windows.Forms.RadioButton radioButtonDelay;
		protected System.Windows.Forms.Button buttonMoveRight;
		protected System.Windows.Forms.TextBox textBoxDecSecs;
        private RadioButton radioButtonUser;
        private RadioButton radioButtonPwd;
        private RadioButton radioButtonThird;
        private RadioButton radioButtonTab;
        private RadioButton radioButtonEnter;
        private Label labelSecs;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Live collection of the ordered list box, so reading or changing it acts on what the user
		/// sees.
		/// </summary>
		public ListBox.ObjectCollection	Items
		{
			get { return ucOrderedListBox1.Items;}
		}

		public UCMfInjItemSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Clear();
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

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMfInjItemSelector));
            this.radioButtonDelay = new System.Windows.Forms.RadioButton();
            this.buttonMoveRight = new System.Windows.Forms.Button();
            this.textBoxDecSecs = new System.Windows.Forms.TextBox();
            this.radioButtonUser = new System.Windows.Forms.RadioButton();
            this.radioButtonPwd = new System.Windows.Forms.RadioButton();
            this.radioButtonThird = new System.Windows.Forms.RadioButton();
            this.radioButtonTab = new System.Windows.Forms.RadioButton();
            this.radioButtonEnter = new System.Windows.Forms.RadioButton();
            this.labelSecs = new System.Windows.Forms.Label();
            this.ucOrderedListBox1 = new GalmeTia.UCOrderedListBox();
            this.SuspendLayout();
            // 
            // radioButtonDelay
            // 
            resources.ApplyResources(this.radioButtonDelay, "radioButtonDelay");
            this.radioButtonDelay.Name = "radioButtonDelay";
            this.radioButtonDelay.CheckedChanged += new System.EventHandler(this.radioButtonDelay_CheckedChanged);
            // 
            // buttonMoveRight
            // 
            resources.ApplyResources(this.buttonMoveRight, "buttonMoveRight");
            this.buttonMoveRight.Name = "buttonMoveRight";
            this.buttonMoveRight.Click += new System.EventHandler(this.buttonMoveRight_Click);
            // 
            // textBoxDecSecs
            // 
            resources.ApplyResources(this.textBoxDecSecs, "textBoxDecSecs");
            this.textBoxDecSecs.Name = "textBoxDecSecs";
            // 
            // radioButtonUser
            // 
            resources.ApplyResources(this.radioButtonUser, "radioButtonUser");
            this.radioButtonUser.Name = "radioButtonUser";
            // 
            // radioButtonPwd
            // 
            resources.ApplyResources(this.radioButtonPwd, "radioButtonPwd");
            this.radioButtonPwd.Name = "radioButtonPwd";
            // 
            // radioButtonThird
            // 
            resources.ApplyResources(this.radioButtonThird, "radioButtonThird");
            this.radioButtonThird.Name = "radioButtonThird";
            // 
            // radioButtonTab
            // 
            resources.ApplyResources(this.radioButtonTab, "radioButtonTab");
            this.radioButtonTab.Name = "radioButtonTab";
            // 
            // radioButtonEnter
            // 
            resources.ApplyResources(this.radioButtonEnter, "radioButtonEnter");
            this.radioButtonEnter.Name = "radioButtonEnter";
            // 
            // labelSecs
            // 
            resources.ApplyResources(this.labelSecs, "labelSecs");
            this.labelSecs.Name = "labelSecs";
            // 
            // ucOrderedListBox1
            // 
            this.ucOrderedListBox1.DisplayMember = "SimpleDisplayString";
            resources.ApplyResources(this.ucOrderedListBox1, "ucOrderedListBox1");
            this.ucOrderedListBox1.Name = "ucOrderedListBox1";
            this.ucOrderedListBox1.SelectedIndex = -1;
            // 
            // UCMfInjItemSelector
            // 
            this.Controls.Add(this.labelSecs);
            this.Controls.Add(this.radioButtonEnter);
            this.Controls.Add(this.radioButtonTab);
            this.Controls.Add(this.radioButtonThird);
            this.Controls.Add(this.radioButtonPwd);
            this.Controls.Add(this.radioButtonUser);
            this.Controls.Add(this.radioButtonDelay);
            this.Controls.Add(this.buttonMoveRight);
            this.Controls.Add(this.textBoxDecSecs);
            this.Controls.Add(this.ucOrderedListBox1);
            this.Name = "UCMfInjItemSelector";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void buttonMoveRight_Click(object sender, EventArgs e)
        {
            if (radioButtonUser.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_ciuser"));
            }
            if (radioButtonPwd.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID ,"aditi_cspwd"));
            }
            if (radioButtonThird.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_cisecondkey"));
            }
            else if (radioButtonEnter.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar ,"Enter"));
            }
            else if (radioButtonTab.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar ,"Tab"));
            }
            else if (radioButtonDelay.Checked)
            {
				ucOrderedListBox1.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay,textBoxDecSecs.Text));
            }

            // Selects the last item so the newest addition is highlighted; with an empty list this
            // sets -1.
            ucOrderedListBox1.SelectedIndex = ucOrderedListBox1.Items.Count - 1;
        }

        private void radioButtonDelay_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDelay.Checked == true)
                textBoxDecSecs.Enabled = true;
            else
                textBoxDecSecs.Enabled = false;
        }

		/// <summary>
		/// Resets the delay text to "1.0" and disables its box until the delay option is checked.
		/// The radio choice itself is left as it was.
		/// </summary>
		public void Clear()
		{
			textBoxDecSecs.Text = "1.0";
			ucOrderedListBox1.Clear();
			textBoxDecSecs.Enabled = false;
            this.radioButtonUser.Enabled = true;
            this.Refresh();
		}
    }
}
