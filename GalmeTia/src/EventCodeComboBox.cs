/*
 * A drop-down combo box offers a fixed set of five event entries, each pairing a numeric code
 * string with a label looked up through the resource provider singleton. GetItemsList overrides
 * the base hook to build those entries, and InitializeComponent applies designer resources and
 * identifying properties.
 */
using System.Windows.Forms;


using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace GalmeTia
{
    public class EventCodeComboBox : BaseDropListComboBox
    {
        /// <summary>
        /// A new list is built on each call, so the labels are whatever the resource provider
        /// returns at that moment.
        /// </summary>
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> itemsList = new List<AsDataComboBoxItem>();

            AsDataComboBoxItem itemWSCredInject =
                new AsDataComboBoxItem("1107296257",
                    ASResourceProvider.GetInstance().GetString("AS_RES_InjectingCredentials"), "");
            AsDataComboBoxItem itemWSCredSave =
                new AsDataComboBoxItem("1107296258", ASResourceProvider.GetInstance().GetString("AS_RES_SavingNewCredentials"),
                    "");

            AsDataComboBoxItem itemLogon =
                new AsDataComboBoxItem("1107296303", ASResourceProvider.GetInstance().GetString("AS_RES_ApplicationLogOn"),
                    "");
            AsDataComboBoxItem itemLogOff =
                new AsDataComboBoxItem("1107296304", ASResourceProvider.GetInstance().GetString("AS_RES_ApplicationLogOff"),
                    "");

            AsDataComboBoxItem itemWSCredChanged =
                new AsDataComboBoxItem("1107296263", ASResourceProvider.GetInstance().GetString("AS_RES_ChangingExistingCredentials"),
                    "");                               

            // The order of these Add calls, not the order the items were created, sets the list
            // order.
            itemsList.Add(itemWSCredInject);
            itemsList.Add(itemWSCredSave);
            itemsList.Add(itemLogon);
            itemsList.Add(itemLogOff);
            itemsList.Add(itemWSCredChanged);

            return itemsList;
        }

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventCodeComboBox));
			this.SuspendLayout();
			// 
			// EventCodeComboBox
			// 
			this.Tag = "ct_event_code";
			resources.ApplyResources(this, "$this");
			this.Name = "EventCodeComboBox";
			this.ResumeLayout(false);

		}

		
    }
}
