using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Signature editor panel for a trigger that fires when a key is pressed in a web element. The
	/// key is kept in the key element; no key means any key.
	/// </summary>
	public class UC_web_key_press_trigger : UC_base_trigger_with_signature
	{
		private System.Windows.Forms.Label m_lblSignature;
		private AdvancedOptionsWebKeyPressTrigger advancedOptionsWebKeyPressTrigger1;
		private System.Windows.Forms.Label m_lblKey;
		private GalmeTia.WebKeySelComboBox webKeySelComboBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_web_key_press_trigger()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Which signature types must be in the singleSignatureControl combo box list
			SignatureControl.SetTypes(false, false, true, false, false, false);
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
			// No key chosen means any key fires the trigger.
			webKeySelComboBox1.DefaultItem = "";
			webKeySelComboBox1.RefreshView();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// A letter or digit is the text of the key element; a named key such as Enter is an
			// empty child element of it, e.g. <key><enter/></key>.
			XmlNode xnKey = xnIn.SelectSingleNode("./child::*/key");
			if(xnKey != null)
			{
				XmlNode xnKeyElement = xnKey.SelectSingleNode("./child::*[1]");
				if(xnKeyElement != null)
					webKeySelComboBox1.SelectedItem = xnKeyElement.Name;
				else
					webKeySelComboBox1.SelectedItem = xnKey.InnerText;
			}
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

			if(webKeySelComboBox1.SelectedItem == BaseDropListComboBox.DefaultRetString)
			{
				DeleteChildNode(xnTrigger, "key");
			}
			else
			{
				XmlNode xnKey;
				DataUtils.CheckAndAppendElement(xnTrigger, "key", out xnKey);
				string sXmlFrag = webKeySelComboBox1.SelectedItemXmlFrag;
				if(sXmlFrag.Length > 0)
				{
					if(xnKey.InnerXml != sXmlFrag)
						xnKey.InnerXml = sXmlFrag;
				}
				else if(xnKey.InnerXml != webKeySelComboBox1.SelectedItem)
				{
					xnKey.InnerText = webKeySelComboBox1.SelectedItem;
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_web_key_press_trigger));
			this.m_lblSignature = new System.Windows.Forms.Label();
			this.advancedOptionsWebKeyPressTrigger1 = new AdvancedOptionsWebKeyPressTrigger();
			this.m_lblKey = new System.Windows.Forms.Label();
			this.webKeySelComboBox1 = new GalmeTia.WebKeySelComboBox();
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
			// webKeySelComboBox1
			// 
			this.webKeySelComboBox1.DefaultItem = "";
			resources.ApplyResources(this.webKeySelComboBox1, "webKeySelComboBox1");
			this.webKeySelComboBox1.Name = "webKeySelComboBox1";
			this.webKeySelComboBox1.SelectedIndex = -1;
			this.webKeySelComboBox1.SelectedItem = "";
			this.webKeySelComboBox1.Tag = "ct_key";
			// 
			// advancedOptionsWebKeyPressTrigger1
			// 
			this.advancedOptionsWebKeyPressTrigger1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsWebKeyPressTrigger1, "advancedOptionsWebKeyPressTrigger1");
			this.advancedOptionsWebKeyPressTrigger1.Name = "advancedOptionsWebKeyPressTrigger1";
			this.advancedOptionsWebKeyPressTrigger1.Tag = "pn_web_key_press_trigger";
			// 
			// UC_web_key_press_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 320;
			this.Controls.Add(this.advancedOptionsWebKeyPressTrigger1);
			this.Controls.Add(this.webKeySelComboBox1);
			this.Controls.Add(this.m_lblKey);
			this.Controls.Add(this.m_lblSignature);
			this.DescriptionTopLocation = 380;
			this.Name = "UC_web_key_press_trigger";
			this.Tag = "pn_base_trigger_with_signature";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
			this.Controls.SetChildIndex(this.m_lblSignature, 0);
			this.Controls.SetChildIndex(this.m_lblKey, 0);
			this.Controls.SetChildIndex(this.webKeySelComboBox1, 0);
			this.Controls.SetChildIndex(this.advancedOptionsWebKeyPressTrigger1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
