/*
 * Hosts two enumerated policy editors for application policies inside a collapsible panel, each
 * paired with a label, and sets the panel title from localized resources. The editors get their
 * policy ids and choice lists only in ClearFormEditor, which builds an integer-to-string map for
 * each one before clearing it. Loading and saving go through the first editor, which pulls an item
 * id from the XML node. That id is then copied to the second editor, so both read and write the
 * same item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using GalmeTia;

namespace GalmeTia
{
	public class ApplicationPolicies : GalmeTia.CollapsibleControl
	{
		#region Control Declarations

		System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private GalmeTia.PolicyControlPolicyValueWithEnum policyControlPolicyValueWithEnum1;
		private System.Windows.Forms.Label label2;
		private GalmeTia.PolicyControlPolicyValueWithEnum policyControlPolicyValueWithEnum2;

		#endregion

		public ApplicationPolicies()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// Only owned components are released here, and only on an explicit dispose; the base
			// class then releases the rest.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationPolicies));
            this.label1 = new System.Windows.Forms.Label();
            this.policyControlPolicyValueWithEnum1 = new GalmeTia.PolicyControlPolicyValueWithEnum();
            this.label2 = new System.Windows.Forms.Label();
            this.policyControlPolicyValueWithEnum2 = new GalmeTia.PolicyControlPolicyValueWithEnum();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_llTopTextLine
            // 
            resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // policyControlPolicyValueWithEnum1
            // 
            this.policyControlPolicyValueWithEnum1.ItemId = null;
            resources.ApplyResources(this.policyControlPolicyValueWithEnum1, "policyControlPolicyValueWithEnum1");
            this.policyControlPolicyValueWithEnum1.Name = "policyControlPolicyValueWithEnum1";
            this.policyControlPolicyValueWithEnum1.Tag = "ct_app_wallet_logoff_action";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // policyControlPolicyValueWithEnum2
            // 
            this.policyControlPolicyValueWithEnum2.ItemId = null;
            resources.ApplyResources(this.policyControlPolicyValueWithEnum2, "policyControlPolicyValueWithEnum2");
            this.policyControlPolicyValueWithEnum2.Name = "policyControlPolicyValueWithEnum2";
            this.policyControlPolicyValueWithEnum2.Tag = "ct_default_automatic_sign_on_option";
            // 
            // ApplicationPolicies
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.policyControlPolicyValueWithEnum2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.policyControlPolicyValueWithEnum1);
            this.Controls.Add(this.label1);
            this.Name = "ApplicationPolicies";
            resources.ApplyResources(this, "$this");
            this.Tag = "pn_application";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(label1, 0);
            this.Controls.SetChildIndex(policyControlPolicyValueWithEnum1, 0);
            this.Controls.SetChildIndex(label2, 0);
            this.Controls.SetChildIndex(policyControlPolicyValueWithEnum2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Overrides

		/// <summary>
		/// Returns the success code 1 without inspecting the node, so this panel never reports a
		/// problem during the check.
		/// </summary>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			return 1;
		}

		#region Save\Load

		protected override void LoadLocalizedResources()
		{
			// The base call runs first, so the title set below replaces whatever the base set.
			base.LoadLocalizedResources();

			// pn_application
            SetTopTextLine( ASResourceProvider.GetInstance().GetString( "AS_RES_Policies"));
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Only the first editor reads the id from the node. Any result other than 1 is logged
			// and passed back before either editor touches the node.
			int iRes = policyControlPolicyValueWithEnum1.ExtractAndSetItemId(
				xnIn, @"storage_template_id_value_pair/id");

			if (iRes != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, @"ExtractAndsetItemId returned error");
				return iRes;
			}

			policyControlPolicyValueWithEnum1.SaveFormEditor(xnIn);

			// The second editor never extracts an id itself. Its ItemId must be set from the first
			// editor before its SaveFormEditor runs.
			string id = policyControlPolicyValueWithEnum1.ItemId;
			policyControlPolicyValueWithEnum2.ItemId = id;

			policyControlPolicyValueWithEnum2.SaveFormEditor(xnIn);

			return 1;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// Same id handshake as SaveFormEditor: extract through the first editor, and stop on
			// any result other than 1.
			int iRes = policyControlPolicyValueWithEnum1.ExtractAndSetItemId(
				xnIn, @"storage_template_id_value_pair/id");

			if (iRes != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, @"ExtractAndsetItemId returned error");
				return iRes;
			}

			policyControlPolicyValueWithEnum1.LoadFormEditor(xnIn);

			string id = policyControlPolicyValueWithEnum1.ItemId;
			policyControlPolicyValueWithEnum2.ItemId = id;

			policyControlPolicyValueWithEnum2.LoadFormEditor(xnIn);

			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Keys 1 to 3 are the integer choices, each mapped to a localized display string, and
			// Init receives the map along with the policy id.
			Dictionary<int, string> dictionaryPolicyValuesWithResoursesId = new Dictionary<int, string>();

			dictionaryPolicyValuesWithResoursesId[1] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_LogOffTheApplication");

			dictionaryPolicyValuesWithResoursesId[2] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_CloseTheApplication");

			dictionaryPolicyValuesWithResoursesId[3] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_DoNothing");

			policyControlPolicyValueWithEnum1.Init(PolicyDataUtils.PolicyType.Application,
				PolicyDataUtils.PolicyValueType.PositiveInteger,
				@"pid_app_wallet_logoff_action", dictionaryPolicyValuesWithResoursesId, 3);
			policyControlPolicyValueWithEnum1.ClearFormEditor(xn);

			// The second editor gets four choices keyed 1 to 4, and its last Init argument is 2.
			Dictionary<int, string> dictionaryPolicyValues2WithResoursesId = new Dictionary<int, string>();

			dictionaryPolicyValues2WithResoursesId[1] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_AutoLogon");

			dictionaryPolicyValues2WithResoursesId[2] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_Always");

			dictionaryPolicyValues2WithResoursesId[3] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_Ask");

			dictionaryPolicyValues2WithResoursesId[4] = ASResourceProvider.GetInstance().GetString(
				@"AS_RES_Never");

			policyControlPolicyValueWithEnum2.Init(PolicyDataUtils.PolicyType.Application,
				PolicyDataUtils.PolicyValueType.PositiveInteger,
				@"pid_app_inject_pwd_entry_option_default", dictionaryPolicyValues2WithResoursesId, 2);
			policyControlPolicyValueWithEnum2.ClearFormEditor(xn);

		}

		#endregion

		#endregion

	}
}
