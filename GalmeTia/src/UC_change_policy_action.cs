using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Pane of the action that changes a policy: the new value is the text of policy_value, and
	/// the authentication service information (auth_info) tells whose policy it is.
	/// </summary>
	public class UC_change_policy_action : BaseAction
	{
		private System.Windows.Forms.Label m_lblPolicyValue;
		private System.Windows.Forms.TextBox m_txtPolicyValue;
		private GalmeTia.AuthInfo authInfo1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_change_policy_action()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_change_policy_action));
			this.m_lblPolicyValue = new System.Windows.Forms.Label();
			this.m_txtPolicyValue = new System.Windows.Forms.TextBox();
			this.authInfo1 = new GalmeTia.AuthInfo();
			this.SuspendLayout();
			// 
			// m_lblPolicyValue
			// 
			resources.ApplyResources(this.m_lblPolicyValue, "m_lblPolicyValue");
			this.m_lblPolicyValue.Name = "m_lblPolicyValue";
			// 
			// m_txtPolicyValue
			// 
			resources.ApplyResources(this.m_txtPolicyValue, "m_txtPolicyValue");
			this.m_txtPolicyValue.Name = "m_txtPolicyValue";
			this.m_txtPolicyValue.Tag = "ct_policy_value";
			// 
			// authInfo1
			// 
			this.authInfo1.ChildItemCount = 0;
			resources.ApplyResources(this.authInfo1, "authInfo1");
			this.authInfo1.Name = "authInfo1";
			this.authInfo1.Tag = "pn_auth_info";
			// 
			// UC_change_policy_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.authInfo1);
			this.Controls.Add(this.m_txtPolicyValue);
			this.Controls.Add(this.m_lblPolicyValue);
			this.DescriptionTopLocation = 90;
			this.Name = "UC_change_policy_action";
			this.Tag = "pn_change_policy_action";
			this.Controls.SetChildIndex(this.m_lblPolicyValue, 0);
			this.Controls.SetChildIndex(this.m_txtPolicyValue, 0);
			this.Controls.SetChildIndex(this.authInfo1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtPolicyValue.Text = "";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadTextBoxWithXmlNode(m_txtPolicyValue, xnIn, "./child::*/policy_value");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The element stays even when empty, as the action's default XML has it.
			SaveTextBoxWithXmlNode(m_txtPolicyValue, xnIn, "./child::*", "policy_value", null);
			return base.SaveFormEditor(xnIn);
		}
	}
}
