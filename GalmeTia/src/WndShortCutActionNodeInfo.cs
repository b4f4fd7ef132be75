using System;
using System.Xml;

namespace GalmeTia 
{
	/// <summary>
	/// The implementation of the controller for WndShortCutActionNode
	/// </summary>
  public class WndShortCutActionNodeInfo : BaseActionNodeInfo 
  {
    #region Public Override Methods

      /// <summary> Returns the name of the XML tag as the text that will be displayed in the Script Editor tree
      /// </summary>
      public override int GetNodeText(out string sDisplayText) {
        // The label "wnd_shortcut_action" differs from the class name spelling.
        sDisplayText = "wnd_shortcut_action";
        return AppConstants.RC_OK;
      }
			
	    /// <summary> The default XML that will be created for this node type
	    /// </summary>
	    public override string DefaultXml {
	      get {
		      // shortcut_string starts empty with no modifier attributes, so the summary shows
		      // only the shortcut prefix.
		      string sDefaultXml = "<action><wnd_shortcut_action><signature/>";
		      sDefaultXml += "<shortcut_string/></wnd_shortcut_action></action>";
		      return sDefaultXml;
		    }
	    }

      public override string Summary 
      {
	      get {
          // With no attached node the summary is an empty string.
          if (AttachedXmlNode == null) {
            return "";
          }

          // Modifiers are read from attributes of shortcut_string under the first child element; a
          // missing attribute counts as off.
          XmlNode oAlt = AttachedXmlNode.SelectSingleNode("child::*[1]/shortcut_string/@alt");
          XmlNode oCtrl = AttachedXmlNode.SelectSingleNode("child::*[1]/shortcut_string/@ctrl");
          XmlNode oShft = AttachedXmlNode.SelectSingleNode("child::*[1]/shortcut_string/@shft");
          String sSum = "";
          // A modifier counts only when its value is exactly "1", and modifiers are always listed
          // Ctrl, then Alt, then Shift. For example, ctrl="1", shft="1" and key text "A" give
          // "<Shortcut> = <Ctrl>+<Shift>+A" in the localized names.
          if (oCtrl != null && oCtrl.InnerText == "1") {
            sSum += ASResourceProvider.GetInstance().GetString("AS_RES_ControlKey") + "+";
          }
          if (oAlt != null && oAlt.InnerText == "1") {
            sSum += ASResourceProvider.GetInstance().GetString("AS_RES_AltKey") + "+";
          }
          if (oShft != null && oShft.InnerText == "1") {
            sSum += ASResourceProvider.GetInstance().GetString("AS_RES_ShiftKey") + "+";
          }

          if (sSum.Length == 0)
            sSum = "";

          string oStrStr = "";
          // The key itself is the element's text, and an empty string is used when the element is
          // absent.
          XmlNode oKey = AttachedXmlNode.SelectSingleNode("child::*[1]/shortcut_string");
          if (oKey != null) {
            oStrStr = oKey.InnerText;
          }
          string sSum2 = ASResourceProvider.GetInstance().GetString("AS_RES_Shortcut") + " = " + sSum + oStrStr;
          return sSum2;
        }
      }

    #endregion
	}
} // End namespace
