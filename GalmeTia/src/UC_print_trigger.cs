/*
 * Wizard panel for the print trigger, built from the UC_base_trigger layout plus one
 * AdvancedOptionsTriggerBase panel. Clear and load pass straight to the base, and save only adds a
 * check for the trigger element before delegating.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Print trigger wizard dialog 
	/// </summary>
	public class UC_print_trigger : UC_base_trigger
	{
		private System.ComponentModel.Container components;
		private AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;

		public UC_print_trigger()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void ClearFormEditor(XmlNode xn)
		{			
			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// When xnIn has no child element, this returns 0 without calling the base, so
		/// base.SaveFormEditor is only reached for a node that holds a trigger element.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			// A missing trigger element is logged here, and nothing is saved.
			XmlNode xnTrigger = xnIn.SelectSingleNode("child::*");
			if(xnTrigger == null)
			{
				Log.Write(Log.ll_low,  "Couldn't find the trigger element");
				return 0;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_print_trigger));
			this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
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
			// advancedOptionsTriggerBase1
			// 
			this.advancedOptionsTriggerBase1.BackColor = System.Drawing.SystemColors.Control;
			this.advancedOptionsTriggerBase1.ChildItemCount = 0;
			resources.ApplyResources(this.advancedOptionsTriggerBase1, "advancedOptionsTriggerBase1");
			this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
			this.advancedOptionsTriggerBase1.Tag = "pn_print_trigger";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.ConditionsTopLocation = 58;
			this.Controls.Add(this.advancedOptionsTriggerBase1);
			this.DescriptionTopLocation = 115;
			this.Name = "UC_print_trigger";
			this.Tag = "pn_base_trigger";
			this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
			this.Controls.SetChildIndex(this.m_oDescription, 0);
			this.Controls.SetChildIndex(this.m_oConditions, 0);
			this.Controls.SetChildIndex(this.m_lblNextState, 0);
			this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
