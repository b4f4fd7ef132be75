/*
 * Offers a two-entry drop-down, Enter and Tab, whose entries carry the XML fragments "<enter/>"
 * and "<tab/>". GetItemsList supplies the entries and SelectedItemXmlFrag maps the current
 * selection back to its fragment.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace GalmeTia
{
	/// <summary>
	/// Summary for AppLogoffPolicyComboBox
	/// </summary>
	public class AppLogoffPolicyComboBox : BaseDropListComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;

		public AppLogoffPolicyComboBox()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}


        public string SelectedItemXmlFrag
        {
            get
            {
                // An empty selection and the base class's DefaultRetString both mean nothing is
                // chosen, so the property returns "" without looking anything up.
                if (SelectedItem == "" || SelectedItem == BaseDropListComboBox.DefaultRetString)
                {
                    return "";
                }
                else
                {
                    // The entry is fetched from the base's m_hsItems by SelectedItem; a null entry
                    // or one without a fragment also gives "". For example, picking Tab returns
                    // "<tab/>".
                    AsDataComboBoxItem item = (AsDataComboBoxItem)m_hsItems[SelectedItem];
                    if (item == null || item.m_sXmlFrag == null)
                    {
                        return "";
                    }
                    return item.m_sXmlFrag;
                }
            }
        }


        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> ds = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem item04 = new AsDataComboBoxItem();
            AsDataComboBoxItem item05 = new AsDataComboBoxItem();
         
            // Text and id are set to the same localized string, so each entry is identified by its
            // display name in whatever language the resource provider returns.
            item04.m_sText = item04.m_sId = ASResourceProvider.GetInstance().GetString("AS_RES_EnterKey");
            item04.m_sXmlFrag = "<enter/>";
            item05.m_sText = item05.m_sId = ASResourceProvider.GetInstance().GetString("AS_RES_TabKey");
            item05.m_sXmlFrag = "<tab/>";

            ds.Add(item04);
            ds.Add(item05);

            return ds;
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppLogoffPolicyComboBox));
            this.SuspendLayout();
            // AppLogoffPolicyComboBox
            resources.ApplyResources(this, "$this");
            this.Name = "AppLogoffPolicyComboBox";
            this.ResumeLayout(false);

		}       
	
		#endregion		
	}
}
