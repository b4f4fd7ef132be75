using System;

using System.Collections;
using System.Xml;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Derived from WndWebLogoffScreen class, holds Automation screen information
	/// </summary>
	public class WndWebAutomationScreen : WndWebLogoffScreen
	{
		
		#region Public Methods



		/// <summary>
		/// Returns session script text for the screen
		/// </summary>
		/// <returns>
		/// Script text for the screen in XML format
		/// </returns>
		public override string toXml()
		{
			string xml = "";
			string str_screen = "<screen><automation_screen name=\"" + DataUtils.Normalize(this.screenName) + "\">";			
			string str_sig = "<signature";
            if (this.IsAdvScrSig)
			    str_sig += " meta_advanced=\"1\"";
			str_sig += ">" + DataUtils.Normalize(this.signature) + "</signature>";
			
			string str_tasks = "<tasks>";
			foreach (AsListBoxItem lbi_task in Tasks)
			{
				str_tasks = str_tasks +  "<task>" + lbi_task.ToXml() + "</task>";        				
			}
			str_tasks += "</tasks>";

			string str_end_screen = "</automation_screen></screen>";


            xml = str_screen + str_sig + str_tasks + GetConditionXml() + str_end_screen;

			return xml;
		}



		/// <summary>
		/// Loads all Automation screen information from script node
		/// </summary>
		/// <param name="xnScreen"> Script node for Automation screen </param>
		public override void LoadFromXml(XmlNode xnScreen)
		{
			// The generic and last-screen flags are not read, so they keep their current values.
			this.screenName = DataUtils.GetAttribValue(xnScreen,".","name","");
			this.signature = XmlLoadUtils.GetTextFromNode(xnScreen,"./signature");
			XmlNode isAdvanced = xnScreen.SelectSingleNode("./signature/@meta_advanced");
			if(isAdvanced != null)
			{
				this.IsAdvScrSig = isAdvanced.Value.Equals("1");
			}
            XmlNode xnTasks = xnScreen.SelectSingleNode("./tasks");
            if (xnTasks != null)
            {
                this.Tasks = XmlLoadUtils.LoadTasksFromXml(xnTasks);
            }
			
			LoadConditionFromXmlScreen(xnScreen);
		}

		
		/// <summary>
		/// Unlike the logoff clone this copies SequenceId and SequenceIndex but not the generic and
		/// last-screen flags; task items and a non-null cond_plugin are needed as there.
		/// </summary>
		public override WndWebScreen DeepClone()
		{
			WndWebAutomationScreen wwStdAutomationScrn = new WndWebAutomationScreen();

			wwStdAutomationScrn.ScreenName = String.Copy(this.ScreenName);
			wwStdAutomationScrn.Signature = String.Copy(this.Signature);
			wwStdAutomationScrn.SequenceId = String.Copy(this.SequenceId);
			wwStdAutomationScrn.SequenceIndex = this.SequenceIndex;
			wwStdAutomationScrn.Tasks = new ArrayList(this.Tasks);
			wwStdAutomationScrn.ConditionPlugin = this.cond_plugin.DeepClone();
			wwStdAutomationScrn.IsAdvScrSig = IsAdvScrSig;
			return wwStdAutomationScrn;

		}

		#endregion
	}
}
