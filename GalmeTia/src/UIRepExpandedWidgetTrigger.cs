/*
 * Trigger variant for expanded widgets: UIRepTrigger does all the construction, and this class
 * only chooses which action type is created, how the trigger line is dashed, and how schema errors
 * are collected. The action and error lists arrive typed as object and are cast back before
 * anything is added to them.
 */
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D  ;

namespace GalmeTia
{
    class UIRepExpandedWidgetTrigger : UIRepTrigger
    {
        public UIRepExpandedWidgetTrigger(XmlNode xnSSOSite, Dictionary<string, XmlNode> triggers, 
            Dictionary<string, XmlNode> actions, XmlNode xnG, int tx, int ty, object oActions, object oErrors,
            DisplayState dsIn)
            : base(xnSSOSite, triggers, actions, xnG, tx, ty, oActions, oErrors, dsIn)
        {
        }

        protected override void CreateAction(XmlNode xnSSOSite, Dictionary<string, XmlNode> actions, 
            string sText, string sId, Point pt, object oActions, object oErrors, DisplayState dsIn)
        {
            UIRepExpandedWidgetAction act = new UIRepExpandedWidgetAction(xnSSOSite, actions, sText, sId, pt, oErrors, dsIn);
            // If oActions is null or a list of another type, the cast gives null, so the action is
            // built but not stored.
            List<UIRepExpandedWidgetAction> lActions = oActions as List<UIRepExpandedWidgetAction>;
            if (lActions != null) lActions.Add(act);
        }

        protected override DashStyle GetTriggerLineDashStyle()
        {
            return DashStyle.DashDotDot;
        }

        protected override void PopulateErrorList(XmlNode xnSSOSite, XmlNode stateEngineTrigger, string sId, object oErrors)
        {
            // A supplied state-engine trigger node takes priority; otherwise the node is looked up
            // by site and id.
            XmlNode xnToUse = stateEngineTrigger != null ? stateEngineTrigger : 
                GetXmlNodeForSchemaCheck(xnSSOSite, sId);

            List<string> lsError = null;
            bool bResult = HasSchemaErrors(xnToUse, out lsError);
            if (bResult)
            {
                m_gerError = new UIRepError(new Point(0, 0), lsError);
                List<UIRepError> lErrors = oErrors as List<UIRepError>;
                if (lErrors != null) lErrors.Add(m_gerError);
            }
        }
    }
}
