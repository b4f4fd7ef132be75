/*
 * Base editor panel for actions that carry a signature: it adds a signature control and keeps a
 * signature element in the action XML. Each override does its signature step and then hands off to
 * BaseAction, so subclasses that override again must call up.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace GalmeTia {
	public class UC_base_action_with_autologon_check_and_sig : BaseAction {
		private System.ComponentModel.Container components;
		protected SingleSignatureControl singleSignatureControl1;

		public UC_base_action_with_autologon_check_and_sig() {
			InitializeComponent();
			// Subclass constructors run after this one and may call SetTypes again with their own
			// flags.
			singleSignatureControl1.SetTypes(false, false, false, true, false, false);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_base_action_with_autologon_check_and_sig));
			this.singleSignatureControl1 = new SingleSignatureControl();
			this.SuspendLayout();
			// 
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.ImageSignature = null;
			resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
			this.singleSignatureControl1.Name = "singleSignatureControl1";
			this.singleSignatureControl1.Signature = "";
			this.singleSignatureControl1.Tag = "ct_signature";
			// 
			// UC_base_action_with_autologon_check_and_sig
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.singleSignatureControl1);
			this.Name = "UC_base_action_with_autologon_check_and_sig";
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.ResumeLayout(false);
		}
		#endregion

		public override int CheckAndNormalizeXml(XmlNode xnIn) {
			int nRet = base.CheckAndNormalizeXml (xnIn);
			// Any base result other than 1 is logged and turned into 0, the failure value.
			if (nRet != 1) {
				LogUtils.Log.Write (LogUtils.Log.ll_low, "Base call failed");
				return 0;
			}
			XmlNode xnTmp = xnIn.SelectSingleNode("child::*");	//Single Node Expected
			XmlNode xnSig;
			// Checks for, and appends when needed, a signature element under the action's first
			// child element; the returned node is unused.
			DataUtils.CheckAndAppendElement (xnTmp, "signature", out xnSig);
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn) {
			singleSignatureControl1.Signature = "";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn) {
			// The signature is read from under the first child element before the base load runs;
			// the result is the base load's result.
			LoadSignatureXmlNode (singleSignatureControl1, xnIn, "./child::*/signature");
			return base.LoadFormEditor (xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn) {
			// Written before the base save, into that same first child element.
			SaveSignatureXmlNode (singleSignatureControl1, xnIn, "./child::*", "signature", null);
			return base.SaveFormEditor (xnIn);
		}
	}
}
