/*
 * Wraps a uC_property_store_item pane in a collapsible section with a remove button. Save, load
 * and clear of an XML node go to that pane, and its status comes back unchanged. The header text
 * is the localized AS_RES_PropertyStoreItem string.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class PropertyStoreItem : CollapsibleControlWithRemoveButton
	{
		private System.ComponentModel.IContainer components;

		private GalmeTia.UC_property_store_item uC_property_store_item1;

		public PropertyStoreItem()
		{
			InitializeComponent();		
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem"));
		}

		/// <summary>
		/// Yields an empty property_store_item element with no child elements; unlike the account
		/// data bag wrapper, no placeholder child is created.
		/// </summary>
		public override string DefaultXml
		{
			get
			{
				string s = "<property_store_item>";				
				s += "</property_store_item>";
				return s;
			}
		}
		public override int SaveFormEditor(XmlNode xnIn)
		{
			return uC_property_store_item1.SaveFormEditor(xnIn); ;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			return uC_property_store_item1.LoadFormEditor(xnIn); ;
		}

		/// <summary>
		/// Clearing is left entirely to the inner pane, which receives the same node.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			uC_property_store_item1.ClearFormEditor(xn);
		}

		#region Windows Form Designer generated code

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

		

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyStoreItem));
			this.uC_property_store_item1 = new GalmeTia.UC_property_store_item();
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
			// uC_property_store_item1
			// 
			resources.ApplyResources(this.uC_property_store_item1, "uC_property_store_item1");
			this.uC_property_store_item1.Name = "uC_property_store_item1";
			this.uC_property_store_item1.Tag = "pn_property_store_item";
			// 
			// PropertyStoreItem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.uC_property_store_item1);
			this.Name = "PropertyStoreItem";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.uC_property_store_item1, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
