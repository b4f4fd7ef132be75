using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Signature editor panel for a trigger that fires when the right mouse button is pressed on a
	/// window. The click type and the message filter are in its advanced options.
	/// </summary>
	public class UC_wnd_rbutton_trigger : UC_base_trigger_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsButtonDownTrigger advancedOptionsButtonDownTrigger1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_wnd_rbutton_trigger()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_rbutton_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.advancedOptionsButtonDownTrigger1 = new AdvancedOptionsButtonDownTrigger();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// advancedOptionsButtonDownTrigger1
			// 
			this.advancedOptionsButtonDownTrigger1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsButtonDownTrigger1, "advancedOptionsButtonDownTrigger1");
			this.advancedOptionsButtonDownTrigger1.Name = "advancedOptionsButtonDownTrigger1";
			this.advancedOptionsButtonDownTrigger1.Tag = "pn_wnd_rbutton_down_trigger";
			// 
			// UC_wnd_rbutton_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 291;
			this.Controls.Add(this.advancedOptionsButtonDownTrigger1);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 351;
			this.Name = "UC_wnd_rbutton_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.advancedOptionsButtonDownTrigger1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
