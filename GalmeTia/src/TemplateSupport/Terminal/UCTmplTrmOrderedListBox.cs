using GalmeTia.Wizard;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace GalmeTia.TemplateSupport.Terminal
{
	/// <summary>
	/// A subclass of GalmeTia.UCOrderedListBox.
	/// </summary>
	public class UCTmplTrmOrderedListBox : GalmeTia.UCOrderedListBox
	{
		/// <summary>
		/// Gap in pixels below the list. A list ending at 120 puts the buttons' tops at 125.
		/// </summary>
		private const int m_cnBottomMargin = 5;
		private System.ComponentModel.IContainer components;

		public UCTmplTrmOrderedListBox()
		{
			// Runs after the base constructor has built the inherited list and buttons.
			ResetTopPositionsOfButtons();
		}

		// needed because we resize (not move) this UC, sadly
		private void ResetTopPositionsOfButtons()
		{
			buttonUp.Top = buttonDown.Top = buttonRemove.Top
				= listBoxTarget.Bottom + m_cnBottomMargin;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTrmOrderedListBox));
			this.SuspendLayout();
			// 
			// buttonUp
			// 
			resources.ApplyResources(this.buttonUp, "buttonUp");
			// 
			// buttonDown
			// 
			resources.ApplyResources(this.buttonDown, "buttonDown");
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			// 
			// listBoxTarget
			// 
			resources.ApplyResources(this.listBoxTarget, "listBoxTarget");
			// 
			// UCTmplTrmOrderedListBox
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UCTmplTrmOrderedListBox";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
