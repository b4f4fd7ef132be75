/*
 * A wizard pane that offers two ways to log off, graceful logoff or closing the application, and
 * keeps that choice in step with WizardState. RefreshPaneFromState checks the radio button that
 * matches CurrentLogoffMethod and then reports whether input is needed. ReflectPaneToState writes
 * the checked choice back to the state. For the close-app choice it also appends a generic logoff
 * screen, holding a kill-process task, to the list returned by GetScreens. ClearPane resets the
 * pane to graceful, and any radio button change re-runs ReportUserInput.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using GalmeTia.Wizard;

namespace GalmeTia.TemplateSupport.Common
{
	public class UCTmplLogoffMethodScreen : BasePaneSupport
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label logoffMethodLabel;
		private System.Windows.Forms.RadioButton closeAppRadBut;
		private System.Windows.Forms.RadioButton gracefulLogoffButton;
		private System.Windows.Forms.Label descGracefulLogoff;

		public UCTmplLogoffMethodScreen()
		{
			InitializeComponent();
		}

		public override void ReflectPaneToState(WizardState ws)
		{
			// The graceful button is tested first; if neither button is checked,
			// CurrentLogoffMethod is left unchanged.
			if(gracefulLogoffButton.Checked)
			{
				ws.CurrentLogoffMethod = WizardState.LogoffMethodType.lomt_graceful;
			}
			else if(closeAppRadBut.Checked)
			{
				// Besides setting the method, this appends a logoff screen, so each call made
				// while close-app is checked adds one more screen to the list.
				ReflectKillProcessToState(ws);
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// ClearPane sets this flag back to false.
			UseExistingScreen = true;

			if(ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_graceful))
			{
				gracefulLogoffButton.Checked = true;
			}
			else if(ws.CurrentLogoffMethod.Equals(WizardState.LogoffMethodType.lomt_closeapp))
			{
				closeAppRadBut.Checked = true;
			}

			// Null event args are passed because no control event drives this call. If the state
			// held neither method, the buttons keep their previous check state.
			ReportUserInput(null);
		}

		override public void ClearPane(WizardState ws)
		{
			closeAppRadBut.Checked = false;
			gracefulLogoffButton.Checked = true;
				
			UseExistingScreen = false;
		}	
		
		public override void ReportUserInput(System.EventArgs e)
		{
			// Close-app raises OnUserInputNotNeeded; any other state, including graceful, raises
			// OnUserInputNeeded.
			if(closeAppRadBut.Checked)
			{
				OnUserInputNotNeeded(e);
			}
			else
			{
				OnUserInputNeeded(e);
			}
		}

		private void ReflectKillProcessToState(WizardState ws)
		{
			ws.CurrentLogoffMethod = WizardState.LogoffMethodType.lomt_closeapp;
			ArrayList arrScreens = GetScreens(ws);
			if(ws.CurrentSsoSite.IsAppTypeWndWeb())
			{
				// The screen number comes from the current list size: with 2 screens already
				// present, the new one is named with the resource text followed by " 3".
				int iScreenCounter = arrScreens.Count;
				WndWebLogoffScreen logoffScreen = new WndWebLogoffScreen();
				logoffScreen.ScreenName = ASResourceProvider.GetInstance().GetString("AS_RES_LogoffScreen") + " " + (iScreenCounter + 1);
				logoffScreen.IsGenericScreen = true;
				logoffScreen.Tasks.Add(new GalmeTia.AsLbiKillProc());
				arrScreens.Add(logoffScreen);
			}
			else if(ws.CurrentSsoSite.IsAppTypeWebOD())
			{
				int iScreenCounter = arrScreens.Count;
				OdLogoffScreen logoffScreen = new OdLogoffScreen();
				logoffScreen.ScreenName = ASResourceProvider.GetInstance().GetString("AS_RES_LogoffScreen") + " " + (iScreenCounter + 1);
				logoffScreen.IsGenericScreen = true;
				logoffScreen.IsWebScreen = true;
				logoffScreen.Tasks.Add(new GalmeTia.AsLbiKillProc());
				arrScreens.Add(logoffScreen);
				// Only the owner-drawn branch marks the site's screens as a web container.
				ws.CurrentSsoSite.OwnerDrawnScreens.IsWebContainer = true;
			}
		}
		
		/// <summary>
		/// Both radio buttons share this handler, so either one changing re-evaluates the input
		/// report.
		/// </summary>
		private void RadBut_CheckedChanged(object sender, System.EventArgs e)
		{
			ReportUserInput(e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplLogoffMethodScreen));
			this.logoffMethodLabel = new System.Windows.Forms.Label();
			this.closeAppRadBut = new System.Windows.Forms.RadioButton();
			this.gracefulLogoffButton = new System.Windows.Forms.RadioButton();
			this.descGracefulLogoff = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// logoffMethodLabel
			// 
			resources.ApplyResources(this.logoffMethodLabel, "logoffMethodLabel");
			this.logoffMethodLabel.Name = "logoffMethodLabel";
			// 
			// closeAppRadBut
			// 
			resources.ApplyResources(this.closeAppRadBut, "closeAppRadBut");
			this.closeAppRadBut.Name = "closeAppRadBut";
			this.closeAppRadBut.TabStop = true;
			this.closeAppRadBut.UseVisualStyleBackColor = true;
			this.closeAppRadBut.CheckedChanged += new System.EventHandler(this.RadBut_CheckedChanged);
			// 
			// gracefulLogoffButton
			// 
			resources.ApplyResources(this.gracefulLogoffButton, "gracefulLogoffButton");
			this.gracefulLogoffButton.Name = "gracefulLogoffButton";
			this.gracefulLogoffButton.TabStop = true;
			this.gracefulLogoffButton.UseVisualStyleBackColor = true;
			this.gracefulLogoffButton.CheckedChanged += new System.EventHandler(this.RadBut_CheckedChanged);
			// 
			// descGracefulLogoff
			// 
			resources.ApplyResources(this.descGracefulLogoff, "descGracefulLogoff");
			this.descGracefulLogoff.ForeColor = System.Drawing.SystemColors.ControlText;
			this.descGracefulLogoff.Name = "descGracefulLogoff";
			// 
			// UCTmplLogoffMethodScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.descGracefulLogoff);
			this.Controls.Add(this.gracefulLogoffButton);
			this.Controls.Add(this.closeAppRadBut);
			this.Controls.Add(this.logoffMethodLabel);
			this.Name = "UCTmplLogoffMethodScreen";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
