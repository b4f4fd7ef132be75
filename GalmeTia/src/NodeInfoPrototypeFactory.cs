/*
 * Turns a node signature string into a new, empty node description object whose concrete type
 * matches that signature. The single static method compares the signature against a fixed chain of
 * string literals in turn. It returns a new instance for the first literal that equals it, or null
 * when none does. Signatures come in two forms. Structural nodes such as collections and items use
 * a bare element name. Polymorphic kinds use a parent/child pair under parents such as trigger,
 * action, condition, sso_item, auth_info, ses_info_item, section, sso_support and
 * sso_support_info. No state is kept between calls, so calls can come in any order.
 */
namespace GalmeTia {
  /// <summary>
  /// Maps a node signature to a new, empty node description object of the matching type. A new
  /// instance is created on every call.
  /// </summary>
  internal class NodeInfoPrototypeFactory {
    /// <summary>
    /// sSig is either a bare element name, as in "states", or a parent/child pair in which the
    /// child names the concrete kind of a polymorphic element, as in "trigger/wnd_create_trigger".
    /// The match is exact and case-sensitive, so the signature must be built in the same form. Any
    /// unknown signature, including null or empty, returns null, and callers must handle that.
    /// </summary>
    public static NormalNodeInfo CreateNodeInfoPrototype(string sSig) {
      // C# string equality is ordinal and does not throw on null, so a null sSig fails this test
      // and every later one and reaches the final return null. An empty string, a signature with
      // stray spaces or one in a different letter case, such as "States", ends up there too.
      if (sSig == "application") {
        // Each branch builds a new object with new, so two calls with the same signature get
        // separate instances. A caller can fill in the result without changing what later calls
        // return.
        return new ApplicationNodeInfo();
      } else if (sSig == "authenticator") {
        return new AuthenticatorNodeInfo();
      } else if (sSig == "authenticator_group") {
        return new AuthenticatorGroupNodeInfo();
      } else if (sSig == "sso_site") {
        return new SSOSiteNodeInfo();
      } else if (sSig == "site_info") {
        return new SiteInfoNodeInfo();
      } else if (sSig == "sso_support/state_engine_sso_support") {
        return new StateEngineSupportNodeInfo();
      } else if (sSig == "states") {
        return new StatesNodeInfo();
      } else if (sSig == "state") {
        return new StateNodeInfo();
      } else if (sSig == "test_properties") {
        return new TestPropertiesNodeInfo();
      } else if (sSig == "test_property") {
        // This is distinct from the bare "test_property" above. The same element under a condition
        // wrapper maps to a different type.
        return new TestPropertyNodeInfo();
      } else if (sSig == "condition/test_acc_data_bag") {
        return new TestAccDataBagNodeInfo();
      } else if (sSig == "condition/test_with_script") {
        return new TestWithScriptNodeInfo();
      } else if (sSig == "condition/test_property") {
        return new ConditionTestPropertyNodeInfo();
      } else if (sSig == "conditions") {
        return new ConditionsNodeInfo();
      } else if (sSig == "triggers") {
        return new TriggersNodeInfo();
      } else if (sSig == "trigger/wnd_activate_trigger") {
        return new WndActivateTriggerNodeInfo();
      } else if (sSig == "trigger/jwnd_activate_trigger") {
        return new JWndActivateTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_command_bn_click_trigger") {
        return new WndCommandBnClickTriggerNodeInfo();
      } else if (sSig == "trigger/web_document_complete_trigger") {
        return new WebDocumentCompleteTriggerNodeInfo();
      } else if (sSig == "trigger/web_elem_onload_trigger") {
        return new WebElemOnloadTriggerNodeInfo();
      } else if (sSig == "trigger/web_key_press_trigger") {
        return new WebKeyPressTriggerNodeInfo();
      } else if (sSig == "trigger/web_before_navigate_trigger") {
        return new WebBeforeNavigateTriggerNodeInfo();
      } else if (sSig == "trigger/gen_null_trigger") {
        return new GenNullTriggerNodeInfo();
      } else if (sSig == "trigger/java_is_jvm_available_trigger") {
        return new JavaIsJVMAvailableTriggerNodeInfo();
      } else if (sSig == "trigger/gen_sign_in_trigger") {
        return new GenSignInTriggerNodeInfo();
      } else if (sSig == "trigger/gen_sign_out_trigger") {
        return new GenSignOutTriggerNodeInfo();
      } else if (sSig == "trigger/gen_time_out_trigger") {
        return new GenTimeOutTriggerNodeInfo();
      } else if (sSig == "trigger/trm_keyboard_input_trigger") {
        return new TrmKeyboardInputTriggerNodeInfo();
      } else if (sSig == "trigger/trm_screen_output_trigger") {
        return new TrmScreenOutputTriggerNodeInfo();
      } else if (sSig == "trigger/web_click_item_trigger") {
        return new WebClickItemTriggerNodeInfo();
      } else if (sSig == "trigger/web_mouse_bn_down_trigger") {
        return new WebMouseDownTriggerNodeInfo();
      } else if (sSig == "trigger/web_sign_out_trigger") {
        return new WebSignOutTriggerNodeInfo();
      } else if (sSig == "trigger/web_title_change_trigger") {
        return new WebTitleChangeTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_create_trigger") {
        return new WndCreateTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_destroy_trigger") {
        return new WndDestroyTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_hide_window_trigger") {
        return new WndHideWindowTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_is_window_found_trigger") {
        return new WndIsWindowFoundTriggerNodeInfo();
      } else if (sSig == "trigger/jwnd_is_window_found_trigger") {
        return new JWndIsWindowFoundTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_key_down_trigger") {
        return new WndKeyDownTriggerNodeInfo();
      } else if (sSig == "trigger/jwnd_key_down_trigger") {
        return new JWndKeyDownTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_lbutton_down_trigger") {
        return new WndLButtonDownTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_rbutton_down_trigger") {
        return new WndRButtonDownTriggerNodeInfo();
      } else if (sSig == "trigger/jwnd_click_trigger") {
        return new JWndClickTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_mdi_activate_trigger") {
        return new WndMdiActivateTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_set_cursor_trigger") {
        return new WndSetCursorTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_set_focus_trigger") {
        return new WndSetFocusTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_set_text_trigger") {
        return new WndSetTextTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_show_window_trigger") {
        return new WndShowWindowTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_window_pos_changed_trigger") {
        return new WndWindowPosChangedTriggerNodeInfo();
      } else if (sSig == "trigger/mf_screen_output_trigger") {
        return new MfScreenOutputTriggerNodeInfo();
      } else if (sSig == "trigger/mf_screen_output_ex_trigger") {
        return new MfScreenOutputExTriggerNodeInfo();
      } else if (sSig == "trigger/mf_is_screen_text_found_trigger") {
        return new MfIsScreenTextFoundTriggerNodeInfo();
      } else if (sSig == "trigger/hll_screen_output_trigger") {
        return new HllScreenOutputTriggerNodeInfo();
      } else if (sSig == "trigger/hll_session_start_trigger") {
        return new HllSessionStartTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_menu_click_trigger") {
        return new WndMenuClickTriggerNodeInfo();
      } else if (sSig == "trigger/wnd_is_console_text_found_trigger") {
        return new WndIsConsoleTextFoundTriggerNodeInfo();
      } else if (sSig == "trigger/web_browser_close_trigger") {
        return new WebBrowserCloseTriggerNodeInfo();
      } else if (sSig == "trigger/web_elem_gain_focus_trigger") {
        return new WebElemGainFocusTriggerNodeInfo();
      } else if (sSig == "trigger/web_elem_lose_focus_trigger") {
        return new WebElemLoseFocusTriggerNodeInfo();
      } else if (sSig == "trigger/web_is_elem_found_trigger") {
        return new WebIsElemFoundTriggerNodeInfo();
      } else if (sSig == "trigger/file_copy_trigger") {
        return new FileCopyTriggerNodeInfo();
      } else if (sSig == "trigger/file_open_trigger") {
        return new FileOpenTriggerNodeInfo();
      } else if (sSig == "trigger/print_trigger") {
        return new PrintTriggerNodeInfo();
      } else if (sSig == "trigger/copy_data_to_cb_trigger") {
        return new CopyDataToCBTriggerNodeInfo();
      } else if (sSig == "trigger/paste_data_from_cb_trigger") {
        return new PasteDataFromCBTriggerNodeInfo();
      } else if (sSig == "trigger/exit_process_trigger") {
        return new ExitProcessTriggerNodeInfo();
      } else if (sSig == "actions") {
        return new ActionsNodeInfo();
      } else if (sSig == "action/acc_data_audit_log_action") {
        return new AccDataAuditLogActionNodeInfo();
      } else if (sSig == "action/custom_audit_log_action") {
        return new CustomAuditLogActionNodeInfo();
      } else if (sSig == "action/acc_data_capture_action") {
        return new AccDataCaptureActionNodeInfo();
      } else if (sSig == "action/acc_data_inject_action") {
        return new AccDataInjectActionNodeInfo();
      } else if (sSig == "action/acc_data_save_action") {
        return new AccDataSaveActionNodeInfo();
      } else if (sSig == "action/data_transfer_action") {
        return new DataTransferActionNodeInfo();
      } else if (sSig == "action/keyboard_input_action") {
        return new KeyBoardInputActionNodeInfo();
      } else if (sSig == "action/kill_process_action") {
        return new KillProcessActionNodeInfo();
      } else if (sSig == "action/menu_click_action") {
        return new MenuClickActionNodeInfo();
      } else if (sSig == "action/notify_signed_out_action") {
        return new NotifySignedOutActionNodeInfo();
      } else if (sSig == "action/observer_dlg_capture_action") {
        return new ObserverDlgCaptureActionNodeInfo();
      } else if (sSig == "action/observer_dlg_change_password_action") {
        return new ObserverDlgChangePasswordActionNodeInfo();
      } else if (sSig == "action/start_collecting_keyboard_input_action") {
        return new StartCollectingKeyboardInputActionNodeInfo();
      } else if (sSig == "action/stop_collecting_keyboard_input_action") {
        return new StopCollectingKeyboardInputActionNodeInfo();
      } else if (sSig == "action/web_click_action") {
        return new WebClickActionNodeInfo();
      } else if (sSig == "action/web_scr_login_action") {
        return new WebScrLoginActionNodeInfo();
      } else if (sSig == "action/web_scr_registration_action") {
        return new WebScrRegistrationActionNodeInfo();
      } else if (sSig == "action/web_set_check_box_state_action") {
        return new WebSetCheckBoxStateActionNodeInfo();
      } else if (sSig == "action/wnd_click_action") {
        return new WndClickActionNodeInfo();
      } else if (sSig == "action/jwnd_click_action") {
        return new JWndClickActionNodeInfo();
      } else if (sSig == "action/wnd_set_check_box_state_action") {
        return new WndSetCheckBoxStateActionNodeInfo();
      } else if (sSig == "action/wnd_shortcut_action") {
        return new WndShortCutActionNodeInfo();
      } else if (sSig == "action/wnd_close_window_action") {
        return new WndCloseWindowActionNodeInfo();
      } else if (sSig == "action/change_policy_action") {
        return new ChangePolicyActionNodeInfo();
      } else if (sSig == "action/run_script_action") {
        return new RunScriptActionNodeInfo();
      } else if (sSig == "action/wnd_set_visibility_action") {
        return new WndSetVisibilityActionNodeInfo();
      } else if (sSig == "action/wnd_set_enabled_action") {
        return new WndSetEnabledActionNodeInfo();
      } else if (sSig == "action/menu_set_enabled_action") {
        return new MenuSetEnabledActionNodeInfo();
      } else if (sSig == "action/wnd_start_installing_bho_action") {
        return new WndStartInstallingBHOActionNodeInfo();
      } else if (sSig == "action/wnd_stop_installing_bho_action") {
        return new WndStopInstallingBHOActionNodeInfo();
      } else if (sSig == "action/web_set_visibility_action") {
        return new WebSetVisibilityActionNodeInfo();
      } else if (sSig == "action/web_set_enabled_action") {
        return new WebSetEnabledActionNodeInfo();
      } else if (sSig == "action/gen_delay_action") {
        return new GenDelayActionNodeInfo();
      } else if (sSig == "action/wnd_block_input_action") {
        // The element names here, wnd_block_input_action and wnd_unblock_input_action, carry a
        // wnd_ prefix that the class names do not.
        return new BlockInputActionNodeInfo();
      } else if (sSig == "action/wnd_unblock_input_action") {
        return new UnblockInputActionNodeInfo();
      } else if (sSig == "data_transfer_items") {
        return new DataTransferItemsNodeInfo();
      } else if (sSig == "data_transfer_item") {
        return new DataTransferItemNodeInfo();
      } else if (sSig == "to") {
        return new ToNodeInfo();
      } else if (sSig == "acc_data_bag_item") {
        return new AccDataBagItemNodeInfo();
      } else if (sSig == "acc_data_bag") {
        return new AccDataBagNodeInfo();
      } else if (sSig == "property_store_item") {
        return new PropertyStoreItemNodeInfo();
      } else if (sSig == "wnd_xpath") {
        return new WndXPathNodeInfo();
      } else if (sSig == "jwnd_xpath") {
        return new JWndXPathNodeInfo();
      } else if (sSig == "web_xpath") {
        return new WebXPathNodeInfo();
      } else if (sSig == "wnd_xpath_send_keys") {
        return new WndXPathSendKeysNodeInfo();
      } else if (sSig == "wnd_xpath_combo_box") {
        return new WndXPathComboBoxNodeInfo();
      } else if (sSig == "wnd_xpath_list_box") {
        return new WndXPathListBoxNodeInfo();
      } else if (sSig == "direct_value") {
        return new DirectValueNodeInfo();
      } else if (sSig == "from") {
        return new FromNodeInfo();
      } else if (sSig == "custom_audit_log_items") {
        return new CustomAuditLogItemsNodeInfo();
      } else if (sSig == "custom_audit_log_item") {
        return new CustomAuditLogItemNodeInfo();
      } else if (sSig == "key") {
        return new KeyNodeInfo();
      } else if (sSig == "value") {
        return new ValueNodeInfo();
      } else if (sSig == "sso_items") {
        return new SSOItemsNodeInfo();
      } else if (sSig == "pre_processed_sso_items") {
        return new PreProcessedSSOItemsNodeInfo();
      } else if (sSig == "random_sso_items") {
        return new RandomSSOItemsNodeInfo();
      } else if (sSig == "sso_item/wnd_xpath_acc_data_sso_item") {
        return new WndXPathAccDataSSOItemNodeInfo();
      } else if (sSig == "sso_item/jwnd_xpath_acc_data_sso_item") {
        return new JWndXPathAccDataSSOItemNodeInfo();
      } else if (sSig == "sso_item/web_xpath_acc_data_sso_item") {
        return new WebXPathAccDataSSOItemNodeInfo();
      } else if (sSig == "sso_item/wnd_xpath_key_down_acc_data_sso_item") {
        return new WndXPathKeyDownAccDataSSOItemNodeInfo();
      } else if (sSig == "sso_item/wnd_cur_active_acc_data_sso_item") {
        return new WndCurActiveAccDataSSOItemNodeInfo();
      } else if (sSig == "sso_item/wnd_xpath_combo_box_sso_item") {
        return new WndXPathComboBoxSSOItemNodeInfo();
      } else if (sSig == "sso_item/wnd_xpath_list_box_sso_item") {
        return new WndXPathListBoxSSOItemNodeInfo();
      } else if (sSig == "auth_info/direct_auth_group_info") {
        return new DirectAuthGroupInfoNodeInfo();
      } else if (sSig == "auth_info/direct_auth_info") {
        return new DirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/keyboard_input_indirect_auth_info") {
        return new KeyboardInputIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/web_url_indirect_auth_info") {
        return new WebUrlIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/web_xpath_indirect_auth_info") {
        return new WebXPathIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/wnd_xpath_indirect_auth_info") {
        return new WndXPathIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/wnd_xpath_combo_box_indirect_auth_info") {
        return new WndXPathComboBoxIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/wnd_xpath_list_box_indirect_auth_info") {
        return new WndXPathListBoxIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/mf_screen_output_indirect_auth_info") {
        return new MfScreenOutputIndirectAuthInfoNodeInfo();
      } else if (sSig == "auth_info/jwnd_xpath_indirect_auth_info") {
        return new JWndXPathIndirectAuthInfoNodeInfo();
      } else if (sSig == "ses_info_item/hll_ses_info_item") {
        return new HllSESInfoItemNodeInfo();
      } else if (sSig == "ses_info_item/java_ses_info_item") {
        return new JavaSESInfoItemNodeInfo();
      } else if (sSig == "ses_info_item/trm_ses_info_item") {
        return new TrmSESInfoItemNodeInfo();
      } else if (sSig == "sso_support_info/ses_info_items") {
        return new SESInfoItemsNodeInfo();
      } else if (sSig == "sections") {
        return new SectionsNodeInfo();
      } else if (sSig == "section/match_text_section") {
        return new MatchTextSectionNodeInfo();
      } else if (sSig == "keyboard_inputs") {
        return new KeyboardInputsNodeInfo();
      } else if (sSig == "keyboard_input") {
        return new KeyboardInputNodeInfo();
      } else if (sSig == "authenticator_group_link") {
        return new AuthenticatorGroupLinkNodeInfo();
      } else if (sSig == "doc_signature") {
        return new DocSignatureNodeInfo();
      } else if (sSig == "doc_signatures") {
        return new DocSignaturesNodeInfo();
      } else if (sSig == "indicator_screen") {
        return new IndicatorScreenNodeInfo();
      } else if (sSig == "match_text_section") {
        return new MatchTextSectionNodeInfo();
      } else if (sSig == "match_sections") {
        return new MatchSectionsNodeInfo();
      }
      // Every signature that matched no literal above ends here, so an unknown element name
      // produces null rather than an exception. To add a new signature, give it its own branch
      // before this return. Every literal in the chain is distinct, so where the new branch sits
      // does not change the type any other signature gets.
      return null;
    }
  }
}
