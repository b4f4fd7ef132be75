/*
 * Welcome page made only of four labels whose text and placement come from the class's resources.
 * It overrides no pane method, so its behaviour in the wizard is whatever BasePaneSupport
 * provides.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// First page of the access profile generator: says what the generator does. It takes no
	/// input, so Next is always available.
	/// </summary>
	public class UCTmplStartPage : BasePaneSupport
	{
		private System.Windows.Forms.Label labelWelcome;
		private System.Windows.Forms.Label labelIntro;
		private System.Windows.Forms.Label labelSteps;
		private System.Windows.Forms.Label labelContinue;
		private System.ComponentModel.IContainer components = null;

		public UCTmplStartPage()
		{
			InitializeComponent();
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
		/// <summary>
		/// Nothing is set in code beyond names, so changing this page's wording or layout means
		/// editing its resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplStartPage));
			this.labelWelcome = new System.Windows.Forms.Label();
			this.labelIntro = new System.Windows.Forms.Label();
			this.labelSteps = new System.Windows.Forms.Label();
			this.labelContinue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelWelcome
			// 
			resources.ApplyResources(this.labelWelcome, "labelWelcome");
			this.labelWelcome.Name = "labelWelcome";
			// 
			// labelIntro
			// 
			resources.ApplyResources(this.labelIntro, "labelIntro");
			this.labelIntro.Name = "labelIntro";
			// 
			// labelSteps
			// 
			resources.ApplyResources(this.labelSteps, "labelSteps");
			this.labelSteps.Name = "labelSteps";
			// 
			// labelContinue
			// 
			resources.ApplyResources(this.labelContinue, "labelContinue");
			this.labelContinue.Name = "labelContinue";
			// 
			// UCTmplStartPage
			// 
			this.Controls.Add(this.labelWelcome);
			this.Controls.Add(this.labelIntro);
			this.Controls.Add(this.labelSteps);
			this.Controls.Add(this.labelContinue);
			this.Name = "UCTmplStartPage";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		#endregion
	}
}
