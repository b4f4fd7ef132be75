using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Signature editor panel for a trigger that fires when a key is pressed in a Java window. The
	/// key is the text of the key element; its modifiers are in the advanced options.
	/// </summary>
	public class UC_jwnd_key_down_trigger : UC_base_trigger_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsJwndKeyDownTrigger advancedOptionsJwndKeyDownTrigger1;
		private System.Windows.Forms.Label m_lblKey;
		private System.Windows.Forms.TextBox m_txtKey;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_jwnd_key_down_trigger()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Which signature types must be in the singleSignatureControl combo box list
			SignatureControl.SetTypes(false, false, false, false, false, true);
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

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtKey.Clear();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The key is the text of the key element; the advanced options keep its Alt, Ctrl and
			// Shift attributes.
			LoadTextBoxWithXmlNode(m_txtKey, xnIn, "./child::*/key");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			XmlNode xnTrigger = xnIn.SelectSingleNode("./child::*");
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low, "Couldn't find the trigger element");
				return 0;
			}

			string sKey = m_txtKey.Text.Trim();
			XmlNode xnKey = xnTrigger.SelectSingleNode("key");
			if(sKey.Length > 0)
			{
				DataUtils.CheckAndAppendElement(xnTrigger, "key", out xnKey);
				// Setting the text keeps the modifier attributes of the element.
				if(xnKey.InnerText != sKey)
					xnKey.InnerText = sKey;
			}
			else if(xnKey != null)
			{
				// Without a key and without modifiers the element goes, so any key fires the
				// trigger; the advanced options add it back when a modifier is chosen.
				if(xnKey.Attributes.Count == 0)
					xnTrigger.RemoveChild(xnKey);
				else if(xnKey.InnerText.Length > 0)
					xnKey.InnerText = "";
			}
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_jwnd_key_down_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.advancedOptionsJwndKeyDownTrigger1 = new AdvancedOptionsJwndKeyDownTrigger();
			this.m_lblKey = new System.Windows.Forms.Label();
			this.m_txtKey = new System.Windows.Forms.TextBox();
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
			// m_lblKey
			// 
			resources.ApplyResources(this.m_lblKey, "m_lblKey");
			this.m_lblKey.Name = "m_lblKey";
			// 
			// m_txtKey
			// 
			resources.ApplyResources(this.m_txtKey, "m_txtKey");
			this.m_txtKey.Name = "m_txtKey";
			this.m_txtKey.Tag = "ct_key";
			// 
			// advancedOptionsJwndKeyDownTrigger1
			// 
			this.advancedOptionsJwndKeyDownTrigger1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsJwndKeyDownTrigger1, "advancedOptionsJwndKeyDownTrigger1");
			this.advancedOptionsJwndKeyDownTrigger1.Name = "advancedOptionsJwndKeyDownTrigger1";
			this.advancedOptionsJwndKeyDownTrigger1.Tag = "pn_jwnd_key_down_trigger";
			// 
			// UC_jwnd_key_down_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 320;
			this.Controls.Add(this.advancedOptionsJwndKeyDownTrigger1);
			this.Controls.Add(this.m_txtKey);
			this.Controls.Add(this.m_lblKey);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 380;
			this.Name = "UC_jwnd_key_down_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblKey, 0);
			this.Controls.SetChildIndex(this.m_txtKey, 0);
			this.Controls.SetChildIndex(this.advancedOptionsJwndKeyDownTrigger1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
