<?xml version="1.0" encoding="utf-8"?>
<!--
  Stand-in for the SSO agent's SimpleToStateSupport\SimpleToStateSupport.xslt, which lives in the
  agent's install folder (ASConfig.GetSimpleToStateSupportXslt) and turns a profile's
  simple_sso_support into the equivalent state_engine_sso_support (DataUtils.ConvertSimpleToStateEngineSupport,
  and the test runtime ASRuntime.exe beside this folder).

  Input: a document whose root is sso_support, simple_sso_support or any element holding one.
  Output: <state_engine_sso_support> with one begin state "start" (no state_name: the studio's
  InsertIdsInStateSupport names the state after its id and gives it a unique id).

  Plainest form: the login screens of windows (wnd_screens) and web (web_screens) applications.
  Each login screen becomes
    - a trigger on the screen showing (wnd_activate_trigger / web_document_complete_trigger on the
      screen signature) that injects the account data into the screen's info controls
      (acc_data_inject_action, with the screen's auth_info) and clicks its confirm control;
    - when the screen has a confirm control (and, for windows, button-click triggers are not turned
      off with bn_click_trigger_supported=0), a trigger on that control being clicked
      (wnd_command_bn_click_trigger / web_click_item_trigger) that captures the info controls
      (acc_data_capture_action) and saves them (acc_data_save_action).
  Other screens (change password, logoff, automation) and other application kinds (Java, terminal,
  mainframe, HLLAPI, owner-drawn) give no trigger in this form.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>

  <xsl:template match="/">
    <xsl:variable name="ss" select="(//simple_sso_support)[1]"/>
    <state_engine_sso_support>
      <states>
        <state id="start" is_begin_state="1">
          <triggers>
            <xsl:apply-templates select="$ss/wnd_screens/screen/login_screen" mode="wnd"/>
            <xsl:apply-templates select="$ss/web_screens/screen/login_screen" mode="web"/>
          </triggers>
        </state>
      </states>
    </state_engine_sso_support>
  </xsl:template>

  <!-- Windows login screen -->
  <xsl:template match="login_screen" mode="wnd">
    <trigger>
      <wnd_activate_trigger>
        <signature><xsl:value-of select="signature"/></signature>
        <next_state_id>start</next_state_id>
        <actions>
          <action>
            <acc_data_inject_action>
              <acc_data_bag id="default_injection_bag"/>
              <xsl:apply-templates select="auth_info"><xsl:with-param name="kind" select="'wnd'"/></xsl:apply-templates>
              <xsl:call-template name="sso-items"><xsl:with-param name="kind" select="'wnd'"/></xsl:call-template>
            </acc_data_inject_action>
          </action>
          <xsl:if test="cmd_controls/confirm_ctrl_sig">
            <action>
              <wnd_click_action>
                <signature><xsl:value-of select="cmd_controls/confirm_ctrl_sig"/></signature>
              </wnd_click_action>
            </action>
          </xsl:if>
        </actions>
      </wnd_activate_trigger>
    </trigger>
    <xsl:if test="cmd_controls/confirm_ctrl_sig and not(bn_click_trigger_supported = '0')">
      <trigger>
        <wnd_command_bn_click_trigger>
          <signature><xsl:value-of select="signature"/></signature>
          <control>
            <signature><xsl:value-of select="cmd_controls/confirm_ctrl_sig"/></signature>
          </control>
          <next_state_id>start</next_state_id>
          <xsl:call-template name="capture-actions"><xsl:with-param name="kind" select="'wnd'"/></xsl:call-template>
        </wnd_command_bn_click_trigger>
      </trigger>
    </xsl:if>
  </xsl:template>

  <!-- Web login screen -->
  <xsl:template match="login_screen" mode="web">
    <trigger>
      <web_document_complete_trigger>
        <signature><xsl:value-of select="signature"/></signature>
        <next_state_id>start</next_state_id>
        <actions>
          <action>
            <acc_data_inject_action>
              <acc_data_bag id="default_injection_bag"/>
              <xsl:apply-templates select="auth_info"><xsl:with-param name="kind" select="'web'"/></xsl:apply-templates>
              <xsl:call-template name="sso-items"><xsl:with-param name="kind" select="'web'"/></xsl:call-template>
            </acc_data_inject_action>
          </action>
          <xsl:if test="cmd_controls/confirm_ctrl_sig">
            <action>
              <web_click_action>
                <signature><xsl:value-of select="cmd_controls/confirm_ctrl_sig"/></signature>
              </web_click_action>
            </action>
          </xsl:if>
        </actions>
        <doc_signatures/>
      </web_document_complete_trigger>
    </trigger>
    <xsl:if test="cmd_controls/confirm_ctrl_sig">
      <trigger>
        <web_click_item_trigger>
          <signature><xsl:value-of select="cmd_controls/confirm_ctrl_sig"/></signature>
          <next_state_id>start</next_state_id>
          <xsl:call-template name="capture-actions"><xsl:with-param name="kind" select="'web'"/></xsl:call-template>
        </web_click_item_trigger>
      </trigger>
    </xsl:if>
  </xsl:template>

  <!-- Capture the screen's info controls into the capture bag, then save the bag. -->
  <xsl:template name="capture-actions">
    <xsl:param name="kind"/>
    <actions>
      <action>
        <acc_data_capture_action>
          <acc_data_bag id="default_capture_bag"/>
          <xsl:apply-templates select="auth_info"><xsl:with-param name="kind" select="$kind"/></xsl:apply-templates>
          <xsl:call-template name="sso-items"><xsl:with-param name="kind" select="$kind"/></xsl:call-template>
        </acc_data_capture_action>
      </action>
      <action>
        <acc_data_save_action>
          <acc_data_bag_id>default_capture_bag</acc_data_bag_id>
        </acc_data_save_action>
      </action>
    </actions>
  </xsl:template>

  <!-- One SSO item per info control; a control without adit_id is the user name (aditi_ciuser). -->
  <xsl:template name="sso-items">
    <xsl:param name="kind"/>
    <sso_items>
      <xsl:for-each select="info_controls/info_ctrl_sig[normalize-space(.) != '']">
        <sso_item>
          <xsl:element name="{$kind}_xpath_acc_data_sso_item">
            <acc_data_item_id>
              <xsl:choose>
                <xsl:when test="@adit_id"><xsl:value-of select="@adit_id"/></xsl:when>
                <xsl:otherwise>aditi_ciuser</xsl:otherwise>
              </xsl:choose>
            </acc_data_item_id>
            <signature><xsl:value-of select="."/></signature>
          </xsl:element>
        </sso_item>
      </xsl:for-each>
    </sso_items>
  </xsl:template>

  <!-- Direct authentication keeps its service id; indirect reads the service from a control. -->
  <xsl:template match="auth_info">
    <xsl:param name="kind"/>
    <auth_info>
      <xsl:choose>
        <xsl:when test="direct_auth">
          <direct_auth_info>
            <auth_id><xsl:value-of select="direct_auth/auth_id"/></auth_id>
          </direct_auth_info>
        </xsl:when>
        <xsl:when test="indirect_auth">
          <xsl:element name="{$kind}_xpath_indirect_auth_info">
            <signature><xsl:value-of select="indirect_auth/auth_signature"/></signature>
          </xsl:element>
        </xsl:when>
      </xsl:choose>
    </auth_info>
  </xsl:template>
</xsl:stylesheet>
