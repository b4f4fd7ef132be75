#pragma warning disable
namespace GalmeTia
{
	partial class UC_wnd_menu_click_trigger
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_menu_click_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_lblMenuPath = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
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
			// m_lblMenuPath
			// 
			resources.ApplyResources(this.m_lblMenuPath, "m_lblMenuPath");
			this.m_lblMenuPath.Name = "m_lblMenuPath";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.Tag = "ct_menu_path";
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_wnd_menu_click_trigger";
			// 
			// UC_wnd_menu_click_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 343;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.Controls.Add(this.m_lblMenuPath);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 404;
			this.Name = "UC_wnd_menu_click_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.textBox1, 0);
			this.Controls.SetChildIndex(this.m_lblMenuPath, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblMenuPath;
		private System.Windows.Forms.TextBox textBox1;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
	}
}
#pragma warning restore
