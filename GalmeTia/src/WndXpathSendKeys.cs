/*
 * Wraps one embedded send-keys editor in a collapsible, removable item with a localized title.
 * Load, save and clear go directly to that editor, which owns the XML handling. DefaultXml yields
 * the skeleton for a new item.
 */
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class WndXpathSendKeys :CollapsibleControlWithRemoveButton
	{
		private System.ComponentModel.IContainer components = null;

		public WndXpathSendKeys()
			: base()
		{
			InitializeComponent();
		}
		
		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			// Uses the same resource key as the label DataTransferFrom lists for this signature,
			// so the title matches the menu entry.
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsControlKBDeprecated"));
		}

		public override string DefaultXml
		{
			get
			{
				// The root element repeats the "wnd_xpath_send_keys" signature that
				// DataTransferFrom maps here, with an empty signature element.
				string sRes = "<wnd_xpath_send_keys><signature>";
				sRes += "</signature></wnd_xpath_send_keys>";
				return sRes;
			}
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			return uC_wnd_xpath_send_keys1.SaveFormEditor(xnIn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			return uC_wnd_xpath_send_keys1.LoadFormEditor(xnIn);
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			uC_wnd_xpath_send_keys1.ClearFormEditor(xn);	
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathSendKeys));
			this.uC_wnd_xpath_send_keys1 = new GalmeTia.UC_wnd_xpath_send_keys();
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
			// uC_wnd_xpath_send_keys1
			// 
			resources.ApplyResources(this.uC_wnd_xpath_send_keys1, "uC_wnd_xpath_send_keys1");
			this.uC_wnd_xpath_send_keys1.Name = "uC_wnd_xpath_send_keys1";
			this.uC_wnd_xpath_send_keys1.Tag = "pn_wnd_xpath_send_keys";
			// 
			// WndXpathSendKeys
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.uC_wnd_xpath_send_keys1);
			this.Name = "WndXpathSendKeys";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.uC_wnd_xpath_send_keys1, 0);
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

		/// <summary>
		/// Set in InitializeComponent, so the forwarding methods rely on the constructor having
		/// run.
		/// </summary>
		private UC_wnd_xpath_send_keys uC_wnd_xpath_send_keys1;
	}
}
