/*
 * A combo box entry that carries an automation task type along with its display text, read back
 * through AtType once the entry is selected.
 */
using System;
using GalmeTia;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
    public class AsTaskComboBoxItem : AsDataComboBoxItem
    {
        public AutomationTaskType AtType
        {
            get
            {
                return at_type;
            }
        }

        /// <summary>
        /// Type for each application automation task
        /// </summary>
        public enum AutomationTaskType
        {
            /// <summary>
            /// The numeric values are explicit and not contiguous: 8 and 9 are not used, and
            /// unknown sits apart at 100.
            /// </summary>
            click_control = 1,
            disable_control = 2,
            enable_control = 3,
            show_control = 4,
            hide_control = 5,
            disable_control_click = 6,
            disable_control_keypress = 7,
            enter_text = 10,
            press_key = 11,
            pause = 12,
            select_menu_item = 13,
            close_screen = 14,
            run_plugin = 15,
            audit_log = 16,
            unknown = 100
        }

        /// <summary>
        /// Starts as unknown, but the only constructor always overwrites it with the caller's
        /// value.
        /// </summary>
        private AutomationTaskType at_type = AutomationTaskType.unknown;

        public AsTaskComboBoxItem(string text, AutomationTaskType at)
        {
            // Id and display text are the same string, so matching by id is matching by the
            // visible label.
            this.m_sId = this.m_sText = text;
            this.at_type = at;
        }
    }
}
