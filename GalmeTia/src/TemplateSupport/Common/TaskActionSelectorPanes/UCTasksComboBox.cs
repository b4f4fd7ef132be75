/*
 * A drop-down list of automation task choices for a task action selector pane. The base class asks
 * for its entries through the GetItemsList override, which builds a new fixed list of eleven
 * AsTaskComboBoxItem entries on each call. SelectedItemType casts the selected entry back to
 * AsTaskComboBoxItem to read its task type, and returns unknown when nothing is selected. The
 * ApplicationType property only stores and returns a value for callers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeTia;
using static GalmeTia.Wizard.SsoSiteSimpleSupport;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
    public class UCTasksComboBox : BaseDropListComboBox
    {
        private IContainer components;

        /// <summary>
        /// Holds at_unknown until a caller sets ApplicationType.
        /// </summary>
        private ApplicationType application = ApplicationType.at_unknown;

        //--------------------------------------------------------------------------------------
        // Public methods
        //--------------------------------------------------------------------------------------

        //--------------------------------------------------------------------------------------

        public UCTasksComboBox()
        {
            InitializeComponent();
        }

        //--------------------------------------------------------------------------------------

        public ApplicationType ApplicationType
        {
            get
            {
                return application;
            }
            set
            {
                application = value;
            }
        }

        //--------------------------------------------------------------------------------------

        public AsTaskComboBoxItem.AutomationTaskType SelectedItemType()
        {
            // this will only return the type of the selected task, if one has been selected
            if (this.SelectedIndex >= 0)
            {
                // Relies on every entry being an AsTaskComboBoxItem, as GetAllTasks supplies; an
                // entry of any other type would throw on this cast.
                return ((AsTaskComboBoxItem)(Items[this.SelectedIndex])).AtType;
            }
            // Reached when SelectedIndex is -1, meaning no entry is selected.
            return AsTaskComboBoxItem.AutomationTaskType.unknown;
        }

        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            return GetAllTasks();
        }

        private List<AsDataComboBoxItem> GetAllTasks()
        {
            // The order here is the order shown to the user. show_control, disable_control_click
            // and disable_control_keypress are not offered.
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>()
            {        
                new AsTaskComboBoxItem("Click a control", AsTaskComboBoxItem.AutomationTaskType.click_control), 
                new AsTaskComboBoxItem("Disable a control", AsTaskComboBoxItem.AutomationTaskType.disable_control), 
                new AsTaskComboBoxItem("Enable a control",  AsTaskComboBoxItem.AutomationTaskType.enable_control), 
                new AsTaskComboBoxItem("Hide a control",  AsTaskComboBoxItem.AutomationTaskType.hide_control), 
                new AsTaskComboBoxItem("Enter text", AsTaskComboBoxItem.AutomationTaskType.enter_text), 
                new AsTaskComboBoxItem("Pause", AsTaskComboBoxItem.AutomationTaskType.pause), 
                new AsTaskComboBoxItem("Press key", AsTaskComboBoxItem.AutomationTaskType.press_key), 
                new AsTaskComboBoxItem("Run plug-in", AsTaskComboBoxItem.AutomationTaskType.run_plugin), 
                new AsTaskComboBoxItem("Close screen", AsTaskComboBoxItem.AutomationTaskType.close_screen), 
                new AsTaskComboBoxItem("Select menu item", AsTaskComboBoxItem.AutomationTaskType.select_menu_item),
                new AsTaskComboBoxItem("Generate custom audit log", AsTaskComboBoxItem.AutomationTaskType.audit_log)
            };
            return list;
        }

        //--------------------------------------------------------------------------------------

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, that is from Dispose()
            // and not from a finalizer; the base call runs in both cases.
            if (disposing)
            {
                // Dispose the components
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Auto Generated Component Designer Code
        /// <summary>
        /// Creates the component container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
        }
		#endregion
    } // class UCTasksComboBox
}
