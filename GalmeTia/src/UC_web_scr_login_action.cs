using System.Windows.Forms;
using System.ComponentModel;
	
namespace GalmeTia
{
	/// <summary>
	/// Pane of the web login action (web_scr_login_action). The action has nothing of its own to
	/// edit; the base shows its description.
	/// </summary>
	public class UC_web_scr_login_action : BaseAction
	{
        private System.ComponentModel.Container components = null;

		public UC_web_scr_login_action()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_scr_login_action));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.DescriptionTopLocation = 10;
            this.Name = "UC_web_scr_login_action";
            this.Tag = "pn_web_scr_login_action";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
