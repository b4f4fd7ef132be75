using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia;
using System.Resources;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// The same selector with one extra step for password-change scripts, a generated password.
	/// </summary>
	public class UCTmplTrmChPwdInjItemSelector : UCTmplTrmInjItemSelector
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public UCTmplTrmChPwdInjItemSelector()
		{
			InitializeComponent();
			// Added after the base constructor has filled and cleared the list, so it comes last
			// and index 0 stays selected.
			listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(
				AsListBoxItem.ItemType.RndAditID, "aditi_cspwd"));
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmChPwdInjItemSelector));
			this.SuspendLayout();
			// 
			// UCTmplTrmChPwdInjItemSelector
			// 
			this.Name = "UCTmplTrmChPwdInjItemSelector";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
