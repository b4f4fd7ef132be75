using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Signature editor panel for a trigger that fires when a button is clicked. The window
	/// signature and the button's own signature, kept in the control element, together identify the
	/// button.
	/// </summary>
	public class UC_wnd_command_bn_trigger : UC_base_trigger_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private System.Windows.Forms.Label m_lblButtonSignature;
		private GalmeTia.SingleSignatureControl singleSignatureControl2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_wnd_command_bn_trigger()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The button is a control of the window, so its signature is a window signature too.
			singleSignatureControl2.SetTypes(false, false, false, true, false, false);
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

		/// <summary>
		/// The control element holds the button's own signature, so it must exist before the
		/// button signature is loaded or saved.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			XmlNode xnTrigger = xnIn.SelectSingleNode("./child::*");
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low, "Failed to get the child node of 'trigger'");
				return 0;
			}
			XmlNode xnControl;
			DataUtils.CheckAndAppendElement(xnTrigger, "control", out xnControl);
			return base.CheckAndNormalizeXml(xnIn);
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			this.singleSignatureControl2.Signature = "";
			this.singleSignatureControl2.ImageSignature = "";
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The button signature and its image sit in control, beside the window signature.
			LoadImageAndSignature(this.singleSignatureControl2, xnIn, "./child::*[1]/control", SignatureNodeName, ImageNodeName);
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveImageAndSignature(this.singleSignatureControl2, xnIn, "./child::*[1]/control", SignatureNodeName, ImageNodeName, null);
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_command_bn_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.advancedOptionsTriggerBase1 = new AdvancedOptionsTriggerBase();
			this.m_lblButtonSignature = new System.Windows.Forms.Label();
			this.singleSignatureControl2 = new GalmeTia.SingleSignatureControl();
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
			// m_lblButtonSignature
			// 
			resources.ApplyResources(this.m_lblButtonSignature, "m_lblButtonSignature");
			this.m_lblButtonSignature.Name = "m_lblButtonSignature";
			// 
			// singleSignatureControl2
			// 
			this.singleSignatureControl2.ImageSignature = null;
			resources.ApplyResources(this.singleSignatureControl2, "singleSignatureControl2");
			this.singleSignatureControl2.Name = "singleSignatureControl2";
			this.singleSignatureControl2.Signature = "";
			this.singleSignatureControl2.Tag = "ct_control_signature";
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_wnd_command_bn_click_trigger";
			// 
			// UC_wnd_command_bn_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 365;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.Controls.Add(this.singleSignatureControl2);
			this.Controls.Add(this.m_lblButtonSignature);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 425;
			this.Name = "UC_wnd_command_bn_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblButtonSignature, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl2, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
