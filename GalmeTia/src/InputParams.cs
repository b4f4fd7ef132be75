/*
 * Manages a collapsible list of input parameter editors that offers two kinds to add: account data
 * bag parameters and property store item parameters. LoadLocalizedResources maps each kind's
 * signature to a localized label for the add selection. GetControlBySignature turns a chosen
 * signature back into a new editor control. The collector node name input_params and the relative
 * parent path "." are handed to the base class through the two overridden properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
	public class InputParams : CollectionCollapsibleControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public InputParams()
		{
			InitializeComponent();
		}
				
		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			AddLabelText = ASResourceProvider.GetInstance().GetString("AS_RES_AddParameter");
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Parameters"));
 
			// The keys here must match the strings tested in GetControlBySignature character for
			// character, or a listed choice would map to no control.
			Dictionary<string, string> dictPairs = new Dictionary<string, string>();
			dictPairs["input_param/account_data_bag_param"] = ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag");
			dictPairs["input_param/property_store_item_param"] = ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem");
			SetAddItemPairs(dictPairs);
		}

		protected override string XPathImmediateParentLocation
		{
			get { return @"."; }
		}

		protected override CollapsibleControlWithRemoveButton GetControlBySignature(string sSig)
		{
			// An InvariantCulture comparison is case-sensitive, so any other signature, including
			// a differently cased one, falls through to null.
			if (sSig.Equals("input_param/account_data_bag_param", StringComparison.InvariantCulture))
				return new UC_account_data_bag_param();
			else if (sSig.Equals("input_param/property_store_item_param", StringComparison.InvariantCulture))
				return new UC_property_store_item_param();
			else 
				return null;
		}

		protected override string CollectorNodeName
		{
			get { return "input_params"; }
		}
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Params));
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_cbSelection
			// 
			this.m_cbSelection.Tag = "ct_add_sso_items";
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// Params
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "Params";
			this.Tag = "pn_params";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		
	}
}
