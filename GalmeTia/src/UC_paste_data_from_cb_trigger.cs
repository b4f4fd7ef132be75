/*
 * Wizard panel for the paste-data-from-clipboard trigger: it adds one AdvancedOptionsTriggerBase
 * panel, tagged pn_paste_data_from_trigger, to the inherited UC_base_trigger layout and overrides
 * none of the load, save or clear methods, so the base class handles the configuration.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{	
	/// <summary>
	/// Paste data from clipboard trigger wizard user interface
	/// </summary>
	public class UC_paste_data_from_cb_trigger : UC_base_trigger
	{
		private System.ComponentModel.Container components;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;

		public UC_paste_data_from_cb_trigger()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_java_is_jvm_available_trigger));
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
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_paste_data_from_trigger";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 58;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.DescriptionTopLocation = 115;
			this.Name = "UC_java_is_jvm_available_trigger";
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
