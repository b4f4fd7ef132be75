using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeTia;
using GalmeTia.Wizard;

namespace TemplateSupport.Common
{
	/// <summary>
	/// Summary description for UCTaskActions.
	/// </summary>
	public class UCTaskActions : GalmeTia.BasePaneSupport
	{
		private TemplateSupport.Common.TaskActionSelectorPanes.UCTaskActionSelector ucTaskActionSelector1;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.RadioButton evryTimeRadBut;
		private System.Windows.Forms.RadioButton onceRadBut;
		private System.Windows.Forms.GroupBox execOptionBar;
		private System.Windows.Forms.Label execOptionLbl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Default Constructor
		/// </summary>
		public UCTaskActions()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clears the GUI elements of the pane. This pane is called multiple
		/// times throughout the template creation and elemenets might still be
		/// contain values. Two workds, clear 'em out.
		/// </summary>
		/// <param name="ws"></param>
		public override void ClearPane( WizardState ws )
		{
			// A cleared pane starts a new screen, so later refreshes must not assume an existing
			// one.
			this.UseExistingScreen = false;
			//----clear out 
			ucTaskActionSelector1.Clear();
			// Enabling controls and setting the type both follow the site's app type, so a changed
			// site between visits is picked up here.
			ucTaskActionSelector1.EnableControlsByAppType( ws.CurrentSsoSite.AppType );
			ucTaskActionSelector1.SetApplicationType( ws.CurrentSsoSite.AppType );
			// If the action is neither logoff nor automation the title stops at "for " with
			// nothing after it.
			string strTitle = "Add actions and assign the correct order for ";
			if ( ws.IsActionLogoff() )
			{
				strTitle += "the automated logoff.";
			}
			else if ( ws.IsActionAutomation() )
			{
				strTitle += "task automation.";
			}
			titleLabel.Text = strTitle;
			//----Check app screen type and set radio buttons
			if ( ws.IsActionAutomation() && ws.CurrentSsoSite.IsAppTypeMf() )
			{
				// The execute option applies only to mainframe task automation; every other
				// combination hides all four controls together.
				this.onceRadBut.Show();
				this.execOptionBar.Show();
				this.execOptionLbl.Show();
				this.evryTimeRadBut.Show();
				// Each clear resets the choice to every time, so a stale once-per-session
				// selection never carries into a new screen.
				this.evryTimeRadBut.Checked = true;
			}
			else
			{
				this.onceRadBut.Hide();
				this.execOptionBar.Hide();
				this.execOptionLbl.Hide();
				this.evryTimeRadBut.Hide();
			}
		}
		/// <summary>
		/// Populate the GUI elements from the required template element from the WizardState
		/// </summary>
		/// <param name="ws"></param>
		public override void RefreshPaneFromState( WizardState ws )
		{
			// Marks that the pane is showing a screen already held in the wizard state.
			this.UseExistingScreen = true;

			// Web on demand sites have no refresh branch, so their list keeps whatever ClearPane
			// left.
			if ( ws.CurrentSsoSite.IsAppTypeWndWeb() )
			{
				RefreshWndWebPaneFromState( ws );
			}
			else if ( ws.CurrentSsoSite.IsAppTypeMf() )
			{
				RefreshMFPaneFromState( ws );
			}
		}
		/// <summary>
		/// Populate the WizardState elements from the required template element from the GUI
		/// </summary>
		/// <param name="ws"></param>
		public override void ReflectPaneToState( WizardState ws )
		{
			if ( ws.CurrentSsoSite.IsAppTypeWndWeb() )
			{
				ReflectWndWebPaneToState( ws );
			}
			else if ( ws.CurrentSsoSite.IsAppTypeMf() )
			{
				ReflectMFPaneToState( ws );
			}
			else if ( ws.CurrentSsoSite.IsAppTypeWebOD() )
			{
				ReflectWebODPaneToState( ws );
			}
		}
		/// <summary>
		/// Pushes the information regarding the validation to the state of the Wizard.
		/// </summary>
		/// <param name="e">Type of Argument</param>
		public override void ReportUserInput( EventArgs e )
		{
			// If number of actions available is > 0
			if ( this.ucTaskActionSelector1.ActionsList.Count > 0 )
			{
				// notify Wizard that Minimum user input is available
				OnMinUserInputAvlbl( e );
			}
			else
			{
				// notify Wizard that Minimum user input is not available
				OnMinUserInputNotAvlbl( e );
			}
		}
		/// <summary>
		/// Plugin information associated with a WndWeb application in the wizard state
		/// </summary>
		/// <param name="ws">Wizard State</param>
		private void RefreshWndWebPaneFromState( WizardState ws )
		{
			// An empty or null screen list leaves the current list untouched.
			ArrayList Scrns = GetScreens( ws );
			if ( Scrns != null && Scrns.Count > 0 )
			{
				GalmeTia.Wizard.WndWebLogoffScreen CurrLogoffScreen = GetCurrentScreen( ws );
				if ( CurrLogoffScreen != null )
				{
					this.ucTaskActionSelector1.ActionsList.Clear();
					foreach ( AsListBoxItem item in CurrLogoffScreen.Tasks )
					{
						this.ucTaskActionSelector1.ActionsList.Add( item );
					}
				}
			}
		}
		/// <summary>
		/// Plugin information for MF automation
		/// </summary>
		/// <param name="ws">Wizard State</param>
		private void RefreshMFPaneFromState( WizardState ws )
		{
			ArrayList Scrns = GetScreens( ws );
			if ( Scrns != null && Scrns.Count > 0 )
			{
				// Mainframe screens are always taken from the end of the list; edit indices are
				// not consulted here.
				GalmeTia.Wizard.MFAutomationScreen CurrTaskAutoScreen = (GalmeTia.Wizard.MFAutomationScreen)Scrns[ Scrns.Count - 1 ];
				if ( CurrTaskAutoScreen != null )
				{
					this.ucTaskActionSelector1.ActionsList.Clear();
					foreach ( AsListBoxItem item in CurrTaskAutoScreen.Tasks )
					{
						this.ucTaskActionSelector1.ActionsList.Add( item );
					}

					// Only the once button is set; the radio pairing unchecks every time when this
					// is true.
					onceRadBut.Checked = CurrTaskAutoScreen.ExecActionsOnce;
				}
			}
		}
		/// <summary>
		/// Reflect the GUI elements of the WndWeb application to the wizard state
		/// </summary>
		/// <param name="ws">Wizard State</param>
		private void ReflectWndWebPaneToState( WizardState ws )
		{
			ArrayList Scrns = GetScreens( ws );
			if ( Scrns != null && Scrns.Count > 0 )
			{
				GalmeTia.Wizard.WndWebLogoffScreen CurrLogoffScreen = GetCurrentScreen( ws );
				if ( CurrLogoffScreen != null )
				{
					// A new ArrayList copies the list, so later edits in the selector do not alter
					// the stored screen until reflected again.
					CurrLogoffScreen.Tasks = new ArrayList( this.ucTaskActionSelector1.ActionsList );
				}
			}
		}
		/// <summary>
		/// Reflect the GUI elements of the WebOD application to the wizard state
		/// </summary>
		/// <param name="ws">Wizard State</param>
		private void ReflectWebODPaneToState( WizardState ws )
		{
			ArrayList Scrns = GetScreens( ws );
			if ( Scrns != null && Scrns.Count > 0 )
			{
				GalmeTia.Wizard.OdLogoffScreen CurrLogoffScreen = (GalmeTia.Wizard.OdLogoffScreen)Scrns[ Scrns.Count - 1 ];
				if ( CurrLogoffScreen != null )
				{
					CurrLogoffScreen.Tasks = new ArrayList( this.ucTaskActionSelector1.ActionsList );
				}
			}
		}

