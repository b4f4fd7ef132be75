using System;
using System.Collections;
using System.Xml;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Derived from WndWebScreen class, holds Logoff screen information
	/// </summary>
	public class WndWebLogoffScreen : WndWebScreen, LogoffScreen
	{
		
		#region Private variables

		private ArrayList tasks						= new ArrayList();
		private bool is_generic_screen;				// 'is this a generic screen' flag
		private bool is_last_screen_for_logoff;		// 'is this the last screen'  flag
		#endregion
		
		
		#region Public Methods


		public ArrayList Tasks
		{
			get{return tasks;}
			set{tasks = value;}
		}


		/// <summary>
		/// 'is this a generic screen' flag getter and setter method
		/// </summary>
		public bool IsGenericScreen
		{
			get{return is_generic_screen;}
			set{is_generic_screen = value;}
		}


		/// <summary>
		/// 'is this the last screen'  flag getter and setter method
		/// </summary>
		public bool IsLastScreenForLogoff
		{
			get{return is_last_screen_for_logoff;}
			set{is_last_screen_for_logoff = value;}
		}


		/// <summary>
		/// The task list is new but its task items are shared with the original; cond_plugin must
		/// be non-null or this throws.
		/// </summary>
		public override WndWebScreen DeepClone()
		{
			WndWebLogoffScreen wwLogoffScrn = new WndWebLogoffScreen();

			wwLogoffScrn.ScreenName = String.Copy(this.ScreenName);
			wwLogoffScrn.Signature = String.Copy(this.Signature);
			wwLogoffScrn.Tasks = new ArrayList(tasks);
			wwLogoffScrn.IsGenericScreen = this.IsGenericScreen;
			wwLogoffScrn.IsLastScreenForLogoff = this.IsLastScreenForLogoff;
			wwLogoffScrn.ConditionPlugin = this.cond_plugin.DeepClone();
			wwLogoffScrn.IsAdvScrSig = this.IsAdvScrSig;
			return wwLogoffScrn;

		}

		/// <summary>
		/// Returns session script text for the screen
		/// </summary>
		/// <returns>
		/// Script text for the screen in XML format
		/// </returns>
		public override string toXml()
		{
			string xml = "";
			string str_screen = "<screen>";
			
			// A generic screen is marked with is_any_screen="1" and, below, gets no signature
			// element at all.
			if (this.IsGenericScreen == true)
				str_screen = str_screen + "<logoff_screen name=\"" + DataUtils.Normalize(this.screenName) + "\" is_any_screen=\"1\">";
			else
				str_screen = str_screen + "<logoff_screen name=\"" + DataUtils.Normalize(this.screenName) + "\">";


			string str_sig = "";
			if (this.IsGenericScreen == false)
			{
                // meta_advanced is written only when the advanced flag is set, so LoadFromXml
                // leaves IsAdvScrSig unchanged when the attribute is absent.
                if (!IsAdvScrSig)
                {
                    str_sig = "<signature>" + DataUtils.Normalize(this.signature) + "</signature>";
                }
                else
                {
                    str_sig = "<signature meta_advanced=\"1\">" + DataUtils.Normalize(this.signature) + "</signature>";
                }
			}

			string str_tasks = "<tasks>";
			// Each task must be an AsListBoxItem or the cast throws; an empty list still writes an
			// empty tasks element.
			foreach (AsListBoxItem lbi_task in tasks)
			{
				str_tasks = str_tasks +  "<task>" + lbi_task.ToXml() + "</task>";        				
			}
			str_tasks += "</tasks>";

			string str_is_last_scrn = "<is_last_screen>";
			// The flag is stored as text 1 or 0; LoadFromXml treats anything but "1" as false.
			if (this.IsLastScreenForLogoff==true)
				str_is_last_scrn += "1";
			else
				str_is_last_scrn += "0";
			str_is_last_scrn += "</is_last_screen>";

			string str_end_screen = "</logoff_screen></screen>";

            // Element order is name, signature, tasks, last-screen flag, then the condition from
            // the base class.
            xml = str_screen + str_sig + str_tasks + str_is_last_scrn + GetConditionXml() + str_end_screen;

			return xml;
		}


		/// <summary>
		/// Loads all Logoff screen information from script node
		/// </summary>
		/// <param name="xnScreen"> Script node for Logoff screen </param>
		public override void LoadFromXml(XmlNode xnScreen)
		{
			this.screenName = DataUtils.GetAttribValue(xnScreen,".","name","");
			// Only the exact value "1" marks a generic screen; a missing attribute gives "" and
			// thus false.
			string gen_flag = DataUtils.GetAttribValue(xnScreen,".","is_any_screen","");

			this.signature = XmlLoadUtils.GetTextFromNode(xnScreen,"./signature");
			XmlNode isAdvanced = xnScreen.SelectSingleNode("./signature/@meta_advanced");
			if(isAdvanced != null)
			{
				this.IsAdvScrSig = isAdvanced.Value.Equals("1");
			}
			XmlNode xnTasks = xnScreen.SelectSingleNode("./tasks");
			// With no tasks element the current task list is kept rather than cleared.
			if (xnTasks != null)
			{
				this.tasks = XmlLoadUtils.LoadTasksFromXml(xnTasks);
			}

			this.IsGenericScreen = (gen_flag.Equals("1") == true) ? true:false;
			string is_last_scr = XmlLoadUtils.GetTextFromNode(xnScreen,"./is_last_screen");
			this.IsLastScreenForLogoff = (is_last_scr.Equals("1") == true) ? true:false;

			LoadConditionFromXmlScreen(xnScreen);
		}

		#endregion
	}
}
