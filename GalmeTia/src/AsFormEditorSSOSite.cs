/*
 * Supplies the SSO site editor form, a Windows Forms editor built on AsFormEditorBase, with an
 * edit pane for each element kind it is given as a signature string. The constructor only applies
 * the form's stored resources and its name. GetNewPaneForSignature maps each known signature to a
 * new pane instance. Kinds marked as not supported in GalmeTia get a UC_not_impl placeholder, and
 * any signature that matches no branch yields null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace GalmeTia
{
    /// <summary>
    /// A class used to represent a SSO site editor form.
    /// </summary>
    public class AsFormEditorSSOSite : AsFormEditorBase
    {
        #region Constructors
        /// <summary>
        /// The parameterless constructor only builds the form's layout. Which pane is shown is
        /// chosen later by GetNewPaneForSignature, which the base class calls.
        /// </summary>
        public AsFormEditorSSOSite()
        {
            // Must run before the form is shown, because it applies the resources stored under
            // "$this" for this type and sets the form's Name.
            InitializeComponent();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Compares sSig against each literal in turn, and the first match wins. The comparison is
        /// case-sensitive, so sSig must be non-null and match a string exactly, category prefix
        /// included. For example, "action/gen_delay_action" gives a UC_gen_delay_action, while
        /// "gen_delay_action" or "State" gives null. Several pane class names differ from their
        /// signature, as with "trigger/wnd_command_bn_click_trigger" mapping to
        /// UC_wnd_command_bn_trigger. Each call creates a fresh pane, so no pane is shared between
        /// calls.
        /// </summary>
        protected override BasePaneWithSubjectAndXMLEditUI GetNewPaneForSignature(string sSig)
        {
            /***
             * Determine which type of UC we need to create. Note we can only create leaf node types because
             * they represent real element type definitions. 
             * */
            BasePaneWithSubjectAndXMLEditUI uc = null;
            // sso_sites: not supported in GalmeTia
            if (sSig.Equals("sso_sites", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // sso_site: not supported in GalmeTia
            else if (sSig.Equals("sso_site", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // sso_support/state_engine_sso_support: not supported in GalmeTia
            else if (sSig.Equals("sso_support/state_engine_sso_support", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // sso_support/simple_sso_support: not supported in GalmeTia
            else if (sSig.Equals("sso_support/simple_sso_support", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // states: not supported in GalmeTia
            else if (sSig.Equals("states", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // state
            else if (sSig.Equals("state", StringComparison.InvariantCulture))
            { uc = new UC_state(); }
            // wnd_activate_trigger
            else if (sSig.Equals("trigger/wnd_activate_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_activate_trigger(); }
            // wnd_command_bn_click_trigger
            else if (sSig.Equals("trigger/wnd_command_bn_click_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_command_bn_trigger(); }
            // web_document_complete_trigger
            else if (sSig.Equals("trigger/web_document_complete_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_document_complete_trigger(); }
            // web_before_navigate_trigger
            else if (sSig.Equals("trigger/web_before_navigate_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_before_navigate_trigger(); }
            // gen_null_trigger
            else if (sSig.Equals("trigger/gen_null_trigger", StringComparison.InvariantCulture))
            { uc = new UC_gen_null_trigger(); }
            // gen_sign_in_trigger
            else if (sSig.Equals("trigger/gen_sign_in_trigger", StringComparison.InvariantCulture))
            { uc = new UC_gen_sign_in_trigger(); }
            // gen_sign_out_trigger
            else if (sSig.Equals("trigger/gen_sign_out_trigger", StringComparison.InvariantCulture))
            { uc = new UC_gen_sign_out_trigger(); }
            // gen_time_out_trigger
            else if (sSig.Equals("trigger/gen_time_out_trigger", StringComparison.InvariantCulture))
            { uc = new UC_gen_time_out_trigger(); }
            // trm_keyboard_input_trigger: not supported in GalmeTia
            else if (sSig.Equals("trigger/trm_keyboard_input_trigger", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // trm_screen_output_trigger
            else if (sSig.Equals("trigger/trm_screen_output_trigger", StringComparison.InvariantCulture))
            { uc = new UC_trm_screen_output_trigger(); }
            // web_click_item_trigger
            else if (sSig.Equals("trigger/web_click_item_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_click_item_trigger(); }
            // web_mouse_bn_down_trigger
            else if (sSig.Equals("trigger/web_mouse_bn_down_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_mouse_bn_down_trigger(); }
            // web_key_press_trigger
            else if (sSig.Equals("trigger/web_key_press_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_key_press_trigger(); }
            // web_browser_close_trigger
            else if (sSig.Equals("trigger/web_browser_close_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_browser_close_trigger(); }
            // web_sign_out_trigger
            else if (sSig.Equals("trigger/web_sign_out_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_sign_out_trigger(); }
            // web_title_change_trigger
            else if (sSig.Equals("trigger/web_title_change_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_title_change_trigger(); }
            // wnd_create_trigger
            else if (sSig.Equals("trigger/wnd_create_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_create_trigger(); }
            // wnd_destroy_trigger
            else if (sSig.Equals("trigger/wnd_destroy_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_destroy_trigger(); }
            // wnd_hide_window_trigger
            else if (sSig.Equals("trigger/wnd_hide_window_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_hide_trigger(); }
            // wnd_is_window_found_trigger
            else if (sSig.Equals("trigger/wnd_is_window_found_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_is_window_found_trigger(); }
            // wnd_key_down_trigger
            else if (sSig.Equals("trigger/wnd_key_down_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_keydown_trigger(); }
            // wnd_lbutton_down_trigger
            else if (sSig.Equals("trigger/wnd_lbutton_down_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_lbutton_trigger(); }
            // wnd_rbutton_down_trigger
            else if (sSig.Equals("trigger/wnd_rbutton_down_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_rbutton_trigger(); }
            // wnd_mdi_activate_trigger
            else if (sSig.Equals("trigger/wnd_mdi_activate_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_mdi_activate_trigger(); }
            // wnd_set_cursor_trigger
            else if (sSig.Equals("trigger/wnd_set_cursor_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_cursor_trigger(); }
            // wnd_set_focus_trigger
            else if (sSig.Equals("trigger/wnd_set_focus_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_focus_trigger(); }
            // wnd_set_text_trigger
            else if (sSig.Equals("trigger/wnd_set_text_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_text_trigger(); }
            // wnd_show_window_trigger
            else if (sSig.Equals("trigger/wnd_show_window_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_show_trigger(); }
            // wnd_window_pos_changed_trigger
            else if (sSig.Equals("trigger/wnd_window_pos_changed_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_window_pos_changed_trigger(); }
            // wnd_menu_click_trigger
            else if (sSig.Equals("trigger/wnd_menu_click_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_menu_click_trigger(); }
            // wnd_is_console_text_found_trigger
            else if (sSig.Equals("trigger/wnd_is_console_text_found_trigger", StringComparison.InvariantCulture))
            { uc = new UC_wnd_is_console_text_found_trigger(); }
            // mf_screen_output_trigger
            else if (sSig.Equals("trigger/mf_screen_output_trigger", StringComparison.InvariantCulture))
            { uc = new UC_mf_screen_output_trigger(); }
            // mf_screen_output_ex_trigger
            else if (sSig.Equals("trigger/mf_screen_output_ex_trigger", StringComparison.InvariantCulture))
            { uc = new UC_mf_screen_output_ex_trigger(); }
            // mf_is_screen_text_found_trigger
            else if (sSig.Equals("trigger/mf_is_screen_text_found_trigger", StringComparison.InvariantCulture))
            { uc = new UC_mf_is_screen_text_found_trigger(); }
            // jwnd_activate_trigger
            else if (sSig.Equals("trigger/jwnd_activate_trigger", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_activate_trigger(); }
            // jwnd_click_trigger
            else if (sSig.Equals("trigger/jwnd_click_trigger", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_click_trigger(); }
            // java_is_jvm_available_trigger
            else if (sSig.Equals("trigger/java_is_jvm_available_trigger", StringComparison.InvariantCulture))
            { uc = new UC_java_is_jvm_available_trigger(); }
            // jwnd_is_window_found_trigger
            else if (sSig.Equals("trigger/jwnd_is_window_found_trigger", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_is_window_found_trigger(); }
            // jwnd_key_down_trigger
            else if (sSig.Equals("trigger/jwnd_key_down_trigger", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_key_down_trigger(); }
            // web_is_elem_found_trigger
            else if (sSig.Equals("trigger/web_is_elem_found_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_is_elem_found_trigger(); }
            // web_elem_gain_focus_trigger
            else if (sSig.Equals("trigger/web_elem_gain_focus_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_elem_gain_focus_trigger(); }
            // web_elem_lose_focus_trigger
            else if (sSig.Equals("trigger/web_elem_lose_focus_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_elem_lose_focus_trigger(); }
            // file_copy_trigger
            else if (sSig.Equals("trigger/file_copy_trigger", StringComparison.InvariantCulture))
            { uc = new UC_file_copy_trigger(); }
            // file_open_trigger
            else if (sSig.Equals("trigger/file_open_trigger", StringComparison.InvariantCulture))
            { uc = new UC_file_open_trigger(); }
            // print_trigger
            else if (sSig.Equals("trigger/print_trigger", StringComparison.InvariantCulture))
            { uc = new UC_print_trigger(); }
            // copy_data_to_cb_trigger
            else if (sSig.Equals("trigger/copy_data_to_cb_trigger", StringComparison.InvariantCulture))
            { uc = new UC_copy_data_to_cb_trigger(); }
            // paste_data_from_cb_trigger
            else if (sSig.Equals("trigger/paste_data_from_cb_trigger", StringComparison.InvariantCulture))
            { uc = new UC_paste_data_from_cb_trigger(); }
            // exit_process_trigger
            else if (sSig.Equals("trigger/exit_process_trigger", StringComparison.InvariantCulture))
            { uc = new UC_exit_process_trigger(); }
            // acc_data_capture_action
            else if (sSig.Equals("action/acc_data_capture_action", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_capture_action(); }
            // acc_data_inject_action
            else if (sSig.Equals("action/acc_data_inject_action", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_injection_action(); }
            // acc_data_save_action
            else if (sSig.Equals("action/acc_data_save_action", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_save_action(); }
            // data_transfer_action
            else if (sSig.Equals("action/data_transfer_action", StringComparison.InvariantCulture))
            { uc = new UC_data_transfer_action(); }
            // keyboard_input_action
            else if (sSig.Equals("action/keyboard_input_action", StringComparison.InvariantCulture))
            { uc = new UC_keyboard_input_action(); }
            // kill_process_action
            else if (sSig.Equals("action/kill_process_action", StringComparison.InvariantCulture))
            { uc = new UC_kill_process_action(); }
            // menu_click_action
            else if (sSig.Equals("action/menu_click_action", StringComparison.InvariantCulture))
            { uc = new UC_menu_click_action(); }
            // notify_signed_out_action
            else if (sSig.Equals("action/notify_signed_out_action", StringComparison.InvariantCulture))
            { uc = new UC_notify_signed_out_action(); }
            // observer_dlg_capture_action
            else if (sSig.Equals("action/observer_dlg_capture_action", StringComparison.InvariantCulture))
            { uc = new UC_observer_dlg_capture_action(); }
            // observer_dlg_change_password_action
            else if (sSig.Equals("action/observer_dlg_change_password_action", StringComparison.InvariantCulture))
            { uc = new UC_observer_dlg_change_password_action(); }
            // start_collecting_keyboard_input_action
            else if (sSig.Equals("action/start_collecting_keyboard_input_action", StringComparison.InvariantCulture))
            { uc = new UC_start_collecting_keyboard_input_action(); }
            // stop_collecting_keyboard_input_action
            else if (sSig.Equals("action/stop_collecting_keyboard_input_action", StringComparison.InvariantCulture))
            { uc = new UC_stop_collecting_keyboard_input_action(); }
            // web_click_action
            else if (sSig.Equals("action/web_click_action", StringComparison.InvariantCulture))
            { uc = new UC_web_click_action(); }
            // web_scr_login_action
            else if (sSig.Equals("action/web_scr_login_action", StringComparison.InvariantCulture))
            { uc = new UC_web_scr_login_action(); }
            // web_scr_registration_action
            else if (sSig.Equals("action/web_scr_registration_action", StringComparison.InvariantCulture))
            { uc = new UC_web_scr_registration_action(); }
            // web_set_check_box_state_action
            else if (sSig.Equals("action/web_set_check_box_state_action", StringComparison.InvariantCulture))
            { uc = new UC_web_set_check_box_state_action(); }
            // wnd_click_action
            else if (sSig.Equals("action/wnd_click_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_click_action(); }
            // wnd_set_check_box_state_action
            else if (sSig.Equals("action/wnd_set_check_box_state_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_check_box_state_action(); }
            // wnd_shortcut_action
            else if (sSig.Equals("action/wnd_shortcut_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_shortcut_action(); }
            // wnd_close_window_action
            else if (sSig.Equals("action/wnd_close_window_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_close_window_action(); }
            // wnd_set_visibility_action
            else if (sSig.Equals("action/wnd_set_visibility_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_visibility_action(); }
            // wnd_set_enabled_action
            else if (sSig.Equals("action/wnd_set_enabled_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_set_enabled_action(); }
            // menu_set_enabled_action
            else if (sSig.Equals("action/menu_set_enabled_action", StringComparison.InvariantCulture))
            { uc = new UC_menu_set_enabled_action(); }
            // jwnd_click_action
            else if (sSig.Equals("action/jwnd_click_action", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_click_action(); }
            // wnd_start_installing_bho_action
            else if (sSig.Equals("action/wnd_start_installing_bho_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_start_installing_bho_action(); }
            // wnd_stop_installing_bho_action
            else if (sSig.Equals("action/wnd_stop_installing_bho_action", StringComparison.InvariantCulture))
            { uc = new UC_wnd_stop_installing_bho_action(); }
            // web_set_visibility_action
            else if (sSig.Equals("action/web_set_visibility_action", StringComparison.InvariantCulture))
            { uc = new UC_web_set_visibility_action(); }
            // web_set_enabled_action
            else if (sSig.Equals("action/web_set_enabled_action", StringComparison.InvariantCulture))
            { uc = new UC_web_set_enabled_action(); }
            // custom_audit_log_action
            else if (sSig.Equals("action/custom_audit_log_action", StringComparison.InvariantCulture))
            { uc = new UC_custom_audit_log_action(); }
            // gen_delay_action
            else if (sSig.Equals("action/gen_delay_action", StringComparison.InvariantCulture))
            { uc = new UC_gen_delay_action(); }
            // sso_items: not supported in GalmeTia
            else if (sSig.Equals("sso_items", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // wnd_xpath_acc_data_sso_item
            else if (sSig.Equals("sso_item/wnd_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_acc_data_sso_item(); }
            // wnd_xpath_key_down_acc_data_sso_item
            else if (sSig.Equals("sso_item/wnd_xpath_key_down_acc_data_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_key_down_acc_data_sso_item(); }
            // web_xpath_acc_data_sso_item
            else if (sSig.Equals("sso_item/web_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_web_xpath_acc_data_sso_item(); }
            // wnd_cur_active_acc_data_sso_item
            else if (sSig.Equals("sso_item/wnd_cur_active_acc_data_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_cur_active_acc_data_sso_item(); }
            // wnd_xpath_combo_box_sso_item
            else if (sSig.Equals("sso_item/wnd_xpath_combo_box_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_combo_box_sso_item(); }
            // jwnd_xpath_acc_data_sso_item
            else if (sSig.Equals("sso_item/jwnd_xpath_acc_data_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_xpath_acc_data_sso_item(); }
            // wnd_xpath_list_box_sso_item
            else if (sSig.Equals("sso_item/wnd_xpath_list_box_sso_item", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_list_box_sso_item(); }
            // from: not supported in GalmeTia
            else if (sSig.Equals("from", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // acc_data_bag_item
            else if (sSig.Equals("acc_data_bag_item", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_bag_item(); }
            // acc_data_bag
            else if (sSig.Equals("acc_data_bag", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_bag(); }
            // property_store_item
            else if (sSig.Equals("property_store_item", StringComparison.InvariantCulture))
            { uc = new UC_property_store_item(); }
            // wnd_xpath
            else if (sSig.Equals("wnd_xpath", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath(); }
            // web_xpath
            else if (sSig.Equals("web_xpath", StringComparison.InvariantCulture))
            { uc = new UC_web_xpath(); }
            // direct_value
            else if (sSig.Equals("direct_value", StringComparison.InvariantCulture))
            { uc = new UC_direct_value(); }
            // wnd_xpath_combo_box
            else if (sSig.Equals("wnd_xpath_combo_box", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_combo_box(); }
            // wnd_xpath_list_box
            else if (sSig.Equals("wnd_xpath_list_box", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_list_box(); }
            // wnd_xpath_send_keys
            else if (sSig.Equals("wnd_xpath_send_keys", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_send_keys(); }
            // data_transfer_items: not supported in GalmeTia
            else if (sSig.Equals("data_transfer_items", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // data_transfer_item: not supported in GalmeTia
            else if (sSig.Equals("data_transfer_item", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // direct_value
            else if (sSig.Equals("direct_value", StringComparison.InvariantCulture))
            { uc = new UC_direct_value(); }
            // jwnd_xpath
            else if (sSig.Equals("jwnd_xpath", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_xpath(); }
            // value: not supported in GalmeTia
            else if (sSig.Equals("value", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // custom_audit_log_items: not supported in GalmeTia
            else if (sSig.Equals("custom_audit_log_items", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // custom_audit_log_item: not supported in GalmeTia
            else if (sSig.Equals("custom_audit_log_item", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // direct_auth_group_info
            else if (sSig.Equals("auth_info/direct_auth_group_info", StringComparison.InvariantCulture))
            { uc = new UC_direct_auth_group_info(); }
            // direct_auth_info
            else if (sSig.Equals("auth_info/direct_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_direct_auth_info(); }
            // keyboard_input_indirect_auth_info
            else if (sSig.Equals("auth_info/keyboard_input_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_keyboard_input_indirect_auth_info(); }
            // web_url_indirect_auth_info
            else if (sSig.Equals("auth_info/web_url_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_web_url_indirect_auth_info(); }
            // wnd_xpath_indirect_auth_info
            else if (sSig.Equals("auth_info/wnd_xpath_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_indirect_auth_info(); }
            // web_xpath_indirect_auth_info
            else if (sSig.Equals("auth_info/web_xpath_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_web_xpath_indirect_auth_info(); }
            // wnd_xpath_combo_box_indirect_auth_info
            else if (sSig.Equals("auth_info/wnd_xpath_combo_box_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_combo_box_indirect_auth_info(); }
            // wnd_xpath_list_box_indirect_auth_info
            else if (sSig.Equals("auth_info/wnd_xpath_list_box_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_wnd_xpath_list_box_indirect_auth_info(); }
            // mf_screen_output_indirect_auth_info
            else if (sSig.Equals("auth_info/mf_screen_output_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_mf_screen_output_indirect_auth_info(); }
            // jwnd_xpath_indirect_auth_info
            else if (sSig.Equals("auth_info/jwnd_xpath_indirect_auth_info", StringComparison.InvariantCulture))
            { uc = new UC_jwnd_xpath_indirect_auth_info(); }
            // ses_info_items: not supported in GalmeTia
            else if (sSig.Equals("sso_support_info/ses_info_items", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // indicator_screen: not supported in GalmeTia
            else if (sSig.Equals("success_indicator_screens/indicator_screen", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // success_indicator_screens: not supported in GalmeTia
            else if (sSig.Equals("success_indicator_screens", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // indicator_screen: not supported in GalmeTia
            else if (sSig.Equals("indicator_screen", StringComparison.InvariantCulture))
            { uc = new UC_not_impl(); }
            // hll_screen_output_trigger
            else if (sSig.Equals("trigger/hll_screen_output_trigger", StringComparison.InvariantCulture))
            { uc = new UC_hll_screen_output_trigger(); }
            // hll_session_start_trigger
            else if (sSig.Equals("trigger/hll_session_start_trigger", StringComparison.InvariantCulture))
            { uc = new UC_hll_session_start_trigger(); }
            // change_policy_action
            else if (sSig.Equals("action/change_policy_action", StringComparison.InvariantCulture))
            { uc = new UC_change_policy_action(); }
            // acc_data_audit_log_action
            else if (sSig.Equals("action/acc_data_audit_log_action", StringComparison.InvariantCulture))
            { uc = new UC_acc_data_audit_log_action(); }
            // web_elem_onload_trigger
            else if (sSig.Equals("trigger/web_elem_onload_trigger", StringComparison.InvariantCulture))
            { uc = new UC_web_elem_onload_trigger(); }
            // run_script_action
            else if (sSig.Equals("action/run_script_action", StringComparison.InvariantCulture))
            { uc = new UC_run_script_action(); }
            // block_input_action
            else if (sSig.Equals("action/wnd_block_input_action", StringComparison.InvariantCulture))
            { uc = new UC_block_input_action(); }
            // unblock_input_action
            else if (sSig.Equals("action/wnd_unblock_input_action", StringComparison.InvariantCulture))
            { uc = new UC_unblock_input_action(); }
            // obs_extension_action
            else if (sSig.Equals("action/obs_extension_action", StringComparison.InvariantCulture))
            { uc = new ObserverExtensions.ObsExtensionActionPane(); }
            // obs_extension_trigger
            else if (sSig.Equals("trigger/obs_extension_trigger", StringComparison.InvariantCulture))
            { uc = new ObserverExtensions.ObsExtensionTriggerPane(); }
            // pinned_state
            else if (sSig.Equals("pinned_state", StringComparison.InvariantCulture))
            { uc = new UC_pinned_state(); }
            // widget
            else if (sSig.Equals("widget", StringComparison.InvariantCulture))
            { uc = new UC_widget(); }
            // Null here means no branch matched sSig. Known but unsupported kinds never reach this
            // point as null, because they get a UC_not_impl instance instead.
            return uc;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Designer-style setup. Layout is suspended while the resources for "$this" are applied,
        /// so the form is laid out once rather than once per applied property. ResumeLayout(false)
        /// does not force an immediate layout pass. The resource lookup is keyed by
        /// typeof(AsFormEditorSSOSite), so renaming or moving the class also requires matching
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsFormEditorSSOSite));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormEditorSSOSite";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
