using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_wnd_xpath_send_keys.
	/// </summary>
	public class UC_wnd_xpath_send_keys : UC_base_dti_with_sig_rex
	{
		private YesNoComboBox m_ynClickFirst;
		private System.Windows.Forms.Label m_lblClickFirst;
		private GalmeTia.LabelAdvanced labelAdvanced1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Same signature restriction as the other window-targeting panels, applied after the
		/// designer creates the controls.
		/// </summary>
		public UC_wnd_xpath_send_keys()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_ssSignature.SetTypes(false, false, false, true, false, false);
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

		#region loading, clearing, etc.
		public override void ClearFormEditor(XmlNode xn)
		{
			// Unlike the window panel, this sets its default before the base clear, so a base
			// clear that touches this control would win.
			m_ynClickFirst.DefaultItem = "0";
			m_ynClickFirst.RefreshView();

			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// A missing click_first node loads as "0", the same value ClearFormEditor sets.
			LoadBaseDropListWithXmlNode(m_ynClickFirst, xnIn, "click_first", "0");

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Saved under the "click_first" element name that LoadFormEditor reads back.
			SaveBaseDropListWithXmlElem(m_ynClickFirst, xnIn, ".", "click_first");

			return base.SaveFormEditor(xnIn);
		}
		#endregion // Clearing, Loading, Saving, etc.

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath_send_keys));
			this.m_ynClickFirst = new GalmeTia.YesNoComboBox();
			this.m_lblClickFirst = new System.Windows.Forms.Label();
			this.labelAdvanced1 = new GalmeTia.LabelAdvanced();
			this.SuspendLayout();
			// 
			// m_txtRegex
			// 
			resources.ApplyResources(this.m_txtRegex, "m_txtRegex");
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			// 
			// m_ssSignature
			// 
			resources.ApplyResources(this.m_ssSignature, "m_ssSignature");
			// 
			// m_ynClickFirst
			// 
			this.m_ynClickFirst.DefaultItem = "";
			this.m_ynClickFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_ynClickFirst, "m_ynClickFirst");
			this.m_ynClickFirst.Name = "m_ynClickFirst";
			this.m_ynClickFirst.SelectedItem = "";
			this.m_ynClickFirst.Tag = "ct_click_first";
			// 
			// m_lblClickFirst
			// 
			resources.ApplyResources(this.m_lblClickFirst, "m_lblClickFirst");
			this.m_lblClickFirst.Name = "m_lblClickFirst";
			// 
			// labelAdvanced1
			// 
			resources.ApplyResources(this.labelAdvanced1, "labelAdvanced1");
			this.labelAdvanced1.Name = "labelAdvanced1";
			// 
			// UC_wnd_xpath_send_keys
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelAdvanced1);
			this.Controls.Add(this.m_ynClickFirst);
			this.Controls.Add(this.m_lblClickFirst);
			this.Name = "UC_wnd_xpath_send_keys";
			this.Tag = "pn_base_dti_with_sig_rex";
			this.Controls.SetChildIndex(this.m_txtRegex, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.m_ssSignature, 0);
			this.Controls.SetChildIndex(this.m_lblClickFirst, 0);
			this.Controls.SetChildIndex(this.m_ynClickFirst, 0);
			this.Controls.SetChildIndex(this.labelAdvanced1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
