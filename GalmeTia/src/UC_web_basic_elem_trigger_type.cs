/*
 * Specialises the signature trigger editor for a web element trigger. It adds a signature label
 * and an advanced click-item options panel to the inherited layout.
 */
namespace GalmeTia
{
    using System.ComponentModel;


	/// <summary>
	/// Summary description for UC_web_basic_elem_trigger_type.
	/// </summary>
	public class UC_web_basic_elem_trigger_type :
		GalmeTia.UC_base_trigger_with_signature
	{
		protected System.Windows.Forms.Label m_lblSignature;

        private AdvancedOptionsWebClickItemTrigger advancedOptionsWebClickItemTrigger1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_basic_elem_trigger_type()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// This runs after the base constructor's SetTypes call, so it replaces the base
			// selection: the third type flag is enabled instead of the fourth.
			SignatureControl.SetTypes(false, false, true, false, false, false);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalmeTia.UC_web_basic_elem_trigger_type));
            this.m_lblSignature = new System.Windows.Forms.Label();
            this.advancedOptionsWebClickItemTrigger1 = new GalmeTia.AdvancedOptionsWebClickItemTrigger();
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
            // advancedOptionsWebClickItemTrigger1
            // 
            this.advancedOptionsWebClickItemTrigger1.ChildItemCount = 0;
            resources.ApplyResources(this.advancedOptionsWebClickItemTrigger1, "advancedOptionsWebClickItemTrigger1");
            this.advancedOptionsWebClickItemTrigger1.Name = "advancedOptionsWebClickItemTrigger1";
            this.advancedOptionsWebClickItemTrigger1.Tag = "pn_web_click_item_trigger";
            // 
            // UC_web_basic_elem_trigger_type
            // 
            resources.ApplyResources(this, "$this");
            this.ConditionsTopLocation = 289;
            this.Controls.Add(this.advancedOptionsWebClickItemTrigger1);
            this.Controls.Add(this.m_lblSignature);
            this.DescriptionTopLocation = 349;
            this.Name = "UC_web_basic_elem_trigger_type";
            this.Tag = "pn_web_basic_elem_trigger_type";
            this.Controls.SetChildIndex(this.m_oDescription, 0);
            this.Controls.SetChildIndex(this.m_lblNextState, 0);
            this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
            this.Controls.SetChildIndex(this.m_oConditions, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.Controls.SetChildIndex(this.m_lblSignature, 0);
            this.Controls.SetChildIndex(this.advancedOptionsWebClickItemTrigger1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
