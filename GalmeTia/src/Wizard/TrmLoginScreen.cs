/*
 * Writes, reads and copies a terminal login screen. It differs from the change-password screen in
 * that the auth info is written on every call, with no wrapper, and is read from a direct
 * auth_info child.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia.Wizard
{
	public class TrmLoginScreen:TermHostBasedScreen
	{
		public override HostBasedScreen DeepClone()
		{
			TrmLoginScreen cloned = new TrmLoginScreen();

			cloned.authenInfo = (this.authenInfo == null) ? null : this.authenInfo.DeepClone();

			cloned.screenName = string.Copy(this.screenName);
			cloned.injectionItems = new ArrayList();

			// Items are shared by reference between the original and the copy. Only the list
			// itself is new.
			foreach (AsListBoxItem el in this.injectionItems)
			{
				cloned.injectionItems.Add(el);
			}

			cloned.successTextList = new ArrayList();
			foreach (string el in this.successTextList)
			{
				cloned.successTextList.Add(el);
			}
			cloned.ConditionPlugin = this.cond_plugin.DeepClone();
			return cloned;
		}
		
		public override String toXml()
		{
			string xmlContent = "";

			// <trm_login_screen/>
			string openTag = "<trm_screen><trm_login_screen name=\"" + DataUtils.Normalize(ScreenName) + "\">" ;

			// auth
			string authXml = this.authenInfo.toXml();

			string closeTag = "</trm_login_screen></trm_screen>";

			//injection
			xmlContent = openTag + authXml + this.GetInjItemsXml() + this.GetSuccessXml() + this.GetConditionXml()	+ closeTag ;
            
        
			return xmlContent;
           
		}
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
			XmlNode xnChild = xnScreen.SelectSingleNode("./child::auth_info");
			if (xnChild != null)
			{
				authenInfo.LoadFromXml(xnChild);
			}
			xnChild = xnScreen.SelectSingleNode("./child::trm_injection_items");

			if (xnChild != null)
			{
				this.LoadInjItemsFromXml(xnChild);
			}
			// Only the first prompt is read, and it is appended to a list that is not cleared
			// first.
			successTextList.Add(XmlLoadUtils.GetTextFromNode(xnScreen, "./success_indicator_prompts/success_indicator_prompt"));

			LoadConditionFromXmlScreen(xnScreen);
		}
	}
}
