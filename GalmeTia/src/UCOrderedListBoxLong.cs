using System;

namespace GalmeTia
{
	/// <summary>
	/// Taller ordered list, with its buttons beside the list, that reports changes of the chosen
	/// entry.
	/// </summary>
	public class UCOrderedListBoxLong : UCOrderedListBox
	{
		/// <summary>
		/// Raised when another entry of the list is chosen.
		/// </summary>
		public event EventHandler OnListboxIndexChanged;

		public UCOrderedListBoxLong()
		{
			InitializeComponent();
		}

		private void listBoxTarget_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (OnListboxIndexChanged != null)
				OnListboxIndexChanged(this, e);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOrderedListBoxLong));
			this.SuspendLayout();
			// 
			// listBoxTarget
			// 
			resources.ApplyResources(this.listBoxTarget, "listBoxTarget");
			this.listBoxTarget.SelectedIndexChanged += new System.EventHandler(this.listBoxTarget_SelectedIndexChanged);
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
			// UCOrderedListBoxLong
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UCOrderedListBoxLong";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
