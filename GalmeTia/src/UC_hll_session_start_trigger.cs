using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Panel of the trigger that fires when an HLLAPI session starts. The short and long names of
	/// the session are in its advanced options.
	/// </summary>
	public class UC_hll_session_start_trigger : UC_base_trigger
	{
		private AdvancedOptionsHllSessionStartTrigger advancedOptionsHllSessionStartTrigger1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_hll_session_start_trigger()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_hll_session_start_trigger));
			this.advancedOptionsHllSessionStartTrigger1 = new AdvancedOptionsHllSessionStartTrigger();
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
			// advancedOptionsHllSessionStartTrigger1
			// 
			this.advancedOptionsHllSessionStartTrigger1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsHllSessionStartTrigger1, "advancedOptionsHllSessionStartTrigger1");
			this.advancedOptionsHllSessionStartTrigger1.Name = "advancedOptionsHllSessionStartTrigger1";
			this.advancedOptionsHllSessionStartTrigger1.Tag = "pn_hll_session_start_trigger";
			// 
			// UC_hll_session_start_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 58;
			this.Controls.Add(this.advancedOptionsHllSessionStartTrigger1);
			this.DescriptionTopLocation = 115;
			this.Name = "UC_hll_session_start_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.advancedOptionsHllSessionStartTrigger1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
