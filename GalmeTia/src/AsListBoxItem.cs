/*
 * Models each step of an access-control sequence as an item shown in a list box, with four
 * renderings: a value string (the stored form), a full display string, a shorter display string,
 * and an XML fragment. The public properties on the abstract base forward to abstract hooks that
 * every subclass overrides, and each subclass constructor records its kind in m_type. The base
 * Clone rebuilds an item by passing only the type and value string to AsLbiFactory. AsLbiClick and
 * AsLbiOdCtrlChar override Clone and pack two fields into one comma-separated value string that
 * they can split apart again.
 */
using System;

namespace GalmeTia
{
	/// <summary>
    /// A line in the AS ListBox
	/// </summary>
	public abstract class AsListBoxItem : ICloneable
	{
     
        /// <summary>
        /// Values are explicit, and Type reports whichever one a subclass constructor stored; 21
        /// through 29 are not assigned.
        /// </summary>
        public enum ItemType
        {
            AditID = 1,  // 1=(LB_INSERTID)
            Delay = 2,     // 2=(LB_INSERTDELAY)
            CtrlChar = 3,  // 3=(LB_INSERTCTRLCHAR)
            WaitForPrompt = 4, // 4=(LB_INSERTWAITFORPROMPT)
            RndAditID = 5,     // 5 random aditi character (enter random password) - will show aditi_ciuser or aditi_cspwd only
            Click = 6, // 6 click at some location
            OdCtrlChar = 7, // 7 on demand control char
            AAPlugin = 8, // 8 aa plugin
            ClickButtonLink = 9, // 9 = (LB_CLICK_BUTTON_LINK)
            PressKey= 10, // 10 press key
            SendText= 11, // 11 send text
            ScreenObject = 12, // 12 access screen object [AS_RES_ClickAndSendText]
            KillProcess = 13,  // 13 kill a process
            CloseScreen = 14,  // 14 close a screen or window
            EnableControl = 15, // 15 enable a control
            DisableControl = 16, // 16 disable a control
            HideControl = 17, // 17 hide a control
            DisableClickOnControl = 18, // 18 disable click on a control
            SelectMenuItem = 19, // 19 select menu item
            AuditLog = 20, // 20 audit log [AS_RES_AuditLog]
            Unknown = 30
        }

        /// <summary>
        /// Returns a 'value' string
        /// We need this as access control sequences are stored
        /// on CDF/IMS by this type of string.  Different from the display_string.
        /// </summary>
        /// <returns>value string</returns>
        protected abstract string GetValueString();

        /// <summary>
        /// Displayed in the list box
        /// </summary>
        protected abstract string GetDisplayString();

        /// <summary>
        /// Shorter label; several subclasses simply return GetDisplayString here.
        /// </summary>
        protected abstract string GetSimpleDisplayString();

        /// <summary>
        /// Sets the data value
        /// </summary>
        protected abstract bool SetValueString(string strValue);

        /// <summary>
        /// Returns an XML representation of the item
        /// </summary>
        /// <returns>the corresponding XML</returns>
        public virtual string ToXml()
        {
            // Subclasses that do not override this contribute an empty fragment.
            return "";
        }

        #region public methods

        public string DisplayString
        {
            get { return GetDisplayString(); }
        }

        public string SimpleDisplayString
        {
            get { return GetSimpleDisplayString(); }
        }

        public string ValueString
        {
            get { return GetValueString(); }
            // The bool from SetValueString is dropped, so a value a subclass rejects (for example
            // a click string without exactly one comma) leaves the item unchanged with no signal
            // to the caller.
            set { SetValueString(value); }
        }

        public ItemType Type
        {
            // Set only by constructors; the protected AsLbiCtrlChar() constructor leaves it for
            // the derived constructor to assign.
            get { return m_type; }
        }
        
        #endregion

        #region interface IClonable

        // return a copy of myself
        public virtual object Clone() 
        {
            // The copy gets whatever the factory builds from the type and value string, so state
            // not carried in the value string comes only from the factory's defaults.
            return AsLbiFactory.CreateListBoxItem(m_type, GetValueString());
        }

        #endregion
        #region protected methods

