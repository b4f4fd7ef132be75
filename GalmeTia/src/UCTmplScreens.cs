/*
 * Wizard page that offers four tasks. Each radio button is enabled only when the current site's
 * application type supports its task and, for logon, change password and logoff, when the wizard
 * state does not already record that task. ClearPane sets the enabled flags, checks the first
 * enabled button in a fixed order, and shows a no-task label when none is enabled.
 * GetSelectedAction ignores disabled buttons, ReflectPaneToState stores its result, and
 * ReportUserInput allows Next only when it is not sat_none.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia.Wizard;

namespace GalmeTia
{
	/// <summary>
	/// Wizard page where the task to automate is chosen: logon, change password, logoff or
	/// another task. Only the tasks the application type supports are offered, and a task the
	/// access profile already has is not offered again.
	/// </summary>
	public class UCTmplScreens : BasePaneSupport
	{
		private System.Windows.Forms.Label labelTask;
		private System.Windows.Forms.GroupBox taskGroupBox;
		private System.Windows.Forms.RadioButton rbLogon;
		private System.Windows.Forms.RadioButton rbChangePwd;
		private System.Windows.Forms.RadioButton rbLogoff;
		private System.Windows.Forms.RadioButton rbOtherTasks;
		private System.Windows.Forms.Label labelNoTask;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Action of each radio button.
		/// </summary>
		private Hashtable m_htActionOfButton = new Hashtable();

		public UCTmplScreens()
		{
			InitializeComponent();
			m_htActionOfButton[rbLogon] = WizardState.ScreenActionType.sat_login;
			m_htActionOfButton[rbChangePwd] = WizardState.ScreenActionType.sat_change_pwd;
			m_htActionOfButton[rbLogoff] = WizardState.ScreenActionType.sat_logoff;
			m_htActionOfButton[rbOtherTasks] = WizardState.ScreenActionType.sat_other_tasks;
		}

		#region Pane Support
		/// <summary>
		/// Offers the tasks of the application type that the profile does not have yet and checks
		/// the first one offered.
		/// </summary>
		public override void ClearPane(WizardState ws)
		{
			SsoSiteSimpleSupport ss = ws.CurrentSsoSite;
			// Window, web and mainframe types are the only ones offered all four tasks.
			bool bWndWebOrMf = ss.IsAppTypeWndWeb() || ss.IsAppTypeMf();

			// Logon needs only a known type. A type for which only IsAppTypeTty is true is offered
			// logon and change password, and one for which only IsAppTypeWebOD is true is offered
			// logon and logoff.
			rbLogon.Enabled = !ss.IsAppTypeUnknown() && !ws.HasLoginTask;
			rbChangePwd.Enabled = (bWndWebOrMf || ss.IsAppTypeTty()) && !ws.HasChPwdTask;
			rbLogoff.Enabled = (bWndWebOrMf || ss.IsAppTypeWebOD()) && !ws.HasLogoffTask;
			// Several other tasks may be added to one profile.
			rbOtherTasks.Enabled = bWndWebOrMf;

			// Clears every check first, so a check left from an earlier visit, perhaps on a button
			// now disabled, cannot stay.
			foreach (RadioButton rb in m_htActionOfButton.Keys)
			{
				rb.Checked = false;
			}
			// A fixed array is used instead of the hashtable so the default is always the first
			// offered task in the order logon, change password, logoff, other.
			foreach (RadioButton rb in new RadioButton[] { rbLogon, rbChangePwd, rbLogoff, rbOtherTasks })
			{
				if (rb.Enabled)
				{
					rb.Checked = true;
					break;
				}
			}
			// The label shows only when no button is enabled, because the loop above checks a
			// button whenever one is enabled.
			labelNoTask.Visible = GetSelectedAction() == WizardState.ScreenActionType.sat_none;
			ReportUserInput(null);
		}

		public override void RefreshPaneFromState(WizardState ws)
		{
			// Enabled flags are not recomputed here, and when the stored action matches no button
			// (sat_none), the current checks stay as they are.
			foreach (DictionaryEntry de in m_htActionOfButton)
			{
				if ((WizardState.ScreenActionType)de.Value == ws.CurrentScreenAction)
				{
					((RadioButton)de.Key).Checked = true;
				}
			}
			ReportUserInput(null);
		}

		public override void ReflectPaneToState(WizardState ws)
		{
			ws.CurrentScreenAction = GetSelectedAction();
		}

		public override void ReportUserInput(EventArgs e)
		{
			if (GetSelectedAction() != WizardState.ScreenActionType.sat_none)
			{
				OnMinUserInputAvlbl(e);
			}
			else
			{
				OnMinUserInputNotAvlbl(e);
			}
		}
		#endregion Pane Support

		/// <summary>
		/// The checked task, or sat_none when no offered task is checked.
		/// </summary>
		private WizardState.ScreenActionType GetSelectedAction()
		{
			foreach (DictionaryEntry de in m_htActionOfButton)
			{
				RadioButton rb = (RadioButton)de.Key;
				// A checked but disabled button counts as no selection.
				if (rb.Checked && rb.Enabled)
				{
					return (WizardState.ScreenActionType)de.Value;
				}
			}
			return WizardState.ScreenActionType.sat_none;
		}

		/// <summary>
		/// Runs for the button losing its check as well as for the one gaining it.
		/// </summary>
		private void taskRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			ReportUserInput(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplScreens));
			this.labelTask = new System.Windows.Forms.Label();
			this.taskGroupBox = new System.Windows.Forms.GroupBox();
			this.rbLogon = new System.Windows.Forms.RadioButton();
			this.rbChangePwd = new System.Windows.Forms.RadioButton();
			this.rbLogoff = new System.Windows.Forms.RadioButton();
			this.rbOtherTasks = new System.Windows.Forms.RadioButton();
			this.labelNoTask = new System.Windows.Forms.Label();
			this.taskGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTask
			// 
			resources.ApplyResources(this.labelTask, "labelTask");
			this.labelTask.Name = "labelTask";
			// 
			// taskGroupBox
			// 
			this.taskGroupBox.Controls.Add(this.rbLogon);
			this.taskGroupBox.Controls.Add(this.rbChangePwd);
			this.taskGroupBox.Controls.Add(this.rbLogoff);
			this.taskGroupBox.Controls.Add(this.rbOtherTasks);
			resources.ApplyResources(this.taskGroupBox, "taskGroupBox");
			this.taskGroupBox.Name = "taskGroupBox";
			this.taskGroupBox.TabStop = false;
			// 
			// rbLogon
			// 
			resources.ApplyResources(this.rbLogon, "rbLogon");
			this.rbLogon.Name = "rbLogon";
			this.rbLogon.CheckedChanged += new System.EventHandler(this.taskRadioButton_CheckedChanged);
			// 
			// rbChangePwd
			// 
			resources.ApplyResources(this.rbChangePwd, "rbChangePwd");
			this.rbChangePwd.Name = "rbChangePwd";
			this.rbChangePwd.CheckedChanged += new System.EventHandler(this.taskRadioButton_CheckedChanged);
			// 
			// rbLogoff
			// 
			resources.ApplyResources(this.rbLogoff, "rbLogoff");
			this.rbLogoff.Name = "rbLogoff";
			this.rbLogoff.CheckedChanged += new System.EventHandler(this.taskRadioButton_CheckedChanged);
			// 
			// rbOtherTasks
			// 
			resources.ApplyResources(this.rbOtherTasks, "rbOtherTasks");
			this.rbOtherTasks.Name = "rbOtherTasks";
			this.rbOtherTasks.CheckedChanged += new System.EventHandler(this.taskRadioButton_CheckedChanged);
			// 
			// labelNoTask
			// 
			resources.ApplyResources(this.labelNoTask, "labelNoTask");
			this.labelNoTask.Name = "labelNoTask";
			// 
			// UCTmplScreens
			// 
			this.Controls.Add(this.labelTask);
			this.Controls.Add(this.taskGroupBox);
			this.Controls.Add(this.labelNoTask);
			this.Name = "UCTmplScreens";
			resources.ApplyResources(this, "$this");
			this.taskGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
