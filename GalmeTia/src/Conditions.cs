using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
	/// <summary>
	/// Conditions of a trigger, kept as condition elements under conditions in the trigger's
	/// element. All of them must be met before the trigger fires.
	/// </summary>
	public class Conditions : CollectionCollapsibleControl
	{
		public Conditions()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddCondition");
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Conditions"));

			// Keys are the signatures GetControlBySignature builds.
			Dictionary<string, string> dictPairs = new Dictionary<string, string>();
			dictPairs["condition/test_with_script"] = ASResourceProvider.GetInstance().GetString("AS_RES_CheckScriptReturnValue");
			SetAddItemPairs(dictPairs);
		}

		/// <summary>
		/// The conditions sit under the trigger's first child element.
		/// </summary>
		protected override string XPathImmediateParentLocation
		{
			get { return "child::*"; }
		}

		protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
		{
			if (sSig.Equals("condition/test_with_script", StringComparison.InvariantCulture))
				return new CheckScriptCondition();
			return null;
		}

		protected override string CollectorNodeName
		{
			get { return "conditions"; }
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Conditions));
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cbSelection
			// 
			this.m_cbSelection.Tag = "ct_add_condition";
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// Conditions
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "Conditions";
			this.Tag = "pn_conditions";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
