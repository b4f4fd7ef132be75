/*
 * Models the two kinds of wizard screen, login and logoff, over a shared base that holds the
 * signature text and the web-or-window and advanced-signature flags. Each kind builds its XML by
 * string concatenation in toXml and wraps its element in od_web_screen or od_wnd_screen according
 * to IsWebScreen. LoadFromXml reads it back, takes IsWebScreen from the parent element's name and
 * finds children by XPath name, so element order does not matter when loading. DeepClone returns a
 * copy with new strings and a cloned condition plugin, while list entries stay shared with the
 * source.
 */
using System;
using System.Xml;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Base for login and logoff screens; keeps the flags and signature that both serialize, and
	/// leaves cloning to each subclass.
	/// </summary>
	public abstract class OdScreen : Screen
	{
		#region Members declared as properties
		// Bool value for indicating whether it's a web or window screen
		protected bool m_bIsWebScreen;
		
		// Is this a signature of flvacScript Web scr or explicit-script window?
		protected bool m_bIsAdvSig;

		/// <summary>
		/// Starts empty rather than null so string.Copy in the subclass clones has a value when no
		/// signature was ever set.
		/// </summary>
		protected string signature="";
			// Web is JavaScript
			// Window is sequence of attribute:value pairs
		#endregion

		public abstract OdScreen DeepClone();
		
		#region Properties
		public string Signature 
		{
			get { return this.signature; }
			set { this.signature = value; }
		}
		public bool IsWebScreen 
		{
			get { return this.m_bIsWebScreen; }
			set { this.m_bIsWebScreen = value; }
		}
		public bool IsAdvSig 
		{
			get { return this.m_bIsAdvSig; }
			set { this.m_bIsAdvSig = value; }
		}
		#endregion

	}
	/// <summary>
	/// Login screen: besides the shared signature it carries an adt_id, authentication info and an
	/// ordered list of injection items.
	/// </summary>
	public class OdLoginScreen : OdScreen
	{
		/// <summary>
		/// Empty by default; toXml leaves the adt_id element out when this is blank after trimming.
		/// </summary>
		private string adt_id="";
		/// <summary>
		/// Holds AsListBoxItem entries; toXml writes them in list order, and the clone's foreach
		/// casts each entry, so an entry of another type would throw InvalidCastException.
		/// </summary>
		private System.Collections.ArrayList arlInjItems 
			= new System.Collections.ArrayList();
		#region Properties
		public string Adt_id 
		{
			get { return this.adt_id; }
			set { this.adt_id = value; }
		}
		public System.Collections.ArrayList InjectionItems
		{
			get { return this.arlInjItems; }
			set { this.arlInjItems = value; }
		}
		#endregion

		public OdLoginScreen()
		{}

		/// <summary>
		/// The injection list is a new ArrayList but holds the same item objects, so editing an
		/// item through the clone also changes it in the source.
		/// </summary>
		public override OdScreen DeepClone()
		{
			OdLoginScreen ls = new OdLoginScreen();
			ls.adt_id = string.Copy(this.adt_id);
			ls.signature = string.Copy(this.signature);
			// Auth info is cloned only when present, so null stays null.
			ls.authenInfo = (this.authenInfo==null) ? 
				null : this.authenInfo.DeepClone();
			ls.screenName = string.Copy(this.screenName);
			ls.arlInjItems = new System.Collections.ArrayList();
			foreach (AsListBoxItem baf in this.arlInjItems)
				ls.arlInjItems.Add(baf);
			ls.IsWebScreen = this.IsWebScreen;
			ls.ConditionPlugin = this.cond_plugin.DeepClone();
			ls.IsAdvSig = this.IsAdvSig;

			return ls;
		}

		#region Serialization
		/// <summary>
		/// Output order is wrapper, od_login_screen with its name attribute, signature, auth info,
		/// injection items, adt_id, condition, then closing tags; LoadFromXml finds each child by
		/// name, so reading does not rely on this order.
		/// </summary>
		public override string toXml()
		{
			string res = "";
			string sOdScreenInfo = "";
			// Web or Wnd?
			sOdScreenInfo += (this.IsWebScreen) ? "<od_web_screen>" : "<od_wnd_screen>";
			
			// screen
			sOdScreenInfo = sOdScreenInfo + "<od_login_screen"
				+ " name=\"" + DataUtils.Normalize(this.ScreenName) + "\">";
			// Example: an adt_id of "  " trims to empty and yields no element, while "A1" yields
			// an adt_id element holding the normalized value.
			string adtIdInfo = 
				(this.adt_id.Trim().Equals("")) ? 
					"" : 
					"<adt_id>" + 
						DataUtils.Normalize(this.Adt_id) + 
						"</adt_id>";
			string signatureInfo;
			// The meta_advanced="1" attribute is what LoadFromXml checks to restore IsAdvSig.
			if (this.IsAdvSig)
			{
				signatureInfo = "<signature meta_advanced=\"1\">" + 
					DataUtils.Normalize(this.signature) + 
					"</signature>";
			}
			else
				signatureInfo = "<signature>" + 
					DataUtils.Normalize(this.signature) + 
					"</signature>";

			string authenInfo = this.authenInfo.toXml();
			
			string tagsStart = "<od_injection_items>";
			// Items of an unrecognized type add an empty string, so they drop out of the output
			// instead of failing.
			foreach (AsListBoxItem baf in this.arlInjItems)
				tagsStart += GetXmlRepOfInjectionItem(baf);

			tagsStart += "</od_injection_items>";

			// end tags
			string endAppScreen = "</od_login_screen>";


			string endOdScreenInfo = "";
			endOdScreenInfo += (this.IsWebScreen) ? "</od_web_screen>" : "</od_wnd_screen>";
			
			res = sOdScreenInfo + signatureInfo +  authenInfo + tagsStart + 
				adtIdInfo + base.GetConditionXml() + endAppScreen + endOdScreenInfo;
			return res;
		}


		/// <summary>
		/// Wraps the three known item types in od_injection_item; any other type is logged at low
		/// level and gives an empty string.
		/// </summary>
		public static string GetXmlRepOfInjectionItem(AsListBoxItem asLbi)
		{
			string xml="<od_injection_item>";
			string endTag="</od_injection_item>";
			switch (asLbi.Type)
			{
				case AsListBoxItem.ItemType.AditID:
					return xml + asLbi.ToXml() + endTag;
				case AsListBoxItem.ItemType.OdCtrlChar :
					return xml + asLbi.ToXml() + endTag;
				case AsListBoxItem.ItemType.Click:
					return xml + asLbi.ToXml() + endTag;
				default:
					LogUtils.Log.Write(LogUtils.Log.ll_low, "Unknown AsListBoxItem of type " +
						asLbi.Type + " encountered");
					return "";
			}
		}

		/// <summary>
		/// Fills this instance in place: IsAdvSig changes only when the meta_advanced attribute
		/// exists, auth info loads into the existing authenInfo object, and injection items are
		/// appended, so loading into a non-empty screen keeps its earlier items.
		/// </summary>
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
			this.adt_id = XmlLoadUtils.GetTextFromNode(xnScreen, "./adt_id");
			// xnScreen must have a parent; the wrapper element written by toXml decides web versus
			// window.
			this.IsWebScreen = xnScreen.ParentNode.Name.Equals("od_web_screen");
			this.signature = XmlLoadUtils.GetTextFromNode(xnScreen, "./signature");
			
			XmlNode xnTemp;
			XmlNode xnSigMetaAdv = xnScreen.SelectSingleNode("./signature/@meta_advanced");
			if (xnSigMetaAdv != null)
				this.IsAdvSig = xnSigMetaAdv.Value.Equals("1");

			xnTemp = xnScreen.SelectSingleNode("./child::auth_info");
			if (xnTemp != null)
				this.authenInfo.LoadFromXml(xnTemp);
				
			xnTemp = xnScreen.SelectSingleNode("./child::od_injection_items");
			if (xnTemp != null)
				this.LoadInjItemsFromXml(xnTemp);
			
			LoadConditionFromXmlScreen(xnScreen);
		}
		/// <summary>
		/// Nodes the factory rejects by returning false are skipped without notice, so the list
		/// holds only items that were created.
		/// </summary>
		private void LoadInjItemsFromXml(XmlNode xnInjItems)
		{
			if (xnInjItems == null)
				return;

			XmlNodeList inj_item_list = 
				xnInjItems.SelectNodes("./child::od_injection_item");
			foreach (XmlNode df_option in inj_item_list)
			{
				AsListBoxItem asiNew;
				bool bRes = AsLbiFactory.CreateListBoxItem(df_option, out asiNew);
				if (bRes)
					this.arlInjItems.Add(asiNew);
			}
		}
		#endregion
	}

	/// <summary>
	/// Logoff screen: adds a task list, a sequence id and index, an any-screen flag and an optional
	/// success indicator, which is either the current screen closing or a success screen being
	/// shown.
	/// </summary>
	public class OdLogoffScreen : OdScreen
	{
		private System.Collections.ArrayList tasks
			= new System.Collections.ArrayList();

		/// <summary>
		/// Serialized as is_any_screen="1" on the od_logoff_screen element.
		/// </summary>
		private bool isGenericScreen;
		
		/// <summary>
		/// When nothing sets these, toXml writes &lt;sequence
		/// id="seq1"&gt;&lt;index&gt;1&lt;/index&gt;&lt;/sequence&gt;.
		/// </summary>
		protected string sequenceId="seq1";
		protected int sequenceIndex=1;
		
		protected bool successScreenClosed=false;
		protected bool successScreenShown=false;
		protected string successScreenSignature="";
		
		#region Properties
		
		public System.Collections.ArrayList Tasks
		{
			get { return this.tasks; }
			set { this.tasks = value; }
		}
		public bool IsGenericScreen 
		{
			get { return isGenericScreen; }
			set { this.isGenericScreen = value; }
		}
		public string SequenceId
		{
			get { return this.sequenceId; }
			set { this.sequenceId = value; }
		}
		public int SequenceIndex
		{
			get { return this.sequenceIndex; }
			set { this.sequenceIndex = value; }
		}

		/// <summary>
		/// The two success flags exclude each other through these setters: setting one true clears
		/// the other, while setting one false leaves the other unchanged.
		/// </summary>
		public bool SuccessScreenClosed
		{
			get { return this.successScreenClosed; }
			set 
			{ 
				this.successScreenClosed = value; 
				if (this.successScreenClosed)
					this.successScreenShown = false;
			}
		}
		public bool SuccessScreenShown
		{
			get { return this.successScreenShown; }
			set 
			{ 
				this.successScreenShown = value; 
				if (this.successScreenShown)
					this.successScreenClosed = false;
			}
		}
		public string SuccessScreenSignature
		{
			get { return this.successScreenSignature; }
			// Assigning any signature, even an empty one, also marks the success screen shown and
			// so clears SuccessScreenClosed.
			set { this.successScreenSignature = value; SuccessScreenShown = true; }
		}
		#endregion
		/// <summary>
		/// True when either flag is set; toXml writes a success_indicator only in that case.
		/// </summary>
		public bool hasSuccessIndicator()
		{
			return (this.successScreenClosed == true) ||  
				   (this.successScreenShown != false);
		}

		public override OdScreen DeepClone()
		{
			OdLogoffScreen ls = new OdLogoffScreen();
			ls.ScreenName = string.Copy(this.ScreenName); 
			ls.Signature = string.Copy(this.Signature); 
			ls.SequenceId = string.Copy(this.SequenceId); 
			ls.SequenceIndex = this.SequenceIndex;

			
			// A new list holding the same task objects, so adding or removing tasks on the clone
			// leaves the source list alone, but the items themselves stay shared.
			ls.Tasks = new System.Collections.ArrayList(this.Tasks);
			
			ls.isGenericScreen = this.isGenericScreen;
			
			// The three success values are copied as they are; their setters would mark the
			// success screen as shown.
			ls.successScreenClosed = this.successScreenClosed;
			ls.successScreenShown = this.successScreenShown;
			ls.successScreenSignature = string.Copy(this.successScreenSignature);
			
			ls.IsWebScreen = this.IsWebScreen;
			ls.ConditionPlugin = this.cond_plugin.DeepClone();

			return ls;
		}

		#region Serialization
		public override string toXml()
		{
			string ret = "";
			string screenInfo = "";

			// od_wnd_screen
			screenInfo += (this.IsWebScreen) ? "<od_web_screen>" : "<od_wnd_screen>";

			if (isGenericScreen)
				screenInfo = screenInfo + "<od_logoff_screen"
				+ " name=\"" + DataUtils.Normalize(screenName) + "\" is_any_screen=\"1\">";
			else
				screenInfo = screenInfo + "<od_logoff_screen"
				+ " name=\"" + DataUtils.Normalize(screenName) + "\">";
			string sequenceInfo = 
				"<sequence id=\"" + SequenceId + "\">" + 
				"<index>" + SequenceIndex + "</index></sequence>";
			
			string taskInfo = "<od_tasks>";
			foreach (AsListBoxItem asl_item in this.tasks)
				taskInfo += "<od_task>" + asl_item.ToXml() + "</od_task>";
			
			taskInfo += "</od_tasks>";
		
			// Is there a success indicator
			string successInfo = "";
			if (this.hasSuccessIndicator() == true)
			{
				successInfo = successInfo + "<success_indicator>";
				// Closed wins when both flags are true, which only LoadFromXml can produce because
				// it sets the fields directly; with closed=true and shown=true, only
				// <current_screen_closed/> is written and the success signature is dropped.
				if (this.SuccessScreenClosed == true)
					successInfo = successInfo + "<current_screen_closed/></success_indicator>";
				else
					successInfo = successInfo + "<success_screen_shown>" +
						"<signature>" + DataUtils.Normalize(this.SuccessScreenSignature) + "</signature>" + 
						"</success_screen_shown></success_indicator>";
			}

			string endScreenInfo = "</od_logoff_screen>";
			endScreenInfo += (this.IsWebScreen) ? "</od_web_screen>" : "</od_wnd_screen>";
			
			string signatureInfo = "<signature>" + DataUtils.Normalize(this.signature) + "</signature>";
			ret = screenInfo + signatureInfo + sequenceInfo + taskInfo + successInfo + 
				base.GetConditionXml() + endScreenInfo;

			return ret;
		}
		
		/// <summary>
		/// Tasks are replaced only when od_tasks exists; otherwise the current list stays.
		/// </summary>
		public override void LoadFromXml(XmlNode xnScreen)
		{
			screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
			string is_any_screen = DataUtils.GetAttribValue(xnScreen, ".", "is_any_screen", "");
			this.isGenericScreen = (is_any_screen.Equals("1"));
			this.IsWebScreen = xnScreen.ParentNode.Name.Equals("od_web_screen");
			this.signature = XmlLoadUtils.GetTextFromNode(xnScreen, "./signature");
			XmlNode xnTemp = xnScreen.SelectSingleNode("./child::od_tasks");
			if (xnTemp != null)
				this.tasks = XmlLoadUtils.LoadTasksFromXml(xnTemp);
			
			// success_indicator
			XmlNode xnSI = xnScreen.SelectSingleNode("./success_indicator/current_screen_closed");
			// Set through the fields, not the setters, so both flags end up true if the XML holds
			// both indicators.
			this.successScreenClosed = !(xnSI == null);
			
			XmlNode xnSS = xnScreen.SelectSingleNode("./success_indicator/success_screen_shown");
			this.successScreenShown = !(xnSS == null);
			if (xnSS != null)
				this.successScreenSignature = XmlLoadUtils.GetTextFromNode(xnSS,"./signature");
			
			LoadConditionFromXmlScreen(xnScreen);
		}

		#endregion
	}
}
