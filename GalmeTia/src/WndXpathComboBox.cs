/*
 * Wraps one embedded combo-box editor in a collapsible, removable item with a localized title.
 * Load, save and clear are forwarded unchanged to that editor, so all XML reading and writing
 * happens there. DefaultXml supplies the skeleton for a new item.
 */
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	public class WndXpathComboBox :CollapsibleControlWithRemoveButton
	{
		private System.ComponentModel.IContainer components = null;

		public WndXpathComboBox()
			: base()
		{
			InitializeComponent();
		}

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_WindowsComboBoxControl"));
        }

		public override string DefaultXml
		{
			get
			{
				// The root element name equals the signature that DataTransferFrom maps to this
				// class. The signature element starts out empty.
				string sRes = "<wnd_xpath_combo_box><signature>";
				sRes += "</signature></wnd_xpath_combo_box>";
				return sRes;
			}
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// The return code comes straight from the embedded editor.
			return uC_wnd_xpath_combo_box1.SaveFormEditor(xnIn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			return uC_wnd_xpath_combo_box1.LoadFormEditor(xnIn);
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			uC_wnd_xpath_combo_box1.ClearFormEditor(xn);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndXpathComboBox));
			this.uC_wnd_xpath_combo_box1 = new GalmeTia.UC_wnd_xpath_combo_box();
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
			// uC_wnd_xpath_combo_box1
			// 
			resources.ApplyResources(this.uC_wnd_xpath_combo_box1, "uC_wnd_xpath_combo_box1");
			this.uC_wnd_xpath_combo_box1.Name = "uC_wnd_xpath_combo_box1";
			this.uC_wnd_xpath_combo_box1.Tag = "pn_wnd_xpath_combo_box";
			// 
			// WndXpathComboBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.uC_wnd_xpath_combo_box1);
			this.Name = "WndXpathComboBox";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.uC_wnd_xpath_combo_box1, 0);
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
		/// Created in InitializeComponent, so the forwarding methods need the constructor to have
		/// run first.
		/// </summary>
		private UC_wnd_xpath_combo_box uC_wnd_xpath_combo_box1;
	}
}
