using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Stacks registered child controls top to bottom by their position number.
	/// </summary>
	public class AsTaskView : System.Windows.Forms.UserControl
	{
		//Control hash table - key: position number, value: Control instance with controlID
		// get instance GetControlAtPos(), all display should accordingly use given position
		// of a control while instantiating, even if it is temporary control.
		private Hashtable m_hsControlPos;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public AsTaskView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_hsControlPos = new Hashtable();
		}

		//Adds the given control & position in hash table
		public void AddControlAtPos(Control ctrl, int nPos)
		{
			// Reusing a position replaces the stored control, but the old one stays in Controls.
			m_hsControlPos[nPos] = ctrl;
			if (!Controls.Contains(ctrl))
				Controls.Add(ctrl);
		}

		//Return the control under given position
		public Control GetControlAtPos(int nPos)
		{
			if (m_hsControlPos.Contains(nPos))
				return (Control)m_hsControlPos[nPos];
			else
				return null;
		}

		// Refresh the whole view, this function goes thorough the control, hidden controls should
		// be made Invisible = false then only it will be considered here, visible ones gets displayed 
		// accordingly.
		// This will be called initially and also when a control is made visible/invisible/sizechnaged.
		public void RefreshView()
		{
			// Set the control's top and width based on position
			Control attControl;

			int nTop = 0;
			int nLeft = 0;
			// The loop runs to Count, so positions must be 0..Count-1 with no gaps; a control
			// stored at a position of Count or higher is never laid out.
			for(int i = 0; i < m_hsControlPos.Count; i++)
			{
				if (m_hsControlPos.Contains(i))
				{
					attControl = (Control)m_hsControlPos[i];
					if (attControl.Visible)
					{
						attControl.Top = nTop;
						attControl.Left = nLeft;
						// Each visible control takes the full panel width and is placed directly
						// below the previous one.
						attControl.Width = this.Size.Width;
						nTop = nTop + attControl.Size.Height;
					}
				}
			}
			// The panel height becomes the sum of the visible heights, so with no visible control
			// it shrinks to 0.
			this.Height = nTop;

		}

		private void AsTaskView_Resize(object sender, System.EventArgs e)
		{
			// Exceptions from the layout pass are swallowed so that a resize never fails.
			try
			{
				RefreshView();
			}
			catch(Exception )
			{
			}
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Things to remember:
			//
			// Set 'AutoScaleMode' to 'Inherit' so that it doesn't adjust itself to fullscreen resolution
			//
			this.SuspendLayout();
			// 
			// AsTaskView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "AsTaskView";
			this.Size = new System.Drawing.Size(392, 150);
			this.Resize += new System.EventHandler(this.AsTaskView_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
