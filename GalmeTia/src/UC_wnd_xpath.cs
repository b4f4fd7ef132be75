using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for wnd_xpath.
	/// </summary>
	public class UC_wnd_xpath : UC_base_dti_with_sig_rex_chdelay
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private YesNoComboBox m_ynClickFirst;
		private YesNoComboBox m_ynSimulateKb;
		private System.Windows.Forms.Label m_lblClickOnWindowFirst;
		private System.Windows.Forms.Label m_lblSimulateKeyboard;
		private System.Windows.Forms.Label m_lblAdvancedOptions;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Signature types are set after InitializeComponent, once the base signature control
		/// exists; only the fourth type is enabled here.
		/// </summary>
		public UC_wnd_xpath()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Only the fourth signature type is enabled for window-targeting steps.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_wnd_xpath));
			this.m_ynClickFirst = new GalmeTia.YesNoComboBox();
			this.m_ynSimulateKb = new GalmeTia.YesNoComboBox();
			this.m_lblClickOnWindowFirst = new System.Windows.Forms.Label();
			this.m_lblSimulateKeyboard = new System.Windows.Forms.Label();
			this.m_lblAdvancedOptions = new System.Windows.Forms.Label();
			this.SuspendLayout();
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
			// m_ynSimulateKb
			// 
			this.m_ynSimulateKb.DefaultItem = "";
			this.m_ynSimulateKb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_ynSimulateKb, "m_ynSimulateKb");
			this.m_ynSimulateKb.Name = "m_ynSimulateKb";
			this.m_ynSimulateKb.SelectedItem = "";
			this.m_ynSimulateKb.Tag = "ct_simulate_keyboard";
			// 
			// m_lblClickOnWindowFirst
			// 
			resources.ApplyResources(this.m_lblClickOnWindowFirst, "m_lblClickOnWindowFirst");
			this.m_lblClickOnWindowFirst.Name = "m_lblClickOnWindowFirst";
			// 
			// m_lblSimulateKeyboard
			// 
			resources.ApplyResources(this.m_lblSimulateKeyboard, "m_lblSimulateKeyboard");
			this.m_lblSimulateKeyboard.Name = "m_lblSimulateKeyboard";
			// 
			// m_lblAdvancedOptions
			// 
			resources.ApplyResources(this.m_lblAdvancedOptions, "m_lblAdvancedOptions");
			this.m_lblAdvancedOptions.Name = "m_lblAdvancedOptions";
			// 
			// UC_wnd_xpath
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_lblAdvancedOptions);
			this.Controls.Add(this.m_lblSimulateKeyboard);
			this.Controls.Add(this.m_ynSimulateKb);
			this.Controls.Add(this.m_ynClickFirst);
			this.Controls.Add(this.m_lblClickOnWindowFirst);
			this.Name = "UC_wnd_xpath";
			this.Tag = "pn_base_dti_with_sig_rex_chdelay";
			this.Controls.SetChildIndex(this.m_txtRegex, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.m_lblClickOnWindowFirst, 0);
			this.Controls.SetChildIndex(this.m_ynClickFirst, 0);
			this.Controls.SetChildIndex(this.m_ynSimulateKb, 0);
			this.Controls.SetChildIndex(this.m_ssSignature, 0);
			this.Controls.SetChildIndex(this.m_lblSimulateKeyboard, 0);
			this.Controls.SetChildIndex(this.m_lblAdvancedOptions, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Loading, saving, clearing, etc.
		public override void ClearFormEditor(XmlNode xn)
		{
			base.ClearFormEditor(xn);
			// Runs after the base clear, so both options always start at "0" on an empty form.
			m_ynClickFirst.DefaultItem = "0";
			m_ynClickFirst.RefreshView();

			m_ynSimulateKb.DefaultItem = "0";
			m_ynSimulateKb.RefreshView();
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// A missing click_first or simulate_keyboard node loads as "0", matching the cleared
			// state.
			LoadBaseDropListWithXmlNode(m_ynClickFirst, xnIn, "click_first", "0");

			LoadBaseDropListWithXmlNode(m_ynSimulateKb, xnIn, "simulate_keyboard", "0");

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Both flags are written as child elements of the node itself ("."), alongside what
			// the base save writes.
			SaveBaseDropListWithXmlElem(m_ynClickFirst, xnIn, ".", "click_first");

			SaveBaseDropListWithXmlElem(m_ynSimulateKb, xnIn, ".", "simulate_keyboard");

			return base.SaveFormEditor(xnIn);
		}
		#endregion // Loading, saving, clearing, etc.
	}
}
