/*
 * A drop-down that lists five kinds of application template and raises TemplateSelectionChanged
 * whenever its selected index changes. GetItemsList builds each item with a localized display text
 * and an id equal to the name of a non-validating TemplateTypes member.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GalmeTia
{
	public class UCTmplTemplateSelector : BaseDropListComboBox
	{
		/// <summary>
		/// The values 1–10 pair a non-validating and a validating member for each application kind.
		/// Only the non-validating members are offered as items.
		/// </summary>
		public enum TemplateTypes
		{
			tt_wnd_app_non_validating = 1,
			tt_wnd_app_validating = 2,
			tt_web_app_non_validating = 3,
			tt_web_app_validating = 4,
			tt_trm_app_non_validating = 5,
			tt_trm_app_validating = 6,
			tt_mf_app_non_validating = 7,
			tt_mf_app_validating = 8,
			tt_od_app_non_validating = 9,
			tt_od_app_validating = 10			
		}

		public UCTmplTemplateSelector()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}	

		#region BaseDropListComboBox Overrides
		protected override List<AsDataComboBoxItem> GetItemsList()
		{
			List<AsDataComboBoxItem> itemsList = new List<AsDataComboBoxItem>();

			AsDataComboBoxItem itemWnd = new AsDataComboBoxItem();
			AsDataComboBoxItem itemWeb = new AsDataComboBoxItem();
			AsDataComboBoxItem itemTerm = new AsDataComboBoxItem();
			AsDataComboBoxItem itemMf = new AsDataComboBoxItem();
			AsDataComboBoxItem itemOd = new AsDataComboBoxItem();

			// ToString on an enum gives the member name, so the id is the text
			// "tt_wnd_app_non_validating", not the number 1.
			itemWnd.m_sId = TemplateTypes.tt_wnd_app_non_validating.ToString();
			itemWnd.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_WindowsApplication");

			itemWeb.m_sId = TemplateTypes.tt_web_app_non_validating.ToString();
			itemWeb.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_WebApplication");
				
			itemTerm.m_sId = TemplateTypes.tt_trm_app_non_validating.ToString();
			itemTerm.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_TerminalApplication");

			itemMf.m_sId = TemplateTypes.tt_mf_app_non_validating.ToString();
			itemMf.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_MainframeApplication");
 
			itemOd.m_sId = TemplateTypes.tt_od_app_non_validating.ToString();
			itemOd.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_OwnerDrawnApplication");

			// The list order differs from the order the items are created in: mainframe comes
			// before terminal.
			itemsList.Add(itemWnd);
			itemsList.Add(itemWeb);
			itemsList.Add(itemMf);
			itemsList.Add(itemTerm);
			itemsList.Add(itemOd);
			
			return itemsList;
		}

		#endregion		 
  
		/// <summary>
		/// Hooks the combo's SelectedIndexChanged to the handler that re-raises it as
		/// TemplateSelectionChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplTemplateSelector));
            this.SuspendLayout();
            // 
            // UCTmplTemplateSelector
            // 
            this.SelectedIndexChanged += new System.EventHandler(this.m_comboBox_SelectedIndexChanged);
            resources.ApplyResources(this, "$this");
            this.Name = "UCTmplTemplateSelector";
            this.ResumeLayout(false);
		}

		#region Events

		public event EventHandler TemplateSelectionChanged;

		/// <summary>
		/// The null check skips raising the event when there are no subscribers.
		/// </summary>
		protected virtual void OnTemplateSelectionChanged(EventArgs e)
		{
			if (TemplateSelectionChanged != null)
			{
				TemplateSelectionChanged(this, e);
			}
		}

		#endregion
		
		/// <summary>
		/// Forwards the same event args, with this selector as the sender.
		/// </summary>
		private void m_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnTemplateSelectionChanged(e);
		}		
	}
}
