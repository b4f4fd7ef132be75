using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for frmMainFrameDisplay.
	/// </summary>
	public class frmMainFrameDisplay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMainFrameDisplay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// One row for each line of a 25-line screen, numbered from 1.
			for( int nCount = 1; nCount <= 25 ; nCount = nCount + 1 )
			{
				ListViewItem oItem = new ListViewItem( nCount.ToString() );
				listView1.Items.Add( oItem );
			}
			// One 25-pixel column for each of 80 screen columns, numbered from 1.
			for( int nCount = 1; nCount <= 80 ; nCount = nCount + 1 )
			{
				ColumnHeader header = new ColumnHeader();
				header.Text = nCount.ToString();
				header.Width = 25;
				listView1.Columns.Add( header );
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(456, 374);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// frmMainFrameDisplay
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 374);
			this.Controls.Add(this.listView1);
			this.Name = "frmMainFrameDisplay";
			this.Text = "frmMainFrameDisplay";
			this.Load += new System.EventHandler(this.frmMainFrameDisplay_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMainFrameDisplay_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
