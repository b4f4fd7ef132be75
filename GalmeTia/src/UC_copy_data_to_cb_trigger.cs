/*
 * Wizard panel for the copy-data-to-clipboard trigger: it adds one AdvancedOptionsTriggerBase
 * panel, tagged pn_copy_data_to_cb_trigger, to the inherited UC_base_trigger layout and overrides
 * none of the load, save or clear methods, so the base class handles the configuration.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Copy data to clipboard trigger wizard user interface
	/// </summary>
	public class UC_copy_data_to_cb_trigger : UC_base_trigger
	{
		private System.ComponentModel.Container components;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;

		public UC_copy_data_to_cb_trigger()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_copy_data_to_cb_trigger));
			this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
			this.SuspendLayout();
			// 
			// statesSelAllCombBox1
			// 
			resources.ApplyResources(this.statesSelAllCombBox1, "statesSelAllCombBox1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_copy_data_to_cb_trigger";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 57;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.DescriptionTopLocation = 114;
			this.Name = "UC_copy_data_to_cb_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
