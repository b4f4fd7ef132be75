using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that moves data from one place to another: the source ("from") and the
	/// destination ("to") of its first data transfer item, each edited by its own section.
	/// </summary>
	public class UC_data_transfer_action : BaseAction
	{
		private GalmeTia.DataTransferFrom dataTransferFrom1;
		private GalmeTia.DataTransferTo dataTransferTo1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_data_transfer_action()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_data_transfer_action));
			this.dataTransferFrom1 = new GalmeTia.DataTransferFrom();
			this.dataTransferTo1 = new GalmeTia.DataTransferTo();
			this.SuspendLayout();
			// 
			// dataTransferFrom1
			// 
			this.dataTransferFrom1.ChildItemCount = 0;
			resources.ApplyResources(this.dataTransferFrom1, "dataTransferFrom1");
			this.dataTransferFrom1.Name = "dataTransferFrom1";
			this.dataTransferFrom1.Tag = "pn_data_transfer_items";
			// 
			// dataTransferTo1
			// 
			this.dataTransferTo1.ChildItemCount = 0;
			resources.ApplyResources(this.dataTransferTo1, "dataTransferTo1");
			this.dataTransferTo1.Name = "dataTransferTo1";
			this.dataTransferTo1.Tag = "pn_data_transfer_items";
			// 
			// UC_data_transfer_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.dataTransferTo1);
			this.Controls.Add(this.dataTransferFrom1);
			this.DescriptionTopLocation = 146;
			this.Name = "UC_data_transfer_action";
			this.Tag = "pn_data_transfer_action";
			this.Controls.SetChildIndex(this.dataTransferFrom1, 0);
			this.Controls.SetChildIndex(this.dataTransferTo1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
