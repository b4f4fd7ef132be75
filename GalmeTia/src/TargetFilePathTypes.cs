using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// A UserControl that allows user to select a path type. It shows a radio buttons
	/// with the available path types. The control saves the path type in an XML
	/// format
	/// </summary>
	public class TargetFilePathTypes : GalmeTia.FilePathTypes
	{
		private System.ComponentModel.IContainer components;

		public TargetFilePathTypes()
		{
			InitializeComponent();			
		}

		/// <summary>
		/// Overrides the element name used by the base class, so the target path type is saved
		/// under its own element rather than sharing one with the source path type.
		/// </summary>
		override protected string PathTypeElementName
		{
			get	{ return "target_path_types";}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed designer container is released here, and only on an explicit
			// Dispose; the base class releases the rest.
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
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_llTopTextLine
			// 
			this.m_llTopTextLine.Size = new System.Drawing.Size(106, 13);
			this.m_llTopTextLine.Text = "Target file path types";
			// 
			// TargetFilePathTypes
			// 
			this.Name = "TargetFilePathTypes";
			this.Tag = "pn_target_file_path_types";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
