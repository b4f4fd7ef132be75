using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
	/// <summary>
	/// Summary description for UCTmplTxtBoxPane.
	/// </summary>
	public class UCTmplTxtBoxPane : System.Windows.Forms.UserControl
	{
		public event EventHandler TxtBxClicked;
		private System.Windows.Forms.Label txtBxLbl;
		/// <summary>
		/// Public so the hosting pane can read and set the text directly.
		/// </summary>
		public System.Windows.Forms.TextBox genTextBox;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Default Constructor
		/// </summary>
		public UCTmplTxtBoxPane()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Forwards the inner text box's Click so the sender seen by subscribers is the text box
		/// itself, not this pane.
		/// </summary>
		private void OnClicked( object sender, EventArgs e )
		{
			// With no subscribers the click is dropped; the null check avoids invoking an empty
			// delegate.
			if ( TxtBxClicked != null )
			{
				TxtBxClicked( sender, e );
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.txtBxLbl = new System.Windows.Forms.Label();
			this.genTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtBxLbl
			// 
			this.txtBxLbl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtBxLbl.Location = new System.Drawing.Point(0, 9);
			this.txtBxLbl.Name = "txtBxLbl";
			this.txtBxLbl.TabIndex = 18;
			this.txtBxLbl.Text = "Text:";
			this.txtBxLbl.Size = new System.Drawing.Size(31, 15);
			// 
			// genTextBox
			// 
			this.genTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.genTextBox.Location = new System.Drawing.Point(33, 5);
			this.genTextBox.Name = "genTextBox";
			this.genTextBox.TabIndex = 17;
			this.genTextBox.Size = new System.Drawing.Size(141, 20);
			this.genTextBox.Click += new EventHandler(OnClicked);
			// 
			// UCTmplTxtBoxPane
			// 
			this.Controls.Add(this.txtBxLbl);
			this.Controls.Add(this.genTextBox);
			this.Name = "UCTmplTxtBoxPane";
			this.Size = new System.Drawing.Size(176, 30);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
