/*
 * A wizard pane that lets the user build a list of task actions for one screen of the current
 * site, and copies that list between the pane and the WizardState. ClearPane resets the selector
 * and sets the title and the MF-only execution options. RefreshPaneFromState loads the list from a
 * stored screen, and ReflectPaneToState writes it back; each chooses its path by application type.
 * The target screen is the last entry of the screen list, except for WndWeb screens in edit mode,
 * where the edit arguments give its index. Each change in the selector's count calls
 * ReportUserInput, which tells the wizard whether at least one action exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalmeTia.Wizard;

namespace GalmeTia.TemplateSupport.Common
{
    public class UCTaskActions : BasePaneSupport
    {
        private GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes.UCTaskActionSelector ucTaskActionSelector1;
        private System.Windows.Forms.Label titleLabel;
        /// <summary>
        /// These radio buttons are shown only for MF automation actions, and only onceRadBut's
        /// state is stored, as the screen's ExecActionsOnce.
        /// </summary>
        private System.Windows.Forms.RadioButton evryTimeRadBut;
        private System.Windows.Forms.RadioButton onceRadBut;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label execOptionLbl;

        public UCTaskActions()
        {
            InitializeComponent();
        }

        public override void ClearPane(WizardState ws)
        {
            // Marks the pane as starting from a blank screen; RefreshPaneFromState sets this back
            // to true.
            UseExistingScreen = false;

            this.ucTaskActionSelector1.Clear();
            this.ucTaskActionSelector1.EnableControlsByAppType(ws.CurrentSsoSite.AppType);
            this.ucTaskActionSelector1.SetApplicationType(ws.CurrentSsoSite.AppType);
            // The title stays empty when the action is neither logoff nor automation.
            string title = "";
            if (ws.IsActionLogoff())
                title = GalmeTia.ASResourceProvider.GetInstance().GetString("AS_RES_AddActionsForLogoff");
            else if (ws.IsActionAutomation())
                title = GalmeTia.ASResourceProvider.GetInstance().GetString("AS_RES_AddActionsForAutomation");

            this.titleLabel.Text = title;

            //Show MF-specific options only if it is an Automation Action for an MF Application
            if (ws.IsActionAutomation() && ws.CurrentSsoSite.IsAppTypeMf())
            {
                onceRadBut.Show();
                execOptionLbl.Show();
                evryTimeRadBut.Show();
                // Every time is the default after each clear, so ExecActionsOnce is saved as false
                // unless the user picks the other option.
                evryTimeRadBut.Checked = true;                
            }
            else
            {
                onceRadBut.Hide();
                execOptionLbl.Hide();
                evryTimeRadBut.Hide();
            }
        }

        public override void RefreshPaneFromState(WizardState ws)
        {
            UseExistingScreen = true;

            // Only WndWeb and MF sites load stored actions; for any other type the selector's list
            // is left as it is.
            if (ws.CurrentSsoSite.IsAppTypeWndWeb())
            {
                RefreshWndWebPaneFromState(ws);
            }
            else if (ws.CurrentSsoSite.IsAppTypeMf())
            {
                RefreshMFPaneFromState(ws);
            }
        }

        public override void ReflectPaneToState(WizardState ws)
        {
            // WebOD is handled here as well, although RefreshPaneFromState has no WebOD branch.
            if (ws.CurrentSsoSite.IsAppTypeWndWeb())
            {
                ReflectWndWebPaneToState(ws);
            }
            else if (ws.CurrentSsoSite.IsAppTypeMf())
            {
                ReflectMFPaneToState(ws);
            }
            else if (ws.CurrentSsoSite.IsAppTypeWebOD())
            {
                ReflectWebODPaneToState(ws);
            }
        }

        public override void ReportUserInput(System.EventArgs e)
        {
            // The wizard treats minimum input as present once the selector holds one or more
            // actions; an empty list reports it as missing.
            if (this.ucTaskActionSelector1.ActionsList.Count > 0)
            {
                OnMinUserInputAvlbl(e);
            }
            else
            {
                OnMinUserInputNotAvlbl(e);
            }
        }

        private void RefreshWndWebPaneFromState(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);

            if (screens != null && screens.Count > 0)
            {
                // GetCurrentScreen picks the edited screen in edit mode, or the last one
                // otherwise.
                Wizard.WndWebLogoffScreen screen = GetCurrentScreen(ws);

                if (screen != null)
                {
                    // Clearing first stops a second refresh from adding the same items twice.
                    this.ucTaskActionSelector1.ActionsList.Clear();
                
                    foreach (AsListBoxItem item in screen.Tasks)
                    {
                        this.ucTaskActionSelector1.ActionsList.Add(item);
                    }
                }
            }
        }

        private void RefreshMFPaneFromState(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);

            if (screens != null && screens.Count > 0)
            {
                // MF screens are taken from the end of the list, with no edit-index lookup.
                Wizard.MFAutomationScreen screen = (Wizard.MFAutomationScreen)screens[screens.Count - 1];

                if (screen != null)
                {
                    this.ucTaskActionSelector1.ActionsList.Clear();
                
                    foreach (AsListBoxItem item in screen.Tasks)
                    {
                        this.ucTaskActionSelector1.ActionsList.Add(item);
                    }

                    // Restores the execution option; checking onceRadBut unchecks evryTimeRadBut
                    // because both sit in the same container.
                    onceRadBut.Checked = screen.ExecActionsOnce;
                }
            }
        }

        private void ReflectWndWebPaneToState(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);

            if (screens != null && screens.Count > 0)
            {
                WndWebLogoffScreen screen = GetCurrentScreen(ws);

                if (screen != null)
                {
                    // A new ArrayList is built, so later changes to the selector's list do not
                    // alter the stored list until the pane is reflected again; the items
                    // themselves are shared.
                    screen.Tasks = new System.Collections.ArrayList(this.ucTaskActionSelector1.ActionsList);
                }
            }
        }

        private void ReflectWebODPaneToState(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);

            if (screens != null && screens.Count > 0)
            {
                OdLogoffScreen screen = (OdLogoffScreen)screens[screens.Count - 1];

                if (screen != null)
                {
                    screen.Tasks = new System.Collections.ArrayList(this.ucTaskActionSelector1.ActionsList);
                }
            }
        }

        private void ReflectMFPaneToState(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);

            if (screens != null && screens.Count > 0)
            {
                Wizard.MFAutomationScreen screen = (Wizard.MFAutomationScreen)screens[screens.Count - 1];

                if (screen != null)
                {
                    screen.Tasks = new System.Collections.ArrayList(this.ucTaskActionSelector1.ActionsList);
                    screen.ExecActionsOnce = onceRadBut.Checked;
                    // For a logoff action the same screen object is also flagged as the last
                    // logoff screen, which requires it to be an MFLogoffScreen at run time.
                    if (ws.IsActionLogoff())
                        ((Wizard.MFLogoffScreen)(object)screen).IsLastScreenForLogoff = true;
                }
            }
        }

        private WndWebLogoffScreen GetCurrentScreen(WizardState ws)
        {
            System.Collections.ArrayList screens = GetScreens(ws);
            WndWebLogoffScreen screen = null;

            // In edit mode ScrIndex picks the screen; an index outside 0 to Count-1 returns null,
            // and callers then do nothing.
            if (ws.EditClickArgs != null && ws.EditClickArgs.IsActionEdit())
            {
                int index = ws.EditClickArgs.ScrIndex;

                if (index > -1 && index < screens.Count)
                {
                    screen = (WndWebLogoffScreen)screens[index];
                }
            }
            else
            {
                // Callers have already checked that the list is not empty, so the last entry
                // exists.
                screen = (WndWebLogoffScreen)screens[screens.Count - 1];
            }

            return screen;
        }

        /// <summary>
        /// Raised when the number of actions in the selector changes, so the wizard's input state
        /// follows additions and removals.
        /// </summary>
        private void ucTaskActionSelector1_CountChanged(object sender, System.EventArgs e)
        {
            ReportUserInput(e);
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

        /// <summary>
        /// Text, positions and sizes come from the resource file through ApplyResources; the
        /// selector's CountChanged event is hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskActions));
            this.ucTaskActionSelector1 = new GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes.UCTaskActionSelector();
            this.titleLabel = new System.Windows.Forms.Label();
            this.evryTimeRadBut = new System.Windows.Forms.RadioButton();
            this.onceRadBut = new System.Windows.Forms.RadioButton();
            this.execOptionLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ucTaskActionSelector1
            // 
            this.ucTaskActionSelector1.FlipForBidi = true;
            this.ucTaskActionSelector1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTaskActionSelector1, "ucTaskActionSelector1");
            this.ucTaskActionSelector1.Name = "ucTaskActionSelector1";
            this.ucTaskActionSelector1.CountChanged += new System.EventHandler(this.ucTaskActionSelector1_CountChanged);
            this.ucTaskActionSelector1.Load += new System.EventHandler(this.ucTaskActionSelector1_Load);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // evryTimeRadBut
            // 
            resources.ApplyResources(this.evryTimeRadBut, "evryTimeRadBut");
            this.evryTimeRadBut.Name = "evryTimeRadBut";
            this.evryTimeRadBut.TabStop = true;
            this.evryTimeRadBut.UseVisualStyleBackColor = true;
            // 
            // onceRadBut
            // 
            resources.ApplyResources(this.onceRadBut, "onceRadBut");
            this.onceRadBut.Name = "onceRadBut";
            this.onceRadBut.TabStop = true;
            this.onceRadBut.UseVisualStyleBackColor = true;
            // 
            // execOptionLbl
            // 
            resources.ApplyResources(this.execOptionLbl, "execOptionLbl");
            this.execOptionLbl.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.execOptionLbl.Name = "execOptionLbl";
            // 
            // UCTaskActions
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.evryTimeRadBut);
            this.Controls.Add(this.onceRadBut);
            this.Controls.Add(this.execOptionLbl);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.ucTaskActionSelector1);
            this.Name = "UCTaskActions";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void ucTaskActionSelector1_Load(object sender, EventArgs e)
        {
        }
    }
}
