<?xml version="1.0" encoding="utf-8"?>
<!--
  Turns an access profile (an sso_site whose sso_support holds a state_engine_sso_support) into
  the Graphviz dot file of its state engine (DotFileHandlingControl.SetXmlNode, XMLViewerControl).
  EnGraphViz's genGraph lays it out, and UIRepObjectFactory reads the layout back by the ids set
  here:
    STATE                node of a state; its comment is "STATE {STATE_ID=id}", followed by one
                         {WIDGET_ID=..,STATE_ID=..} per pinned state and {CURRENT_STATE_LOCATION=0}
                         (the first label line is the state, the next ones its pinned states)
    TRIGGER              edge of a trigger that is not collapsed, from its state to its next state;
                         the first label line is the trigger, one line per action follows; its URL
                         is the trigger id and the action ids, joined by "___"
    COLLAPSED_TRIGGER    one edge for the collapsed triggers of a state that go to the same state;
                         its URL is "COLLAPSED::" + state id + "___" + next state id
    WIDGET               node of a widget that is not expanded; its node name is the widget id
    PINNABLE_STATE       node of a state of a widget's profile that can be pinned
    PINNABLE_STATE_TO_WIDGET_CONNECTOR, PINNED_STATE_TO_WIDGET_CONNECTOR
                         edges from the widget to its pinnable states, from a state to the widget
                         of each pinned state
    cluster              an expanded widget (URL: the widget id), holding the states (EXPANDED_STATE)
                         and triggers (EXPANDED_WIDGET_TRIGGER, EXPANDED_WIDGET_COLLAPSED_TRIGGER)
                         of the widget's profile
  Each label line starts with a marker that the editor strips: "|" plain, ":" faded (the state is
  faded, or the trigger or action leaves a faded state), "^" a state that can be pinned.
  A begin state gets a second periphery. Triggers without a next state, or with one that is not a
  state of the profile, go back to their own state.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" encoding="utf-8"/>

  <!-- Font size of the texts, in points. -->
  <xsl:param name="param_font_size" select="'11'"/>
  <!-- Path of simple_names_for_classes.<lang>.xml: the display names of the element names. When
       empty, the element names are shown. -->
  <xsl:param name="simple_name_for_classes_file" select="''"/>
  <!-- RTL or LTR: the reading direction of the installed language. Right-to-left graphs run from
       right to left. -->
  <xsl:param name="param_language_direction_marker" select="'LTR'"/>

  <xsl:variable name="names_file" select="translate($simple_name_for_classes_file, '\', '/')"/>

  <xsl:template match="/">
    <xsl:variable name="se" select="(/*/storage_template_id_value_pair/value/sso_support/state_engine_sso_support)[1]"/>
    <xsl:text>digraph state_engine {&#10;</xsl:text>
    <xsl:text>  graph [fontname="Arial", fontsize=</xsl:text>
    <xsl:value-of select="$param_font_size"/>
    <xsl:if test="$param_language_direction_marker = 'RTL'">
      <xsl:text>, rankdir=TB, ordering=out</xsl:text>
    </xsl:if>
    <xsl:text>];&#10;</xsl:text>
    <xsl:text>  node [fontname="Arial", fontsize=</xsl:text>
    <xsl:value-of select="$param_font_size"/>
    <xsl:text>, shape=ellipse];&#10;</xsl:text>
    <xsl:text>  edge [fontname="Arial", fontsize=</xsl:text>
    <xsl:value-of select="$param_font_size"/>
    <xsl:text>, dir=both, arrowtail=dot, arrowhead=normal];&#10;</xsl:text>

    <xsl:for-each select="$se/states/state">
      <xsl:call-template name="state-node">
        <xsl:with-param name="prefix" select="'s:'"/>
        <xsl:with-param name="node_id" select="'STATE'"/>
      </xsl:call-template>
    </xsl:for-each>
    <xsl:for-each select="$se/states/state">
      <xsl:call-template name="state-triggers">
        <xsl:with-param name="prefix" select="'s:'"/>
        <xsl:with-param name="trigger_id" select="'TRIGGER'"/>
        <xsl:with-param name="collapsed_id" select="'COLLAPSED_TRIGGER'"/>
      </xsl:call-template>
    </xsl:for-each>

    <xsl:for-each select="$se/widgets/widget">
      <xsl:choose>
        <xsl:when test="as_info/expanded and temp_widget_info/sso_site">
          <xsl:call-template name="expanded-widget"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:call-template name="widget"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:for-each>

    <!-- A pinned state links its state to the widget it is pinned from. -->
    <xsl:for-each select="$se/states/state/pinned_states/pinned_state">
      <xsl:variable name="widget" select="$se/widgets/widget[@id = current()/@widget_id]"/>
      <xsl:if test="$widget and not($widget/as_info/expanded and $widget/temp_widget_info/sso_site)">
        <xsl:text>  </xsl:text>
        <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat('s:', ../../@id)"/></xsl:call-template>
        <xsl:text> -> </xsl:text>
        <xsl:call-template name="quoted"><xsl:with-param name="text" select="@widget_id"/></xsl:call-template>
        <xsl:text> [id="PINNED_STATE_TO_WIDGET_CONNECTOR", style=dotted, arrowtail=diamond, arrowhead=normal, label=</xsl:text>
        <xsl:call-template name="quoted"><xsl:with-param name="text" select="'|'"/></xsl:call-template>
        <xsl:text>];&#10;</xsl:text>
      </xsl:if>
    </xsl:for-each>

    <xsl:text>}&#10;</xsl:text>
  </xsl:template>

  <!-- One state node. -->
  <xsl:template name="state-node">
    <xsl:param name="prefix"/>
    <xsl:param name="node_id"/>
    <xsl:variable name="marker">
      <xsl:choose>
        <xsl:when test="as_info/faded">:</xsl:when>
        <xsl:when test="can_be_pinned = '1'">^</xsl:when>
        <xsl:otherwise>|</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:text>  </xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat($prefix, @id)"/></xsl:call-template>
    <xsl:text> [id="</xsl:text>
    <xsl:value-of select="$node_id"/>
    <xsl:text>", label=</xsl:text>
    <xsl:call-template name="quoted">
      <xsl:with-param name="text">
        <xsl:value-of select="$marker"/>
        <xsl:call-template name="state-name"/>
        <xsl:for-each select="pinned_states/pinned_state">
          <xsl:text>&#10;</xsl:text>
          <xsl:value-of select="$marker"/>
          <xsl:call-template name="pinned-state-name"/>
        </xsl:for-each>
      </xsl:with-param>
    </xsl:call-template>
    <xsl:text>, comment=</xsl:text>
    <xsl:call-template name="quoted">
      <xsl:with-param name="text">
        <xsl:text>STATE {STATE_ID=</xsl:text>
        <xsl:value-of select="@id"/>
        <xsl:text>}</xsl:text>
        <xsl:for-each select="pinned_states/pinned_state">
          <xsl:text>{WIDGET_ID=</xsl:text>
          <xsl:value-of select="@widget_id"/>
          <xsl:text>,STATE_ID=</xsl:text>
          <xsl:value-of select="@state_id"/>
          <xsl:text>}</xsl:text>
        </xsl:for-each>
        <xsl:text>{CURRENT_STATE_LOCATION=0}</xsl:text>
      </xsl:with-param>
    </xsl:call-template>
    <xsl:if test="@is_begin_state = '1'">
      <xsl:text>, peripheries=2</xsl:text>
    </xsl:if>
    <xsl:text>];&#10;</xsl:text>
  </xsl:template>

  <!-- The triggers of one state: one edge per trigger, and one per next state for the collapsed
       ones. -->
  <xsl:template name="state-triggers">
    <xsl:param name="prefix"/>
    <xsl:param name="trigger_id"/>
    <xsl:param name="collapsed_id"/>
    <xsl:variable name="state" select="."/>
    <xsl:variable name="marker">
      <xsl:choose>
        <xsl:when test="as_info/faded">:</xsl:when>
        <xsl:otherwise>|</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>

    <xsl:for-each select="triggers/trigger/*[1][not(as_info/collapsed)]">
      <xsl:text>  </xsl:text>
      <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat($prefix, $state/@id)"/></xsl:call-template>
      <xsl:text> -> </xsl:text>
      <xsl:call-template name="quoted">
        <xsl:with-param name="text">
          <xsl:value-of select="$prefix"/>
          <xsl:choose>
            <xsl:when test="$state/../state[@id = current()/next_state_id]"><xsl:value-of select="next_state_id"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="$state/@id"/></xsl:otherwise>
          </xsl:choose>
        </xsl:with-param>
      </xsl:call-template>
      <xsl:text> [id="</xsl:text>
      <xsl:value-of select="$trigger_id"/>
      <xsl:text>", label=</xsl:text>
      <xsl:call-template name="quoted">
        <xsl:with-param name="text">
          <xsl:value-of select="$marker"/>
          <xsl:call-template name="simple-name"><xsl:with-param name="name" select="local-name()"/></xsl:call-template>
          <xsl:for-each select="actions/action/*[1]">
            <xsl:text>&#10;</xsl:text>
            <xsl:value-of select="$marker"/>
            <xsl:call-template name="simple-name"><xsl:with-param name="name" select="local-name()"/></xsl:call-template>
          </xsl:for-each>
        </xsl:with-param>
      </xsl:call-template>
      <xsl:text>, URL=</xsl:text>
      <xsl:call-template name="quoted">
        <xsl:with-param name="text">
          <xsl:value-of select="trigger_id"/>
          <xsl:for-each select="actions/action/*[1]">
            <xsl:text>___</xsl:text>
            <xsl:value-of select="action_id"/>
          </xsl:for-each>
        </xsl:with-param>
      </xsl:call-template>
      <xsl:text>];&#10;</xsl:text>
    </xsl:for-each>

    <xsl:for-each select="triggers/trigger/*[1][as_info/collapsed]">
      <xsl:variable name="next">
        <xsl:choose>
          <xsl:when test="$state/../state[@id = current()/next_state_id]"><xsl:value-of select="next_state_id"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="$state/@id"/></xsl:otherwise>
        </xsl:choose>
      </xsl:variable>
      <xsl:if test="not(../preceding-sibling::trigger/*[1][as_info/collapsed and string(next_state_id) = string(current()/next_state_id)])">
        <xsl:variable name="group" select="$state/triggers/trigger/*[1][as_info/collapsed and string(next_state_id) = string(current()/next_state_id)]"/>
        <xsl:text>  </xsl:text>
        <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat($prefix, $state/@id)"/></xsl:call-template>
        <xsl:text> -> </xsl:text>
        <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat($prefix, $next)"/></xsl:call-template>
        <xsl:text> [id="</xsl:text>
        <xsl:value-of select="$collapsed_id"/>
        <xsl:text>", style=dashed, arrowtail=odot, label=</xsl:text>
        <xsl:call-template name="quoted">
          <xsl:with-param name="text">
            <xsl:value-of select="$marker"/>
            <xsl:value-of select="count($group)"/>
            <xsl:text> </xsl:text>
            <xsl:call-template name="simple-name"><xsl:with-param name="name" select="'triggers'"/></xsl:call-template>
          </xsl:with-param>
        </xsl:call-template>
        <xsl:text>, URL=</xsl:text>
        <xsl:call-template name="quoted">
          <xsl:with-param name="text" select="concat('COLLAPSED::', $state/@id, '___', next_state_id)"/>
        </xsl:call-template>
        <xsl:text>];&#10;</xsl:text>
      </xsl:if>
    </xsl:for-each>
  </xsl:template>

  <!-- A widget that is not expanded, with the states of its profile that can be pinned. -->
  <xsl:template name="widget">
    <xsl:variable name="widget" select="."/>
    <xsl:text>  </xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text" select="@id"/></xsl:call-template>
    <xsl:text> [id="WIDGET", shape=box, label=</xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text"><xsl:call-template name="widget-name"/></xsl:with-param></xsl:call-template>
    <xsl:text>];&#10;</xsl:text>
    <xsl:for-each select="temp_widget_info/pinnable_states/pinnable_state">
      <xsl:variable name="node" select="concat('p:', $widget/@id, ':', @id)"/>
      <xsl:text>  </xsl:text>
      <xsl:call-template name="quoted"><xsl:with-param name="text" select="$node"/></xsl:call-template>
      <xsl:text> [id="PINNABLE_STATE", label=</xsl:text>
      <xsl:call-template name="quoted">
        <xsl:with-param name="text">
          <xsl:choose>
            <xsl:when test="normalize-space(state_name) != ''"><xsl:value-of select="normalize-space(state_name)"/></xsl:when>
            <xsl:otherwise><xsl:value-of select="@id"/></xsl:otherwise>
          </xsl:choose>
        </xsl:with-param>
      </xsl:call-template>
      <xsl:text>];&#10;  </xsl:text>
      <xsl:call-template name="quoted"><xsl:with-param name="text" select="$widget/@id"/></xsl:call-template>
      <xsl:text> -> </xsl:text>
      <xsl:call-template name="quoted"><xsl:with-param name="text" select="$node"/></xsl:call-template>
      <xsl:text> [id="PINNABLE_STATE_TO_WIDGET_CONNECTOR", style=dotted, arrowtail=diamond, arrowhead=normal, label=</xsl:text>
      <xsl:call-template name="quoted"><xsl:with-param name="text" select="'|'"/></xsl:call-template>
      <xsl:text>];&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>

  <!-- An expanded widget: a cluster with the state engine of the widget's profile. -->
  <xsl:template name="expanded-widget">
    <xsl:variable name="prefix" select="concat('w:', @id, ':')"/>
    <xsl:variable name="wse" select="(temp_widget_info/sso_site/storage_template_id_value_pair/value/sso_support/state_engine_sso_support)[1]"/>
    <xsl:text>  subgraph </xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text" select="concat('cluster_', @id)"/></xsl:call-template>
    <xsl:text> {&#10;    graph [id="EXPANDED_WIDGET", style=dashed, label=</xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text"><xsl:call-template name="widget-name"/></xsl:with-param></xsl:call-template>
    <xsl:text>, URL=</xsl:text>
    <xsl:call-template name="quoted"><xsl:with-param name="text" select="@id"/></xsl:call-template>
    <xsl:text>];&#10;</xsl:text>
    <xsl:for-each select="$wse/states/state">
      <xsl:text>  </xsl:text>
      <xsl:call-template name="state-node">
        <xsl:with-param name="prefix" select="$prefix"/>
        <xsl:with-param name="node_id" select="'EXPANDED_STATE'"/>
      </xsl:call-template>
    </xsl:for-each>
    <xsl:text>  }&#10;</xsl:text>
    <xsl:for-each select="$wse/states/state">
      <xsl:call-template name="state-triggers">
        <xsl:with-param name="prefix" select="$prefix"/>
        <xsl:with-param name="trigger_id" select="'EXPANDED_WIDGET_TRIGGER'"/>
        <xsl:with-param name="collapsed_id" select="'EXPANDED_WIDGET_COLLAPSED_TRIGGER'"/>
      </xsl:call-template>
    </xsl:for-each>
  </xsl:template>

  <xsl:template name="state-name">
    <xsl:choose>
      <xsl:when test="normalize-space(state_name) != ''"><xsl:value-of select="normalize-space(state_name)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="@id"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- "widget name: state name" of a pinned state. -->
  <xsl:template name="pinned-state-name">
    <xsl:variable name="widget" select="ancestor::state_engine_sso_support[1]/widgets/widget[@id = current()/@widget_id]"/>
    <xsl:choose>
      <xsl:when test="normalize-space($widget/widget_name) != ''"><xsl:value-of select="normalize-space($widget/widget_name)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="@widget_id"/></xsl:otherwise>
    </xsl:choose>
    <xsl:text>: </xsl:text>
    <xsl:choose>
      <xsl:when test="normalize-space(state_name) != ''"><xsl:value-of select="normalize-space(state_name)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="@state_id"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template name="widget-name">
    <xsl:choose>
      <xsl:when test="normalize-space(widget_name) != ''"><xsl:value-of select="normalize-space(widget_name)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="@id"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- Display name of an element name, from the simple names file. -->
  <xsl:template name="simple-name">
    <xsl:param name="name"/>
    <xsl:variable name="simple">
      <xsl:if test="$names_file != ''">
        <xsl:value-of select="document($names_file)/simple_names_for_classes/simple_name[@alt_id = $name]"/>
      </xsl:if>
    </xsl:variable>
    <xsl:choose>
      <xsl:when test="normalize-space($simple) != ''"><xsl:value-of select="normalize-space($simple)"/></xsl:when>
      <xsl:otherwise><xsl:value-of select="$name"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- A dot string: the text in double quotes, with its quotes and backslashes escaped and each
       line break written as \n. An empty text gives the default. -->
  <xsl:template name="quoted">
    <xsl:param name="text"/>
    <xsl:param name="default" select="''"/>
    <xsl:text>"</xsl:text>
    <xsl:call-template name="escape">
      <xsl:with-param name="text">
        <xsl:choose>
          <xsl:when test="string($text) = ''"><xsl:value-of select="$default"/></xsl:when>
          <xsl:otherwise><xsl:value-of select="$text"/></xsl:otherwise>
        </xsl:choose>
      </xsl:with-param>
    </xsl:call-template>
    <xsl:text>"</xsl:text>
  </xsl:template>

  <xsl:template name="escape">
    <xsl:param name="text"/>
    <xsl:variable name="c" select="translate($text, '&quot;\&#10;&#13;', '&#xE000;&#xE000;&#xE000;&#xE000;')"/>
    <xsl:choose>
      <xsl:when test="not(contains($c, '&#xE000;'))"><xsl:value-of select="$text"/></xsl:when>
      <xsl:otherwise>
        <xsl:variable name="n" select="string-length(substring-before($c, '&#xE000;'))"/>
        <xsl:variable name="ch" select="substring($text, $n + 1, 1)"/>
        <xsl:value-of select="substring($text, 1, $n)"/>
        <xsl:choose>
          <xsl:when test="$ch = '&quot;'">\"</xsl:when>
          <xsl:when test="$ch = '\'">\\</xsl:when>
          <xsl:when test="$ch = '&#10;'">\n</xsl:when>
        </xsl:choose>
        <xsl:call-template name="escape"><xsl:with-param name="text" select="substring($text, $n + 2)"/></xsl:call-template>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
