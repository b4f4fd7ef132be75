/*
 * Gives the inherited ordered list box a terminal layout. InitializeComponent only moves and
 * resizes buttons and the list that the base class creates, so base construction must run first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TemplateSupport.Terminal
{
	public class UCTmplTrmOrderedListBox : GalmeTia.Wizard.UCTmplOrderedListBox
	{

		private System.ComponentModel.IContainer components;

        public UCTmplTrmOrderedListBox()
		{
			InitializeComponent();
		}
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
            this.SuspendLayout();
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(61, 112);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(143, 112);
            this.buttonDown.Size = new System.Drawing.Size(76, 24);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(0, 58);
            // 
            // listBoxTarget
            // 
            this.listBoxTarget.Location = new System.Drawing.Point(60, 0);
            this.listBoxTarget.Size = new System.Drawing.Size(161, 108);
            // 
            // UCTmplTrmOrderedListBox
            // 
            this.Name = "UCTmplTrmOrderedListBox";
            this.Size = new System.Drawing.Size(231, 136);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
