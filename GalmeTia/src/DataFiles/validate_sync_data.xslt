<?xml version="1.0" encoding="utf-8"?>
<!--
  Checks the state engine of an access profile. The input is an sso_site or an sso_support
  element; the output is text, one line per finding:
    <ERROR>...</ERROR>      the state engine cannot run as it stands
    <WARNING>...</WARNING>  the state engine runs, but probably not as meant
  No output means no finding.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <xsl:template match="/">
    <xsl:for-each select="//state_engine_sso_support">
      <xsl:apply-templates select="." mode="check"/>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="state_engine_sso_support" mode="check">
    <xsl:variable name="states" select="states/state"/>

    <!-- Exactly one state starts the state engine. -->
    <xsl:choose>
      <xsl:when test="count($states[@is_begin_state = '1']) = 0">
        <xsl:call-template name="error">
          <xsl:with-param name="text">The state engine has no start state. Mark one state as the start state.</xsl:with-param>
        </xsl:call-template>
      </xsl:when>
      <xsl:when test="count($states[@is_begin_state = '1']) &gt; 1">
        <xsl:call-template name="error">
          <xsl:with-param name="text">
            <xsl:text>The state engine has more than one start state: </xsl:text>
            <xsl:for-each select="$states[@is_begin_state = '1']">
              <xsl:if test="position() &gt; 1">, </xsl:if>
              <xsl:call-template name="state-label"/>
            </xsl:for-each>
            <xsl:text>.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:when>
    </xsl:choose>

    <xsl:for-each select="$states">
      <xsl:variable name="state" select="."/>

      <!-- State ids are unique. -->
      <xsl:if test="not(@id) or @id = ''">
        <xsl:call-template name="error">
          <xsl:with-param name="text">
            <xsl:text>State </xsl:text>
            <xsl:call-template name="state-label"/>
            <xsl:text> has no id.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:if>
      <xsl:if test="@id != '' and preceding-sibling::state[@id = current()/@id]">
        <xsl:call-template name="error">
          <xsl:with-param name="text">
            <xsl:text>More than one state has the id '</xsl:text>
            <xsl:value-of select="@id"/>
            <xsl:text>'.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:if>

      <!-- State names tell the states apart for the user. -->
      <xsl:if test="normalize-space(state_name) != '' and preceding-sibling::state[normalize-space(state_name) = normalize-space(current()/state_name)]">
        <xsl:call-template name="warning">
          <xsl:with-param name="text">
            <xsl:text>More than one state is named '</xsl:text>
            <xsl:value-of select="normalize-space(state_name)"/>
            <xsl:text>'.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:if>

      <!-- Every trigger goes to a state of this state engine. -->
      <xsl:for-each select="triggers/trigger/*[1]">
        <xsl:choose>
          <xsl:when test="normalize-space(next_state_id) = ''">
            <xsl:call-template name="warning">
              <xsl:with-param name="text">
                <xsl:text>Trigger </xsl:text>
                <xsl:call-template name="trigger-label"/>
                <xsl:text> of state </xsl:text>
                <xsl:for-each select="$state"><xsl:call-template name="state-label"/></xsl:for-each>
                <xsl:text> has no next state.</xsl:text>
              </xsl:with-param>
            </xsl:call-template>
          </xsl:when>
          <xsl:when test="not($states[@id = normalize-space(current()/next_state_id)])">
            <xsl:call-template name="error">
              <xsl:with-param name="text">
                <xsl:text>Trigger </xsl:text>
                <xsl:call-template name="trigger-label"/>
                <xsl:text> of state </xsl:text>
                <xsl:for-each select="$state"><xsl:call-template name="state-label"/></xsl:for-each>
                <xsl:text> goes to the state '</xsl:text>
                <xsl:value-of select="normalize-space(next_state_id)"/>
                <xsl:text>', which does not exist.</xsl:text>
              </xsl:with-param>
            </xsl:call-template>
          </xsl:when>
        </xsl:choose>
      </xsl:for-each>

      <!-- A state that no trigger leads to is never entered, unless it is the start state. -->
      <xsl:if test="not(@is_begin_state = '1') and @id != ''
                    and not($states[@id != current()/@id]/triggers/trigger/*[1][normalize-space(next_state_id) = current()/@id])">
        <xsl:call-template name="warning">
          <xsl:with-param name="text">
            <xsl:text>No trigger of another state leads to state </xsl:text>
            <xsl:call-template name="state-label"/>
            <xsl:text>, so it is never entered.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:if>

      <!-- A state without triggers keeps the state engine there for good. -->
      <xsl:if test="not(triggers/trigger)">
        <xsl:call-template name="warning">
          <xsl:with-param name="text">
            <xsl:text>State </xsl:text>
            <xsl:call-template name="state-label"/>
            <xsl:text> has no triggers; the state engine stays in it.</xsl:text>
          </xsl:with-param>
        </xsl:call-template>
      </xsl:if>
    </xsl:for-each>
  </xsl:template>

  <!-- 'name' (id) of the current state -->
  <xsl:template name="state-label">
    <xsl:text>'</xsl:text>
    <xsl:choose>
      <xsl:when test="normalize-space(state_name) != ''">
        <xsl:value-of select="normalize-space(state_name)"/>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="@id"/>
      </xsl:otherwise>
    </xsl:choose>
    <xsl:text>'</xsl:text>
  </xsl:template>

  <!-- type (id) of the current trigger, given its first child -->
  <xsl:template name="trigger-label">
    <xsl:value-of select="local-name()"/>
    <xsl:if test="normalize-space(trigger_id) != ''">
      <xsl:text> (</xsl:text>
      <xsl:value-of select="normalize-space(trigger_id)"/>
      <xsl:text>)</xsl:text>
    </xsl:if>
  </xsl:template>

  <xsl:template name="error">
    <xsl:param name="text"/>
    <xsl:text>&lt;ERROR&gt;</xsl:text>
    <xsl:value-of select="normalize-space($text)"/>
    <xsl:text>&lt;/ERROR&gt;&#13;&#10;</xsl:text>
  </xsl:template>

  <xsl:template name="warning">
    <xsl:param name="text"/>
    <xsl:text>&lt;WARNING&gt;</xsl:text>
    <xsl:value-of select="normalize-space($text)"/>
    <xsl:text>&lt;/WARNING&gt;&#13;&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
