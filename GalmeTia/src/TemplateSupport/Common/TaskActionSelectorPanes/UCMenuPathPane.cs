/*
 * Shows a caption label beside a text box for a menu path. Clicks on the text box are passed on as
 * TxtBxClicked, and the public genTextBox lets hosts read the path directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
	public class UCMenuPathPane : System.Windows.Forms.UserControl
	{
		#region Controls
		private System.Windows.Forms.Label		txtBxLbl;
		public  System.Windows.Forms.TextBox	genTextBox;
		#endregion

		#region Events
		public event System.EventHandler TxtBxClicked;
		#endregion

		private System.ComponentModel.IContainer		components;			// Required designer variable.

        public UCMenuPathPane()
		{
			InitializeComponent();
		}

		#region Event Helpers
		/// <summary>
		/// The text box is the sender, and nothing is raised when there are no subscribers.
		/// </summary>
		private void OnClicked( Object sender, System.EventArgs e )
		{
			if ( TxtBxClicked != null )
				TxtBxClicked( sender, e );
		}
		#endregion

		#region IDisposable Methods
		/// <summary>
		/// The designer container is disposed only when disposing explicitly, then the base class
		/// releases the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtBxLbl = new System.Windows.Forms.Label();
			this.genTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtBxLbl
			// 
			this.txtBxLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtBxLbl.Location = new System.Drawing.Point(0, 2);
			this.txtBxLbl.Name = "txtBxLbl";
			this.txtBxLbl.Size = new System.Drawing.Size(84, 28);
			this.txtBxLbl.TabIndex = 18;
			this.txtBxLbl.Text = "Menu path  (e.g. File/New..)";
			// 
			// genTextBox
			// 
			this.genTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.genTextBox.Location = new System.Drawing.Point(84, 5);
			this.genTextBox.Name = "genTextBox";
			this.genTextBox.Size = new System.Drawing.Size(90, 20);
			this.genTextBox.TabIndex = 17;
			this.genTextBox.Click += new System.EventHandler(this.OnClicked);
			// 
			// UCMenuPathPane
			// 
			this.Controls.Add(this.txtBxLbl);
			this.Controls.Add(this.genTextBox);
			this.Name = "UCMenuPathPane";
			this.Size = new System.Drawing.Size(176, 30);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion

		#endregion
	}
}
