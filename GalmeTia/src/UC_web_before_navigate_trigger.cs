using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Panel of the trigger that fires when the browser is about to go to another address. It has
	/// no settings of its own besides the advanced options.
	/// </summary>
	public class UC_web_before_navigate_trigger : UC_base_trigger
	{
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_before_navigate_trigger()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_before_navigate_trigger));
			this.advancedOptionsTriggerBase1 = new AdvancedOptionsTriggerBase();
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
			this.advancedOptionsTriggerBase1.Tag = "pn_web_before_navigate_trigger";
			// 
			// UC_web_before_navigate_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 58;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.DescriptionTopLocation = 115;
			this.Name = "UC_web_before_navigate_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