        /// <summary>
        /// Escapes the XML delimiters in the given string
        /// </summary>
        protected int EscapeXmlDelimiters(ref string wstrVal)
        {
            System.Text.StringBuilder wnewstr = new System.Text.StringBuilder(wstrVal);

            // Ampersands must be replaced first; otherwise "<" would become "&lt;" and then
            // "&amp;lt;" when the ampersand pass ran.
            wnewstr.Replace("&","&amp;");
            wnewstr.Replace("<", "&lt;");
            wnewstr.Replace(">", "&gt;");
            wnewstr.Replace("\'", "&apos;");

            // The escaped text is returned through the ref parameter; the int result is 0 on every
            // path.
            wstrVal = wnewstr.ToString();

            return 0;
        }

        #endregion

        #region member variables

        protected ItemType m_type;

        #endregion

    }

    // wait for prompt
    public class AsLbiWaitForPrompt : AsListBoxItem
    {
        public AsLbiWaitForPrompt(string strPromptText)
        {
            m_type = ItemType.WaitForPrompt;
            // The prompt is the whole value string, so it is what SetValueString replaces and what
            // Clone carries over.
            strPrompt = strPromptText;
        }

        protected override string GetValueString()
        {
            return strPrompt;
        }

        protected override bool SetValueString(string strValue)
        {
            strPrompt = strValue;
            return true;
        }

        protected override string GetDisplayString()
        {
            return ASResourceProvider.GetInstance().GetString("AS_RES_WaitFor") + " " + strPrompt;
        }


