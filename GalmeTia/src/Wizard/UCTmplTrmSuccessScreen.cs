/*
 * Asks whether a terminal screen's success must be confirmed by a text or whether the wizard can
 * just continue, and keeps that choice on the most recently added screen. ClearPane sets the
 * wording and default choice for a logon or a password-change action. ReflectPaneToState writes
 * the text into the screen's SuccessTextList, and RefreshPaneFromState rebuilds the radio buttons
 * and text box from that list. Every control change calls ReportUserInput, which lets the wizard
 * go on when Continue is checked or some text is typed.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	public class UCTmplTrmSuccessScreen : BasePaneSupport
	{
		protected System.Windows.Forms.RadioButton radioButtonIdentify;
		protected System.Windows.Forms.RadioButton radioButtonContinue;
		protected System.Windows.Forms.Label labelDescr;
		protected System.Windows.Forms.TextBox textBox1;
        protected System.Windows.Forms.Label labelIdentDescr;
		private System.Windows.Forms.GroupBox scrTxtGrpBox;
  
        private System.ComponentModel.IContainer components;
        public UCTmplTrmSuccessScreen()
		{
			InitializeComponent();
			// Continue is the default, so a new pane already has enough input without any typed
			// text.
			radioButtonContinue.Checked = true;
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmSuccessScreen));
            this.radioButtonIdentify = new System.Windows.Forms.RadioButton();
            this.radioButtonContinue = new System.Windows.Forms.RadioButton();
            this.labelDescr = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelIdentDescr = new System.Windows.Forms.Label();
            this.scrTxtGrpBox = new System.Windows.Forms.GroupBox();
            this.scrTxtGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonIdentify
            // 
            resources.ApplyResources(this.radioButtonIdentify, "radioButtonIdentify");
            this.radioButtonIdentify.Name = "radioButtonIdentify";
            this.radioButtonIdentify.CheckedChanged += new System.EventHandler(this.radioButtonIdentify_CheckedChanged);
            // 
            // radioButtonContinue
            // 
            resources.ApplyResources(this.radioButtonContinue, "radioButtonContinue");
            this.radioButtonContinue.Name = "radioButtonContinue";
            this.radioButtonContinue.CheckedChanged += new System.EventHandler(this.radioButtonContinue_CheckedChanged);
            // 
            // labelDescr
            // 
            resources.ApplyResources(this.labelDescr, "labelDescr");
            this.labelDescr.Name = "labelDescr";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // labelIdentDescr
            // 
            this.labelIdentDescr.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelIdentDescr, "labelIdentDescr");
            this.labelIdentDescr.Name = "labelIdentDescr";
            // 
            // scrTxtGrpBox
            // 
            this.scrTxtGrpBox.Controls.Add(this.textBox1);
            this.scrTxtGrpBox.Controls.Add(this.labelIdentDescr);
            this.scrTxtGrpBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;

            resources.ApplyResources(this.scrTxtGrpBox, "scrTxtGrpBox");
            this.scrTxtGrpBox.Name = "scrTxtGrpBox";
            this.scrTxtGrpBox.TabStop = false;
            // 
            // UCTmplTrmSuccessScreen
            // 
            this.Controls.Add(this.scrTxtGrpBox);
            this.Controls.Add(this.labelDescr);
            this.Controls.Add(this.radioButtonContinue);
            this.Controls.Add(this.radioButtonIdentify);
            this.Name = "UCTmplTrmSuccessScreen";
            resources.ApplyResources(this, "$this");
            this.scrTxtGrpBox.ResumeLayout(false);
            this.scrTxtGrpBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


		public override void ClearPane(WizardState ws)
		{
			if (ws.IsActionLogon()) 
			{
				labelDescr.Text = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessLogonToAvoidIncorrectCapture");
				labelIdentDescr.Text = ASResourceProvider.GetInstance().GetString("AS_RES_ProvideTextAtCommandPromptLogon");
                // The chained assignment sets Enabled to true and then Checked to true.
                radioButtonContinue.Checked = radioButtonContinue.Enabled = true;
			}
			else if (ws.IsActionChangePw()) 
			{
				labelDescr.Text = ASResourceProvider.GetInstance().GetString("AS_RES_IdentifySuccessChangePwdToAvoidIncorrectCapture");
				labelIdentDescr.Text = ASResourceProvider.GetInstance().GetString("AS_RES_ProvideTextAtCommandPromptChangePwd");                
				// For a password change, Continue is unchecked and disabled, so the user has to
				// give a success text unless OnUserInputNotNeeded is raised below.
				radioButtonContinue.Checked = radioButtonContinue.Enabled = false;
                radioButtonIdentify.Checked = true;
			}

			textBox1.Text = "";
			textBox1.Focus();

            try
            {
                //If action is ChangePwd, then only then check if our change pwd screens support username.
                //if they do support username, then its okay to display current pwd username text page. Otherwise don't show it.
                if (ws.IsActionChangePw())
                {
                    bool supportsUsername = false;
                    //If its a Terminal SSO, then check for everyscreen in TermChangePwd screens, if any screen supports username, then display it
                    if (ws.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_terminal)
                    {
                        // The loop stops at the first change-password screen whose usernamePresent
                        // returns true.
                        for (int i = 0; i < ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens.Count; i++)
                        {
                            TrmChangePwdScreen tcps = (TrmChangePwdScreen)ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens[i];
                            if (tcps.usernamePresent())
                            {
                                supportsUsername = true;
                                break;
                            }
                        }
                    }
                    // For a site that is not a terminal site, the flag stays false, so
                    // OnUserInputNotNeeded is always raised in that case.
                    if (!supportsUsername)
                    {
                        OnUserInputNotNeeded(null);
                    }

                }
            }
            catch (Exception)
            {

            }
            this.Refresh();
		}



		public override void ReflectPaneToState (WizardState ws)
		{
			// Get the screen currently being assembled by the Wizard
			TermHostBasedScreen scr = GetCurrScreenByAction (ws);

			// Only modify if pointer to screen object is not null
			if (scr !=  null)
			{
				// The list is cleared first, so choosing Continue leaves it empty, and
				// RefreshPaneFromState reads an empty list back as Continue.
				scr.SuccessTextList.Clear();
				if (radioButtonIdentify.Checked)
				{
					scr.SuccessTextList.Add(textBox1.Text);
				}
			}
		}


		public override void RefreshPaneFromState(WizardState ws)
		{
			// Get the screen currently being assembled by the Wizard
			TermHostBasedScreen scr = GetCurrScreenByAction (ws);

			// Only modify controls if pointer to screen object is not null;
			// otherwise leave the screen blank (null screen indicates this 
			// page has never been visited)
			if (scr !=  null)
			{
				if (scr.SuccessTextList.Count > 0)
				{
					// Only the first string is restored and written back. Any extra strings are
					// logged here and are dropped on the next ReflectPaneToState.
					if (scr.SuccessTextList.Count > 1)
					{
						LogUtils.Log.Write (LogUtils.Log.ll_low, 
							"More than one success indicator text "
							+"strings seen "
							+"where one is expected");
					}

					radioButtonIdentify.Checked = true;
					textBox1.Text = (string) scr.SuccessTextList[0];
				}
				else
				{
					radioButtonContinue.Checked = true;
					textBox1.Clear();
				}
			}
		}



		public override void ReportUserInput (System.EventArgs e)
		{
			// For example, with Identify checked and an empty text box the wizard cannot go on,
			// but typing one character lets it.
			if (radioButtonContinue.Checked || !textBox1.Text.Equals(""))
				OnMinUserInputAvlbl(e);
			else
				OnMinUserInputNotAvlbl(e);
		}



		private void radioButtonIdentify_CheckedChanged(object sender, System.EventArgs e)
		{
			// The text box can only be edited while Identify is checked.
			textBox1.Enabled = radioButtonIdentify.Checked;
			textBox1.Focus();

            ReportUserInput(null);
		}

		private void radioButtonContinue_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler also takes Enabled from radioButtonIdentify, so either handler gives
			// the same result when the selection moves.
			textBox1.Enabled = radioButtonIdentify.Checked;
			ReportUserInput(null);
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(null);
		}


		/**
			This method returns the most recently added screen of 
			a list of screens, or null if there is none. 
		**/

		private TermHostBasedScreen GetCurrScreenByAction (WizardState ws)
		{
			// Get the screens currently being assembled by the Wizard
			ArrayList screens = GetScreens(ws);

			// Initialize screen to reference to the most recently added 
			// screen; null if there are no screens in the collection
			TermHostBasedScreen scr = null;
			// Returns null when GetScreens gives null or an empty list, and both state methods
			// then leave everything unchanged.
			if (screens != null && screens.Count > 0)
			{
				scr = (TermHostBasedScreen) screens[screens.Count-1];
			}

			return scr;
		}
	}
}