		/// <summary>
		/// Reflect the GUI elements of the MF application to the wizard state
		/// </summary>
		/// <param name="ws">Wizard State</param>
		private void ReflectMFPaneToState( WizardState ws )
		{
			ArrayList Scrns = GetScreens( ws );
			if ( Scrns != null && Scrns.Count > 0 )
			{
				// The last screen is cast to the automation type and later, for logoff, to the
				// logoff screen type, so the last entry must be a logoff screen whenever the
				// action is logoff.
				GalmeTia.Wizard.MFAutomationScreen CurrScreen = (GalmeTia.Wizard.MFAutomationScreen)Scrns[ Scrns.Count - 1 ];
				if ( CurrScreen != null )
				{
					CurrScreen.Tasks = new ArrayList( this.ucTaskActionSelector1.ActionsList );
					// Stored for logoff too, even though the buttons are hidden then and the value
					// is whatever was last set.
					CurrScreen.ExecActionsOnce = this.onceRadBut.Checked;
					if ( ws.IsActionLogoff() )
					{
						((GalmeTia.Wizard.MFLogoffScreen)CurrScreen).IsLastScreenForLogoff = true;
					}
				}
			}
		}

		/// <summary>
		/// Gets the desired logoff screen based on wizard state edit parameters
		/// </summary>
		/// <param name="ws">Wizard State</param>
		/// <returns>Logoff screen obj</returns>
		private GalmeTia.Wizard.WndWebLogoffScreen GetCurrentScreen( WizardState ws )
		{
			ArrayList Scrns = GetScreens( ws );
			GalmeTia.Wizard.WndWebLogoffScreen CurrScreen = null;
			// When editing, the screen at the edit index is used; an index out of range yields
			// null and the callers skip the update.
			if ( ws.EditClickArgs != null && ws.EditClickArgs.IsActionEdit() )
			{
				int CurrScrInd = ws.EditClickArgs.ScrIndex;
				if ( CurrScrInd > -1 && CurrScrInd < Scrns.Count )
				{
					CurrScreen = (GalmeTia.Wizard.WndWebLogoffScreen)Scrns[ CurrScrInd ];
				}
			}
			else
			{
				// Without an edit this assumes a non-empty list, which every caller checks first.
				CurrScreen = (GalmeTia.Wizard.WndWebLogoffScreen)Scrns[ Scrns.Count - 1 ];
			}
			return CurrScreen;
		}

