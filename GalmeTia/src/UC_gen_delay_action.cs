using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that waits before the next action runs: the delay is a number, stored
	/// in the delay element (no element while the box is empty).
	/// </summary>
	public class UC_gen_delay_action : BaseAction
	{
        private System.Windows.Forms.Label m_lblDelay;
        private System.Windows.Forms.TextBox m_txtDelay;

        private System.ComponentModel.Container components = null;

		public UC_gen_delay_action()
		{
            InitializeComponent();
		}

        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Support
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_gen_delay_action));
            this.m_lblDelay = new System.Windows.Forms.Label();
            this.m_txtDelay = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblDelay
            // 
            resources.ApplyResources(this.m_lblDelay, "m_lblDelay");
            this.m_lblDelay.Name = "m_lblDelay";
            // 
            // m_txtDelay
            // 
            resources.ApplyResources(this.m_txtDelay, "m_txtDelay");
            this.m_txtDelay.Name = "m_txtDelay";
            this.m_txtDelay.Tag = "ct_delay";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_txtDelay);
            this.Controls.Add(this.m_lblDelay);
            this.DescriptionTopLocation = 59;
            this.Name = "UC_gen_delay_action";
            this.Tag = "pn_gen_delay_action";
            this.Controls.SetChildIndex(this.m_lblDelay, 0);
            this.Controls.SetChildIndex(this.m_txtDelay, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtDelay.Text = "";
			
			base.ClearFormEditor (xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadDecimalTextBoxWithXmlNode
				(m_txtDelay,
				xnIn, 
				"child::*/delay"); 

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveTextBoxWithDecimalXmlNode
				(m_txtDelay,
				xnIn, 
				"child::*", "delay", "");

			return base.SaveFormEditor (xnIn);	
		}
	}
}
