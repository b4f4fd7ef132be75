/*
 * Click action editor that adds optional x and y position fields to the signature editor. Position
 * is read from and written to a position element under the action's first child, and empty or zero
 * coordinates mean that element is left out.
 */
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class UC_jwnd_click_action : UC_base_action_with_autologon_check_and_sig {
		private System.Windows.Forms.Label m_lblSignature;
		private System.Windows.Forms.Label m_lblXPos;
		private System.Windows.Forms.Label m_lblYPos;
		private System.Windows.Forms.TextBox m_txtXPos;
		private System.Windows.Forms.TextBox m_txtYPos;
		private AdvancedOptionsWithAutoLogonCheck advancedOptionsWithAutoLogonCheck1;
		private System.Windows.Forms.Label m_lblYPosDefault;
		private System.Windows.Forms.Label m_lblXPosDefault;
		private System.ComponentModel.Container components;

		public UC_jwnd_click_action() {
			InitializeComponent();
			// Replaces the flags set by the base constructor, which has already run by this point.
			singleSignatureControl1.SetTypes(false, false, false, false, false, true);

		}

		protected override void Dispose( bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_jwnd_click_action));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.m_txtXPos = new System.Windows.Forms.TextBox();
			this.m_txtYPos = new System.Windows.Forms.TextBox();
			this.m_lblXPos = new System.Windows.Forms.Label();
			this.m_lblYPos = new System.Windows.Forms.Label();
			this.advancedOptionsWithAutoLogonCheck1 = new AdvancedOptionsWithAutoLogonCheck();
			this.m_lblYPosDefault = new System.Windows.Forms.Label();
			this.m_lblXPosDefault = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			// 
			// m_lblSignature
			// 
			resources.ApplyResources(this.m_lblSignature, "m_lblSignature");
			this.m_lblSignature.Name = "m_lblSignature";
			// 
			// m_txtXPos
			// 
			resources.ApplyResources(this.m_txtXPos, "m_txtXPos");
			this.m_txtXPos.Name = "m_txtXPos";
			this.m_txtXPos.Tag = "ct_x_coord";
			// 
			// m_txtYPos
			// 
			resources.ApplyResources(this.m_txtYPos, "m_txtYPos");
			this.m_txtYPos.Name = "m_txtYPos";
			this.m_txtYPos.Tag = "ct_y_coord";
			// 
			// m_lblXPos
			// 
			resources.ApplyResources(this.m_lblXPos, "m_lblXPos");
			this.m_lblXPos.Name = "m_lblXPos";
			// 
			// m_lblYPos
			// 
			resources.ApplyResources(this.m_lblYPos, "m_lblYPos");
			this.m_lblYPos.Name = "m_lblYPos";
			// 
			// advancedOptionsWithAutoLogonCheck1
			// 
			this.advancedOptionsWithAutoLogonCheck1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsWithAutoLogonCheck1.ChildItemCount = 0;
			this.advancedOptionsWithAutoLogonCheck1.FlipForBidi = true;
			this.advancedOptionsWithAutoLogonCheck1.HasBeenFlipped = false;
			resources.ApplyResources(this.advancedOptionsWithAutoLogonCheck1, "advancedOptionsWithAutoLogonCheck1");
			this.advancedOptionsWithAutoLogonCheck1.Name = "advancedOptionsWithAutoLogonCheck1";
			this.advancedOptionsWithAutoLogonCheck1.Tag = "pn_jwnd_click_action";
			// 
			// m_lblYPosDefault
			// 
			resources.ApplyResources(this.m_lblYPosDefault, "m_lblYPosDefault");
			this.m_lblYPosDefault.Name = "m_lblYPosDefault";
			// 
			// m_lblXPosDefault
			// 
			resources.ApplyResources(this.m_lblXPosDefault, "m_lblXPosDefault");
			this.m_lblXPosDefault.Name = "m_lblXPosDefault";
			// 
			// UC_jwnd_click_action
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblXPosDefault);
			this.Controls.Add(this.m_lblYPosDefault);
			this.Controls.Add(this.advancedOptionsWithAutoLogonCheck1);
			this.Controls.Add(this.m_lblYPos);
			this.Controls.Add(this.m_lblXPos);
			this.Controls.Add(this.m_txtYPos);
			this.Controls.Add(this.m_txtXPos);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 444;
			this.Name = "UC_jwnd_click_action";
			this.Tag = "pn_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_txtXPos, 0);
			this.Controls.SetChildIndex(this.m_txtYPos, 0);
			this.Controls.SetChildIndex(this.m_lblXPos, 0);
			this.Controls.SetChildIndex(this.m_lblYPos, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWithAutoLogonCheck1, 0);
			this.Controls.SetChildIndex(this.m_lblYPosDefault, 0);
			this.Controls.SetChildIndex(this.m_lblXPosDefault, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override void ClearFormEditor(XmlNode xn) {
			// Cleared to "0", which SaveFormEditor treats as no position.
			m_txtXPos.Text = "0";
			m_txtYPos.Text = "0";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn) {
			LoadTextBoxWithXmlNode(m_txtXPos, xnIn, "./child::*/position/x");
			LoadTextBoxWithXmlNode(m_txtYPos, xnIn, "./child::*/position/y");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn) {
			XmlNode xnSingle = xnIn.SelectSingleNode ("./child::*");
			XmlNode xnLoc;
			// && binds tighter than ||, so the position is kept if either box holds text other
			// than "" or "0". Example: X="0", Y="15" keeps it; X="", Y="0" drops it; "00" counts
			// as non-zero.
			if (m_txtXPos.Text != "" && m_txtXPos.Text != "0" || m_txtYPos.Text != "" && m_txtYPos.Text != "0") {
				DataUtils.CheckAndAppendElement (xnSingle, "position", out xnLoc);
				SaveTextBoxWithXmlNode (m_txtXPos, xnIn, "./child::*/position", "x", "0");
				SaveTextBoxWithXmlNode (m_txtYPos, xnIn, "./child::*/position", "y", "0");
			} else {
				xnLoc = xnIn.SelectSingleNode ("./child::*/position");
				// Removes a position element kept from an earlier save, so two zero or empty boxes
				// leave no position element.
				if (xnLoc != null) xnLoc.ParentNode.RemoveChild (xnLoc);
			}
 			return base.SaveFormEditor(xnIn);
		}
	}
}
