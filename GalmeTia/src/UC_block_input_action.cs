/*
 * Action pane with a single timeout box. It loads and saves that box as a decimal duration element
 * under the first child element of the action node and empties it on clear, leaving all other
 * fields to BaseAction.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_block_input_action.
	/// </summary>
	public class UC_block_input_action : BaseAction
	{
        private System.Windows.Forms.Label m_lblTimeOut;
        private System.Windows.Forms.TextBox m_txtTimeOut;

        private System.ComponentModel.Container components = null;

		public UC_block_input_action()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_block_input_action));
            this.m_lblTimeOut = new System.Windows.Forms.Label();
            this.m_txtTimeOut = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblTimeOut
            // 
            resources.ApplyResources(this.m_lblTimeOut, "m_lblTimeOut");
            this.m_lblTimeOut.Name = "m_lblTimeOut";
            // 
            // m_txtTimeOut
            // 
            resources.ApplyResources(this.m_txtTimeOut, "m_txtTimeOut");
            this.m_txtTimeOut.Name = "m_txtTimeOut";
            this.m_txtTimeOut.Tag = "ct_timeout";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_txtTimeOut);
            this.Controls.Add(this.m_lblTimeOut);
            this.DescriptionTopLocation = 59;
            this.Name = "UC_block_input_action";
            this.Tag = "pn_block_input_action";
            this.Controls.SetChildIndex(this.m_lblTimeOut, 0);
            this.Controls.SetChildIndex(this.m_txtTimeOut, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtTimeOut.Text = "";
			
			base.ClearFormEditor (xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadDecimalTextBoxWithXmlNode
				(m_txtTimeOut,
				xnIn, 
				"child::*/duration"); 

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveTextBoxWithDecimalXmlNode
				(m_txtTimeOut,
				xnIn, 
				"child::*", "duration", "");

			return base.SaveFormEditor (xnIn);	
		}
	}
}
