using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Panel of the trigger that fires when a time-out elapses after its state was entered. The
	/// time-out, in seconds, is kept in the time_out element.
	/// </summary>
	public class UC_gen_time_out_trigger : UC_base_trigger
	{
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private System.Windows.Forms.Label m_lblTimeOut;
		private System.Windows.Forms.TextBox m_txtTimeOut;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_gen_time_out_trigger()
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

		/// <summary>
		/// time_out is required, so it is added (empty) when missing.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			XmlNode xnTrigger = xnIn.SelectSingleNode("./child::*");
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low, "Failed to get the child node of 'trigger'");
				return 0;
			}
			XmlNode xnTimeOut;
			DataUtils.CheckAndAppendElement(xnTrigger, "time_out", out xnTimeOut);
			return base.CheckAndNormalizeXml(xnIn);
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			m_txtTimeOut.Clear();
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The time-out is a number of seconds, stored in en-US form and shown in the user's.
			LoadDecimalTextBoxWithXmlNode(m_txtTimeOut, xnIn, "./child::*/time_out");
			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// No default: the element is always kept, and text that is not a number leaves it as
			// it was.
			SaveTextBoxWithDecimalXmlNode(m_txtTimeOut, xnIn, "./child::*", "time_out", null);
			return base.SaveFormEditor(xnIn);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_gen_time_out_trigger));
			this.advancedOptionsTriggerBase1 = new AdvancedOptionsTriggerBase();
			this.m_lblTimeOut = new System.Windows.Forms.Label();
			this.m_txtTimeOut = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// statesSelAllCombBox1
			// 
			resources.ApplyResources(this.statesSelAllCombBox1, "statesSelAllCombBox1");
			// 
			// m_oConditions
			// 
			resources.ApplyResources(this.m_oConditions, "m_oConditions");
			// 
			// m_oDescription
			// 
			resources.ApplyResources(this.m_oDescription, "m_oDescription");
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
			this.m_txtTimeOut.Tag = "ct_time_out";
			// 
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_gen_time_out_trigger";
			// 
			// UC_gen_time_out_trigger
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 87;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.Controls.Add(this.m_txtTimeOut);
			this.Controls.Add(this.m_lblTimeOut);
			this.DescriptionTopLocation = 144;
			this.Name = "UC_gen_time_out_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.m_lblTimeOut, 0);
			this.Controls.SetChildIndex(this.m_txtTimeOut, 0);
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
