/*
 * A wizard pane that asks how a graceful logoff is built: with actions on one generic screen, or
 * with actions on each screen. ReflectPaneToState stores the choice as the site's logoff method,
 * and for the generic option it appends a generic logoff screen to the screen list.
 * RefreshPaneFromState and ClearPane set the radio buttons from whether such a screen already
 * exists and from the application type. The pane never requires input, so ReportUserInput always
 * signals that none is needed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeTia.Wizard;

namespace GalmeTia.TemplateSupport.Common
{
	public class UCTmplGracefulLogoff : BasePaneSupport
	{
		private System.Windows.Forms.Label specScrDescLbl;
		private System.Windows.Forms.Label genScrDescLbl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label logoffOptionLbl;
		private System.Windows.Forms.RadioButton genericActRadBut;
		private System.Windows.Forms.RadioButton perScrActRadBut;

		public UCTmplGracefulLogoff()
		{
			InitializeComponent();
		}

		public override void ReflectPaneToState(WizardState ws)
		{
			// If neither button is checked, the state is left unchanged.
			if (genericActRadBut.Checked)
			{
				ReflectGenericScreenActionToState(ws);
			}
			else if (perScrActRadBut.Checked)
			{
				ws.CurrentLogoffMethod = WizardState.LogoffMethodType.lomt_multiscreen_actions;
			}
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			UseExistingScreen = true;

			// The generic option is checked only when a WndWeb site already holds a generic
			// screen.
			genericActRadBut.Checked = IsGenericScreenPresent(ws);

			// Null is passed because this call is not made from an event.
			ReportUserInput(null);
		}


		public override void ClearPane(WizardState ws)
		{
			genericActRadBut.Checked = IsGenericScreenPresent(ws);

			// WebOD sites offer only the generic option, so the per-screen button is hidden.
			if (ws.CurrentSsoSite.IsAppTypeWebOD())
			{
				perScrActRadBut.Hide();
			}
			else
			{
				perScrActRadBut.Show();
				perScrActRadBut.Enabled = true;
			}

			UseExistingScreen = false;
			// Radio buttons in one container uncheck each other, so a cleared pane ends on
			// per-screen actions, or on the generic option where per-screen is hidden.
			if (ws.CurrentSsoSite.IsAppTypeWebOD())
				genericActRadBut.Checked = true;
			else
				perScrActRadBut.Checked = true;
		}

		public override void ReportUserInput(System.EventArgs e)
		{
			OnUserInputNotNeeded(e);
		}

		private void ReflectGenericScreenActionToState(WizardState ws)
		{
			ws.CurrentLogoffMethod = WizardState.LogoffMethodType.lomt_genericscreen_actions;

			System.Collections.ArrayList screens = GetScreens(ws);

			if (ws.CurrentSsoSite.IsAppTypeWndWeb())
			{
				// Unless more screens are being captured, the generic screen replaces the last
				// one; with three screens and CaptureMoreScreens false, the third is removed and
				// the generic screen becomes the new third.
				if (screens.Count > 0 && ws.CaptureMoreScreens == false)
				{
					screens.RemoveAt(screens.Count - 1);
				}

				WndWebLogoffScreen screen = new WndWebLogoffScreen();
				screen.IsGenericScreen = true;
				screen.ScreenName = GalmeTia.ASResourceProvider.GetInstance().GetString("AS_RES_GenericLogoffScreen");

				screens.Add(screen);
			}
			else if (ws.CurrentSsoSite.IsAppTypeWebOD())
			{
				// The WebOD name ends with a number one past the current count: with two screens,
				// the resource text is followed by " 3".
				int screenCount = screens.Count;

				Wizard.OdLogoffScreen screen = new Wizard.OdLogoffScreen();
				screen.IsGenericScreen = true;
				screen.IsWebScreen = true;
				screen.ScreenName = ASResourceProvider.GetInstance().GetString("AS_RES_GenericLogoffScreen") + " " + (++screenCount).ToString();
				screens.Add(screen);

				// Marks the site's owner-drawn screens as a web container once a WebOD generic
				// screen is added.
				ws.CurrentSsoSite.OwnerDrawnScreens.IsWebContainer = true;
			}
		}

		private bool IsGenericScreenPresent(WizardState ws)
		{
			System.Collections.ArrayList screens = GetScreens(ws);

			// Only WndWeb sites that are not MF are searched, and every entry is cast to
			// WndWebLogoffScreen, so the list must hold only that type.
			if (!ws.CurrentSsoSite.IsAppTypeMf() && ws.CurrentSsoSite.IsAppTypeWndWeb())
			{
				foreach (WndWebLogoffScreen screen in screens)
				{
					if (screen.IsGenericScreen)
					{
						return true;
					}
				}
			}

			return false;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplGracefulLogoff));
			this.logoffOptionLbl = new System.Windows.Forms.Label();
			this.genericActRadBut = new System.Windows.Forms.RadioButton();
			this.perScrActRadBut = new System.Windows.Forms.RadioButton();
			this.specScrDescLbl = new System.Windows.Forms.Label();
			this.genScrDescLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// logoffOptionLbl
			// 
			resources.ApplyResources(this.logoffOptionLbl, "logoffOptionLbl");
			this.logoffOptionLbl.Name = "logoffOptionLbl";
			// 
			// genericActRadBut
			// 
			resources.ApplyResources(this.genericActRadBut, "genericActRadBut");
			this.genericActRadBut.Name = "genericActRadBut";
			this.genericActRadBut.TabStop = true;
			this.genericActRadBut.UseVisualStyleBackColor = true;
			// 
			// perScrActRadBut
			// 
			resources.ApplyResources(this.perScrActRadBut, "perScrActRadBut");
			this.perScrActRadBut.Name = "perScrActRadBut";
			this.perScrActRadBut.TabStop = true;
			this.perScrActRadBut.UseVisualStyleBackColor = true;
			// 
			// specScrDescLbl
			// 
			resources.ApplyResources(this.specScrDescLbl, "specScrDescLbl");
			this.specScrDescLbl.Name = "specScrDescLbl";
			// 
			// genScrDescLbl
			// 
			resources.ApplyResources(this.genScrDescLbl, "genScrDescLbl");
			this.genScrDescLbl.Name = "genScrDescLbl";
			// 
			// UCTmplGracefulLogoff
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.genScrDescLbl);
			this.Controls.Add(this.specScrDescLbl);
			this.Controls.Add(this.perScrActRadBut);
			this.Controls.Add(this.genericActRadBut);
			this.Controls.Add(this.logoffOptionLbl);
			this.Name = "UCTmplGracefulLogoff";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
