using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that captures a changed password through the observer's dialog. Its node
	/// holds what the capture through the observer's dialog holds (the bag, the parent window
	/// signature, the save choice, the dialog icon and the authentication service information),
	/// so the capture pane edits it; nothing is added here.
	/// </summary>
	public class UC_observer_dlg_change_password_action : UC_observer_dlg_capture_action
	{
		private System.ComponentModel.Container components = null;

		public UC_observer_dlg_change_password_action()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Support
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_observer_dlg_change_password_action));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UC_observer_dlg_change_password_action";
			this.Tag = "pn_observer_dlg_change_password_action";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
