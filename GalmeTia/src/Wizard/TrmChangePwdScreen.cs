/*
 * Writes, reads and copies a terminal change-password screen. toXml wraps the auth info in
 * trm_refresh_auth_info only when usernamePresent finds an injection item naming a user.
 * LoadFromXml reads the auth info from inside that wrapper, then the injection items, one success
 * prompt and the condition.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;

namespace GalmeTia.Wizard
{
	public class TrmChangePwdScreen : TermHostBasedScreen
	{
		public override HostBasedScreen DeepClone()
		{
			TrmChangePwdScreen cloned = new TrmChangePwdScreen();

			cloned.authenInfo = (this.authenInfo == null) ? null : this.authenInfo.DeepClone();

			cloned.screenName = string.Copy(this.screenName);
			cloned.injectionItems = new ArrayList();

			// Only the item references are copied, so both screens hold the same AsListBoxItem
			// objects, and editing an item shows in each.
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

			// <trm_change_pwd_screen/>
			string openTag = "<trm_screen><trm_change_pwd_screen name=\"" + DataUtils.Normalize(ScreenName) + "\">" ;

			// auth
			string authXml = "";
			// If no AditID item ends in "user", no auth element is written, and a later load
			// leaves authenInfo untouched.
			if (usernamePresent())
				authXml = "<trm_refresh_auth_info>" + this.authenInfo.toXml() + "</trm_refresh_auth_info>";

			string closeTag = "</trm_change_pwd_screen></trm_screen>";

			//injection
			xmlContent = openTag + authXml + this.GetInjItemsXml() + this.GetSuccessXml()
							+ this.GetConditionXml() + closeTag;
	

			return xmlContent;
		}
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
			
			//Trm changepwd refrestauthinfo: 
			XmlNode xnChild 
				= xnScreen.SelectSingleNode("./trm_refresh_auth_info/auth_info");
			if (xnChild != null)
				authenInfo.LoadFromXml(xnChild);

			xnChild = xnScreen.SelectSingleNode("./child::trm_injection_items");
			if (xnChild != null)
				this.LoadInjItemsFromXml(xnChild);

			
			// Only the first success_indicator_prompt is read. It is appended to a list that is
			// not cleared first.
			successTextList.Add(XmlLoadUtils.GetTextFromNode(xnScreen, "./success_indicator_prompts/success_indicator_prompt"));

			LoadConditionFromXmlScreen(xnScreen);
		}
		public bool usernamePresent()
		{
			// deal with logic problem in runtime:
			foreach (AsListBoxItem ai in this.injectionItems)
			{
				// Only AditID items count. EndsWith is case-sensitive, so "domain.user" matches,
				// while "domain.User" does not.
				if (ai.Type == AsListBoxItem.ItemType.AditID)
					if (ai.ValueString.EndsWith("user"))
						return true;
			}
			return false;
		}
	}
}
