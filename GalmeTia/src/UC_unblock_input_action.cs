/*
 * Action pane with no inputs of its own: it only applies localized resources and sets its tag and
 * description offset, so loading, saving and clearing fall entirely to BaseAction.
 */
using System.Windows.Forms;
using System.ComponentModel;
	
namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_unblock_input_action.
	/// </summary>
	public class UC_unblock_input_action : BaseAction
	{
        private System.ComponentModel.Container components = null;

		public UC_unblock_input_action()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_unblock_input_action));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.DescriptionTopLocation = 10;
            this.Name = "UC_unblock_input_action";
            this.Tag = "pn_unblock_input_action";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
