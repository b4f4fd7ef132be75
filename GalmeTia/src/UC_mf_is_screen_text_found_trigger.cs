using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Panel of the trigger that fires when text is found on the mainframe screen. The text
	/// sections are child nodes of the trigger; the polling is in its advanced options.
	/// </summary>
	public class UC_mf_is_screen_text_found_trigger : UC_base_trigger
	{
		private AdvancedOptionsIsScreenTextFoundTrigger advancedOptionsIsScreenTextFoundTrigger1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_mf_is_screen_text_found_trigger()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_mf_is_screen_text_found_trigger));
			this.advancedOptionsIsScreenTextFoundTrigger1 = new AdvancedOptionsIsScreenTextFoundTrigger();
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
			// advancedOptionsIsScreenTextFoundTrigger1
			// 
			this.advancedOptionsIsScreenTextFoundTrigger1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsIsScreenTextFoundTrigger1, "advancedOptionsIsScreenTextFoundTrigger1");
			this.advancedOptionsIsScreenTextFoundTrigger1.Name = "advancedOptionsIsScreenTextFoundTrigger1";
			this.advancedOptionsIsScreenTextFoundTrigger1.Tag = "pn_mf_is_screen_text_found_trigger";
			// 
			// UC_mf_is_screen_text_found_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 58;
			this.Controls.Add(this.advancedOptionsIsScreenTextFoundTrigger1);
			this.DescriptionTopLocation = 115;
			this.Name = "UC_mf_is_screen_text_found_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.advancedOptionsIsScreenTextFoundTrigger1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