		/// <summary>
		/// Automatically occurs each time the listview changes for the task action selector
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">Argument type</param>
		private void ucTaskActionSelector1_CountChanged( object sender, System.EventArgs e )
		{
			// report the user input
			ReportUserInput( e );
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
			// Base disposal runs last so designer components are released before the control
			// itself.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ucTaskActionSelector1 = new TemplateSupport.Common.TaskActionSelectorPanes.UCTaskActionSelector();
			this.titleLabel = new System.Windows.Forms.Label();
			this.evryTimeRadBut = new System.Windows.Forms.RadioButton();
			this.onceRadBut = new System.Windows.Forms.RadioButton();
			this.execOptionBar = new System.Windows.Forms.GroupBox();
			this.execOptionLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ucTaskActionSelector1
			// 
			this.ucTaskActionSelector1.Location = new System.Drawing.Point(0, 18);
			this.ucTaskActionSelector1.Name = "ucTaskActionSelector1";
			this.ucTaskActionSelector1.Size = new System.Drawing.Size(436, 219);
			this.ucTaskActionSelector1.TabIndex = 2;
			this.ucTaskActionSelector1.Load += new System.EventHandler(this.ucTaskActionSelector1_Load);
			this.ucTaskActionSelector1.CountChanged += new System.EventHandler(this.ucTaskActionSelector1_CountChanged);
			// 
			// titleLabel
			// 
			this.titleLabel.Location = new System.Drawing.Point(57, 1);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.TabIndex = 1;
			this.titleLabel.Text = "Add actions and assign the correct order for the automated logoff.";
			this.titleLabel.Size = new System.Drawing.Size(362, 14);
			// 
			// evryTimeRadBut
			// 
			this.evryTimeRadBut.AutoSize = true;
			this.evryTimeRadBut.Location = new System.Drawing.Point(270, 203);
			this.evryTimeRadBut.Name = "evryTimeRadBut";
			this.evryTimeRadBut.Size = new System.Drawing.Size(74, 17);
			this.evryTimeRadBut.TabIndex = 23;
			this.evryTimeRadBut.TabStop = true;
			this.evryTimeRadBut.Text = "Every time";
			this.evryTimeRadBut.UseVisualStyleBackColor = true;
			// 
			// onceRadBut
			// 
			this.onceRadBut.AutoSize = true;
			this.onceRadBut.Location = new System.Drawing.Point(270, 221);
			this.onceRadBut.Name = "onceRadBut";
			this.onceRadBut.Size = new System.Drawing.Size(107, 17);
			this.onceRadBut.TabIndex = 22;
			this.onceRadBut.TabStop = true;
			this.onceRadBut.Text = "Once per session";
			this.onceRadBut.UseVisualStyleBackColor = true;
			// 
			// execOptionBar
			// 
			this.execOptionBar.Location = new System.Drawing.Point(347, 194);
			this.execOptionBar.Name = "execOptionBar";
			this.execOptionBar.Size = new System.Drawing.Size(89, 2);
			this.execOptionBar.TabIndex = 21;
			this.execOptionBar.TabStop = false;
			this.execOptionBar.Text = "groupBox1";
			// 
			// execOptionLbl
			// 
			this.execOptionLbl.AutoSize = true;
			this.execOptionLbl.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.execOptionLbl.Location = new System.Drawing.Point(267, 187);
			this.execOptionLbl.Name = "execOptionLbl";
			this.execOptionLbl.Size = new System.Drawing.Size(78, 13);
			this.execOptionLbl.TabIndex = 20;
			this.execOptionLbl.Text = "Execute option";
			// 
			// UCTaskActions
			// 
			this.Controls.Add(this.evryTimeRadBut);
			this.Controls.Add(this.onceRadBut);
			this.Controls.Add(this.execOptionBar);
			this.Controls.Add(this.execOptionLbl);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.ucTaskActionSelector1);
			this.Name = "UCTaskActions";
			this.Size = new System.Drawing.Size(436, 240);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ucTaskActionSelector1_Load( object sender, System.EventArgs e )
		{
		}
	}
}