        protected override string GetSimpleDisplayString()
        {
            // An empty prompt is labelled with the "Other" resource in angle brackets rather than
            // shown as blank text.
            if (System.String.IsNullOrEmpty(strPrompt))
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_WaitForPrompt") + ": <" + ASResourceProvider.GetInstance().GetString("AS_RES_Other") + ">";
            }
            else
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_WaitForPrompt") + ": " + strPrompt;
            }
        }

        public override string ToXml()
        {
            // The prompt is escaped with EscapeXmlDelimiters before it is inserted.
            string strEscaped = strPrompt;
            EscapeXmlDelimiters(ref strEscaped);
            return "<wait_for_prompt>" + strEscaped + "</wait_for_prompt>";
        }

        private string strPrompt = "";
    }

    public class AsLbiAditID : AsListBoxItem
    {
        public AsLbiAditID(string AditId)
        {
            m_type = ItemType.AditID;
            id = AditId;
        }

        /// <summary>
        /// max_length defaults to "" when the one-argument constructor is used, which suppresses
        /// the max_length element in ToXml.
        /// </summary>
        public AsLbiAditID(string AditId, string maxLength)
        {
            m_type = ItemType.AditID;
            id = AditId;
            max_length = maxLength;
        }

        protected override string GetValueString()
        {
            return id;
        }

        protected override bool SetValueString(string strValue)
        {
            id = strValue;
            return true;
        }

        protected override string GetDisplayString()
        {
            return "Inject " + id;           
        }


        protected override string GetSimpleDisplayString()
        {
            // Three fixed ids map to localized prompts; any other id falls back to the "Inject
            // <id>" text. The comparison is ordinal and case-sensitive.
            if (id.Equals("aditi_ciuser"))
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EnterUserName");
            }
            else if (id.Equals("aditi_cspwd"))
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EnterPassword");
            }
            else if (id.Equals("aditi_cisecondkey"))
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EnterThirdField");
            }
            else
            {
                return GetDisplayString();
            }
        }

        public override string ToXml()
        {
            string ret = "<acc_data_item><id>" + id + "</id>";

            // For id "aditi_ciuser" with max length "8" this yields
            // "<acc_data_item><id>aditi_ciuser</id><max_length>8</max_length></acc_data_item>";
            // with an empty max length the middle element is omitted.
            if (!string.IsNullOrEmpty(max_length))
            {
                ret += "<max_length>" + max_length + "</max_length>";
            }

            ret += "</acc_data_item>";
            return ret;
        }

        public string MaxLength
        {
            get
            {
                return max_length;
            }
            set
            {
                max_length = value;
            }
        }

        /// <summary>
        /// These three checks use the same literal ids as GetSimpleDisplayString, so a change to an
        /// id has to be made in both places.
        /// </summary>
        public bool IsCiUsr()
        {
            return (id.Equals("aditi_ciuser"));
        }

        public bool IsCsPwd()
        {
            return id.Equals("aditi_cspwd");
        }

        public bool IsCiSecKey()
        {
            return id.Equals("aditi_cisecondkey");
        }

        private string id;
        private string max_length = "";
    }

    public class AsLbiDelay : AsListBoxItem
    {
        public AsLbiDelay(string secs)
        {
            m_type = ItemType.Delay;
            // Seconds are kept as the raw string; they are only converted for display.
            decSecs = secs;
        }

        protected override string GetValueString()
        {
            return decSecs;
        }

        protected override bool SetValueString(string strValue)
        {
            decSecs = strValue;
            return true;
        }

        protected override string GetDisplayString()
        {
            // The stored string is formatted for the current culture before it is placed into the
            // AS_RES_WaitSecs pattern, while ToXml writes the unconverted string.
            return string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_WaitSecs"), DataUtils.GetCultureSpecificDecimal(decSecs));
        }

        protected override string GetSimpleDisplayString()
        {
            return GetDisplayString();
        }

        public override string ToXml()
        {
            return "<delay>" + decSecs + "</delay>";
        }

        private string decSecs;
    }

    // ctrl char
    public class AsLbiCtrlChar : AsListBoxItem
    {
        public AsLbiCtrlChar(string ctrlChar)
        {
            m_type = ItemType.CtrlChar;
            strCtrlChar = ctrlChar;
        }

        /// <summary>
        /// Used by AsLbiOdCtrlChar, whose constructors assign m_type and strCtrlChar themselves.
        /// </summary>
        protected AsLbiCtrlChar()
        {
            
        }

        protected override string GetValueString()
        {
            return strCtrlChar;
        }

        protected override bool SetValueString(string strValue)
        {
            strCtrlChar = strValue;
            return true;
        }

        protected override string GetDisplayString()
        {
            string sRet = "";

            // Only the exact strings "Enter" and "Tab" get localized text; every other value,
            // including different casing, is shown verbatim.
            if (strCtrlChar == "Enter") // enter
            {
                sRet = ASResourceProvider.GetInstance().GetString("AS_RES_PressEnter");
            }
            else if (strCtrlChar == "Tab") // tab
            {
                sRet = ASResourceProvider.GetInstance().GetString("AS_RES_PressTab");
            }
            else
            {
                sRet = strCtrlChar;  // other misc (Return, Ctrl+L etc), this is for AccessXP compat
            }

            return sRet;
        }

        protected override string GetSimpleDisplayString()
        {
            return GetDisplayString();
        }

        public override string ToXml()
        {
            // The control char becomes a lowercased element name: "Tab" with no max length gives
            // "<control_char><tab/></control_char>", and with "5" gives
            // "<control_char><tab><max_length>5</max_length></tab></control_char>".
            string ret = "<control_char><" + strCtrlChar.ToLower();
            
            if (!max_length.Equals(""))
            {
                ret += "><max_length>" + max_length + "</max_length></" + strCtrlChar.ToLower() + ">";
            }
            else
            {
                ret += "/>";
            }
                
            ret += "</control_char>";
            return ret;
        }

        public string MaxLength
        {
            get
            {
                return max_length;
            }
            set
            {
                max_length = value;
            }
        }

        /// <summary>
        /// Protected so the on-demand subclass can fill it directly.
        /// </summary>
        protected string strCtrlChar;
        private string max_length = "";
    }

    public class AsLbiRndAditID : AsListBoxItem
    {
        public AsLbiRndAditID(string AditId)
        {
            m_type = ItemType.RndAditID;
            id = AditId;
        }

        protected override string GetValueString()
        {
            return id;
        }

        protected override bool SetValueString(string strValue)
        {
            id = strValue;
            return true;
        }

        protected override string GetDisplayString()
        {
            return "Inject random: " + id;
        }

        protected override string GetSimpleDisplayString()
        {
            // Only the password id has a localized label here; any other id shows "Inject random:
            // <id>".
            if (id.Equals("aditi_cspwd"))
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_EnterRandomPassword");
            }
            else
            {
                return GetDisplayString();
            }
        }

        public override string ToXml()
        {
            return "<random_acc_data_item><id>" + id + "</id></random_acc_data_item>";
        }

        private string id;
    }

    public class AsLbiClick : AsListBoxItem
    {
        public AsLbiClick(string strX, string strY)
        {
            m_type = ItemType.Click;
			// Nulls become "" so the display and XML code can read Length and concatenate without
			// null checks.
			xPos = (strX == null)? "": strX;
			yPos = (strY == null)? "": strY;
        }

		public AsLbiClick(System.Collections.Specialized.NameValueCollection nvParams)
		{
			m_type = ItemType.Click;
			if (nvParams == null)
			{
				xPos = "";
				yPos = "";
			}
			else
			{
				// Coordinates are looked up under the keys held in PARAM1 and PARAM2; missing keys
				// yield "".
				xPos = (nvParams.Get(PARAM1) == null)? "": nvParams.Get(PARAM1);
				yPos = (nvParams.Get(PARAM2) == null)? "": nvParams.Get(PARAM2);
			}
		}

        public AsLbiClick(string valueString)
        {
            m_type = ItemType.Click;
            if (valueString == null)
            {
                return;
            }

            // A limit of 3 lets a second comma produce a third token, so the length check accepts
            // exactly one comma. "10, 20" gives x "10" and y "20", while "10" or "1,2,3" returns
            // early and leaves both coordinates "".
            string[] tokens = valueString.Split(separators, 3);
            if (tokens.Length != 2)
            {
                return;
            }

            xPos = tokens[0].Trim();
            yPos = tokens[1].Trim();
        }

        protected override string GetValueString()
        {
            // Rebuilds the "x,y" form that the string constructor and SetValueString parse, so the
            // value string round-trips.
            return (xPos + separators[0] + yPos);
        }

        protected override bool SetValueString(string strValue)
        {
            if (strValue == null)
            {
                return false;
            }

            // The same one-comma rule as the constructor, but a rejection returns false and keeps
            // the previous coordinates.
            string[] tokens = strValue.Split(separators, 3);
            if (tokens.Length != 2)
            {
                return false;
            }

            xPos = tokens[0].Trim();
            yPos = tokens[1].Trim();

            return true;
        }

        protected override string GetDisplayString()
        {
            return ASResourceProvider.GetInstance().GetString("AS_RES_ClickAt") + ": " + xPos + " , " + yPos;
        }
        
        protected override string GetSimpleDisplayString()
        {
            // When both coordinates are empty, a generic "X, Y" prompt is shown instead of a label
            // followed by blank numbers.
            if (xPos.Length == 0 && yPos.Length == 0)
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_ClickAtPosition_X_Y");
            }
            else
            {
                return ASResourceProvider.GetInstance().GetString("AS_RES_ClickAtPosition") + ": " + xPos + " , " + yPos;
            }
        }

        public override string ToXml()
        {
            return "<click><position><x>" + xPos + "</x><y>" + yPos + "</y></position></click>";
        }

        public override object Clone()
        {
            // Copies the two fields directly instead of going through the factory.
            return new AsLbiClick(xPos, yPos);
        }

		/// <summary>
		/// Public static and assignable, so changing them alters the keys used by every later
		/// NameValueCollection construction.
		/// </summary>
		public static string PARAM1 = "xpos";
		public static string PARAM2 = "ypos";
        private string xPos = "";
        private string yPos = "";

        char[] separators = { ',' };
    }

    public class AsLbiOdCtrlChar : AsLbiCtrlChar
    {
        /// <summary>
        /// The implicit base call runs the protected AsLbiCtrlChar(), so max_length stays "". An
        /// empty or null count is treated as "1".
        /// </summary>
        public AsLbiOdCtrlChar(string strChar, string strCount)
        {
            m_type = ItemType.OdCtrlChar;
            strCtrlChar = strChar;
            if (strCount == null || strCount.Length == 0)
            {
                strRepeatCount = "1";
            }
            else
            {
                strRepeatCount = strCount;
            }
        }

        public AsLbiOdCtrlChar(System.Collections.Specialized.NameValueCollection nvParams)
        {
            m_type = ItemType.OdCtrlChar;
            if (nvParams == null)
            {
                strCtrlChar = "";
                // A null collection leaves the count "", unlike the other paths, which default it
                // to "1".
                strRepeatCount = "";
            }
            else
            {
                strCtrlChar = (nvParams.Get(PARAM1) == null)? "": nvParams.Get(PARAM1);
                strRepeatCount = (nvParams.Get(PARAM2) == null)? "": nvParams.Get(PARAM2);
                if (strRepeatCount.Length == 0)
                {
                    strRepeatCount = "1";
                }
            }
        }

        public AsLbiOdCtrlChar(string valueString)
        {
            m_type = ItemType.OdCtrlChar;
            if (valueString == null)
            {
                return;
            }

            // Without a comma the whole string is the character, and the count keeps its field
            // initializer "1".
            if (!valueString.Contains(","))
            {
                strCtrlChar = valueString.Trim();
                return;
            }

            // "Tab,3" gives char "Tab" and count "3"; "Tab," gives an empty count that is then
            // reset to "1"; "a,b,c" returns early with the character unset.
            string[] tokens = valueString.Split(separators, 3);
            if (tokens.Length != 2)
            {
                return;
            }

            strCtrlChar = tokens[0].Trim();
            strRepeatCount = tokens[1].Trim();
            if (strRepeatCount.Length == 0)
            {
                strRepeatCount = "1";
            }
        }

        protected override string GetValueString()
        {
            // A comma is always written, so the result parses back through the comma branch of the
            // string constructor and SetValueString.
            return (strCtrlChar + "," + strRepeatCount);
        }

        protected override bool SetValueString(string strValue)
        {
            if (strValue == null)
            {
                return false;
            }

            // Unlike the constructor, this path explicitly resets the count to "1" because an
            // earlier value may already be stored.
            if (!strValue.Contains(","))
            {
                strCtrlChar = strValue.Trim();
                strRepeatCount = "1";
                return true;
            }

            string[] tokens = strValue.Split(separators, 3);
            if (tokens.Length != 2)
            {
                return false;
            }

            strCtrlChar = tokens[0].Trim();
            strRepeatCount = tokens[1].Trim();
            if (strRepeatCount.Length == 0)
            {
                strRepeatCount = "1";
            }

            return true;
        }

        protected override string GetDisplayString()
        {
            string countStr;

            try
            {
                // "1" shows the "once" text and "3" is inserted into the AS_RES_Times pattern. An
                // empty, negative or non-numeric count throws and is handled by the catch below.
                UInt32 uintVal = UInt32.Parse(strRepeatCount);
                if (uintVal == 1)
                {
                    countStr = " " + ASResourceProvider.GetInstance().GetString("AS_RES_Once");
                }
                else
                {
                    countStr = " " + string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_Times"), strRepeatCount);
                }
            }
            catch (Exception e)
            {
                // The failure is logged at low level, and the raw count is appended as plain text
                // instead, e.g. ", Repeat count:abc".
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Non unsigned int value specified for repeat count. "+ e.Message);
                countStr = ", Repeat count:" + strRepeatCount;
            }

			// The base method supplies the localized Enter/Tab text or the raw character.
			return (base.GetDisplayString() + countStr);
        }

        protected override string GetSimpleDisplayString()
        {
            return GetDisplayString();
        }

        public override string ToXml()
        {
            // Unlike the base class, the element name is trimmed but keeps its case: "Enter" with
            // count "2" gives "<od_control_char repeat_count=\"2\"><Enter/></od_control_char>".
            return "<od_control_char repeat_count=\"" + strRepeatCount + "\"><" + strCtrlChar.Trim() + "/></od_control_char>";
        }

        public override object Clone()
        {
            return new AsLbiOdCtrlChar(strCtrlChar, strRepeatCount);
        }

		/// <summary>
		/// Public static and assignable, so changing them alters the keys read by every later
		/// NameValueCollection construction.
		/// </summary>
		public static string PARAM1 = "char";
		public static string PARAM2 = "count";
        private string strRepeatCount = "1";
        char[] separators = { ',' };
    }
}
