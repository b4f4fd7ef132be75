/*
 * Holds the data behind host screens (injection items, match text and success text) and turns it
 * into XML fragments by string concatenation, then reads the same elements back from XmlNodes. The
 * mainframe-style branch writes match sections, injection items and success indicator screens, and
 * its HLLAPI subclass changes only the injection tag names. The terminal branch writes trm
 * injection items and a single success prompt instead. HllLoginScreen builds its full XML from
 * authentication info, match, injection, success and condition fragments in a fixed order, and
 * loads those elements back from a node. Plain text passes through TexToRex so that it becomes a
 * pattern matching anywhere in a line.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;
using GalmeTia;
using LogUtils;

namespace GalmeTia.Wizard
{
    public abstract class HostBasedScreen : Screen
    {
        /// <summary>
        /// Holds AsListBoxItem objects; every serializer casts each element in its foreach, so any
        /// other type throws InvalidCastException there.
        /// </summary>
        protected ArrayList injectionItems = new ArrayList();
        /// <summary>
        /// Holds strings; the setter stores the caller's list reference, so later changes to that
        /// list show up here.
        /// </summary>
        protected ArrayList successTextList = new ArrayList();

        protected HostBasedScreen()
        {
        }

        public abstract HostBasedScreen DeepClone(); 

        /// <summary>
        /// There is no setter, but the live list is returned, so callers add or remove items in
        /// place.
        /// </summary>
        public ArrayList InjectionItems
        {
            get
            {
                return injectionItems;
            }
        }

        public ArrayList SuccessTextList
        {
            get
            {
                return successTextList;
            }
            set
            {
                successTextList = value;
            }
        }

        /// <summary>
        /// Text without ".*" is trimmed, regex-escaped and wrapped, so "a.b " becomes ".*a\.b.*".
        /// Text already containing ".*" is taken as a pattern and only trimmed, not escaped. This
        /// also keeps a loaded pattern like ".*abc.*" from being wrapped a second time on save. A
        /// null argument throws at Contains.
        /// </summary>
        public static string TexToRex(string tex)
        {
            string retVal = "";
            if (! tex.Contains(".*")) 
            {
                retVal = ".*" + Regex.Escape(tex.Trim()) + ".*";
            }
            else
            {
                retVal = tex.Trim();
            }
            return retVal;
        }


    }

    public abstract class MFHostBasedScreen : HostBasedScreen
    {
        /// <summary>
        /// Each string becomes one match_text_section when serialized.
        /// </summary>
        protected ArrayList matchTextList = new ArrayList();
        protected bool m_bIsAdvSig;

        protected MFHostBasedScreen()
        {
        }

        public ArrayList MatchTextList
        {
            get
            {
                return matchTextList;
            }
            set
            {
                matchTextList = value;
            }
        }

        public bool IsAdvSig 
        {
            get
            {
                return m_bIsAdvSig;
            }
            set
            {
                m_bIsAdvSig = value;
            }
        }   // end property

        /// <summary>
        /// The wrapper is emitted even for an empty list, giving
        /// "&lt;match_sections&gt;&lt;/match_sections&gt;". Each text is converted to a pattern
        /// before Normalize runs, so the escaping is done on the raw text.
        /// </summary>
        protected string GetMatchSectionsXml()
        {
            string retVal = "<match_sections>";
            
            foreach (string text in matchTextList)
            {
                retVal += "<match_text_section>" +
                    "<match_text>" + 
                    DataUtils.Normalize( HostBasedScreen.TexToRex(text)) + 
                    "</match_text>"+
                    "</match_text_section>";
            }

            retVal += "</match_sections>";

            return retVal;
        }

        /// <summary>
        /// Virtual so that HllapiHostBasedScreen can emit the same item XML under hllapi tag names.
        /// </summary>
        protected virtual string GetInjItemsXml()
        {
            string retVal = "<mf_injection_items>";
            
            foreach (AsListBoxItem asLbi in injectionItems)
            {
                retVal += "<mf_injection_item>" + asLbi.ToXml() + "</mf_injection_item>";
            }

            retVal += "</mf_injection_items>";
            
            return retVal;
        }

        /// <summary>
        /// Returns an empty string when there is no success text, so the whole element is left out.
        /// Otherwise every text becomes a match section inside one indicator_screen, the layout
        /// LoadSuccTextFromXml reads back.
        /// </summary>
        protected string GetSuccessXml()
        {
            string retVal = "";

            if (successTextList.Count > 0)
            {
                retVal += "<success_indicator_screens>"+
                    "<indicator_screen><match_sections>";
                
                foreach (string text in successTextList)
                {
                    retVal += "<match_text_section>" +
                        "<match_text>" + 
                        DataUtils.Normalize(HostBasedScreen.TexToRex(text)) + 
                        "</match_text>"+
                        "</match_text_section>";
                }

                retVal += "</match_sections></indicator_screen></success_indicator_screens>";
            }

            return retVal;
        }

        /// <summary>
        /// Appends to the existing list rather than replacing it, so loading twice duplicates the
        /// entries. Sections whose match_text is empty are skipped.
        /// </summary>
        protected void LoadMatchTextFromXml(XmlNode xnMatchTxt)
        {
            if (xnMatchTxt == null)
                return;

            XmlNodeList xnlMatchTxtSects = xnMatchTxt.SelectNodes(
                "./child::match_text_section");

            string text;
            
            foreach (XmlNode xnMatchTxtSect in xnlMatchTxtSects)
            {
                text = XmlLoadUtils.GetTextFromNode(xnMatchTxtSect,
                    "./child::match_text");

                if (text.Length > 0)
                {
                    matchTextList.Add(text);
                }
            }
        }
        
        /// <summary>
        /// Accepts both the mf and hllapi item tags, so either serialized form can be read. Nodes
        /// the factory rejects by returning false are skipped, and the others are appended.
        /// </summary>
        protected void LoadInjItemsFromXml(XmlNode xnInjItems)
        {
            if (xnInjItems == null)
                return;

            XmlNodeList xnlInjItms = xnInjItems.SelectNodes(
                "(./child::mf_injection_item | ./child::hllapi_injection_item)");
            
            AsListBoxItem asLbi;
            foreach (XmlNode xnInjItm in xnlInjItms)
            {
                if (AsLbiFactory.CreateListBoxItem( xnInjItm, out asLbi))
                {
                    injectionItems.Add(asLbi);
                }
            }         
        }

        /// <summary>
        /// Expects the indicator_screen node and looks two levels down for match_text_section
        /// elements. Results are appended, and empty texts are ignored.
        /// </summary>
        protected void LoadSuccTextFromXml(XmlNode xnSuccTxt)
        {
            if (xnSuccTxt == null)
                return;

            XmlNodeList xnlSuccMtTxts = xnSuccTxt.SelectNodes(
                "./match_sections/match_text_section");

            string text;
            foreach (XmlNode xnSuccMtTxt in xnlSuccMtTxts)
            {
                text = XmlLoadUtils.GetTextFromNode(xnSuccMtTxt,
                    "./child::match_text");

                if (text.Length > 0)
                {
                    successTextList.Add(text);
                }
            }
        }
    }

    /// <summary>
    /// Differs from its base only in the injection item tag names.
    /// </summary>
    public abstract class HllapiHostBasedScreen : MFHostBasedScreen 
    {
        protected override string GetInjItemsXml()
        {
            string retVal = "<hllapi_injection_items>";
            
            foreach (AsListBoxItem asLbi in injectionItems)
            {
                retVal += "<hllapi_injection_item>" + asLbi.ToXml() +
                    "</hllapi_injection_item>";
            }
            retVal += "</hllapi_injection_items>";
            
            return retVal;
        }
    }

    public class HllLoginScreen : HllapiHostBasedScreen
    {
        /// <summary>
        /// The new lists hold the same AsListBoxItem references as the original, so the items
        /// themselves are shared, not copied. authenInfo may be null, but screenName and
        /// cond_plugin must be non-null or this throws.
        /// </summary>
        public override HostBasedScreen DeepClone()
        {
            HllLoginScreen ret = new HllLoginScreen();

            ret.authenInfo = authenInfo == null ? null : authenInfo.DeepClone() ; 
            ret.screenName = String.Copy(screenName);

            ret.injectionItems = new ArrayList();
            foreach (AsListBoxItem asLbi in injectionItems)
            {
                ret.injectionItems.Add(asLbi);
            }

            ret.matchTextList = new ArrayList();
            foreach (string mtTxt in matchTextList)
            {
                ret.matchTextList.Add(mtTxt);
            }

            ret.successTextList = new ArrayList();
            foreach (string succTxt in successTextList)
            {
                ret.successTextList.Add(succTxt);
            }

            ret.ConditionPlugin = cond_plugin.DeepClone();

            return ret;
        }

        /// <summary>
        /// Fragments are concatenated in a fixed order: auth info, match sections, injection items,
        /// success, condition. The screen name is normalized before it goes into the attribute, and
        /// authenInfo must be non-null.
        /// </summary>
        public override string toXml()
        {
            string retVal = "";

            string login_screen_tag_pfx =
                "<hllapi_screen><hllapi_login_screen name=\"" +
                DataUtils.Normalize(ScreenName) + "\">";

            string xmlAuthInfo = authenInfo.toXml();

            string login_screen_tag_sfx =
                "</hllapi_login_screen></hllapi_screen>";
 
            retVal = login_screen_tag_pfx + 
                     xmlAuthInfo +
                     GetMatchSectionsXml() + 
                     GetInjItemsXml() +
                     GetSuccessXml() +
                     GetConditionXml() +
                     login_screen_tag_sfx;

            return retVal;
        }

        public override void LoadFromXml(XmlNode xnScreen)
        {
            // The name is set before the early return below, so a screen without match_sections
            // still keeps its name.
            this.screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");

            XmlNode xn = xnScreen.SelectSingleNode("./child::match_sections");
            // Without match_sections the method returns here, leaving auth info, injection items,
            // success text and condition unloaded.
            if (xn == null)
            {
                return;
            }
            LoadMatchTextFromXml( xn );

            xn = xnScreen.SelectSingleNode("./child::auth_info");
            if (xn != null)
            {
                // Loads into the existing authenInfo object, which must already exist.
                authenInfo.LoadFromXml(xn);
            }

            // Only the hllapi form is looked up here, although LoadInjItemsFromXml would also
            // accept mf items under this node.
            xn = xnScreen.SelectSingleNode("./child::hllapi_injection_items"); 
            if (xn != null)
            {
                LoadInjItemsFromXml(xn);
            }

            xn = xnScreen.SelectSingleNode("./success_indicator_screens/indicator_screen");
            if (xn != null)
            {
                LoadSuccTextFromXml(xn);
            }
 
            LoadConditionFromXmlScreen(xnScreen);
        }

    }

   /// <summary>
   /// Terminal-screen variant. Its GetInjItemsXml and GetSuccessXml are public and non-virtual, and
   /// they do not relate to the MF methods of the same names.
   /// </summary>
   public abstract class TermHostBasedScreen : HostBasedScreen
   {
       /// <summary>
       /// Passes normalize true, so wait prompts are written as patterns. An item of unknown type
       /// adds an empty string.
       /// </summary>
       public string GetInjItemsXml()
       {
           string retVal = "<trm_injection_items>";
            
           foreach (AsListBoxItem asLbi in injectionItems)
           {
               retVal += GetXmlRepOfInjectionItem(asLbi, true);
           }
           retVal += "</trm_injection_items>";
            
           return retVal;
       }

       public string GetSuccessXml()
       {
           string retVal = "";

           // Exactly one success text is required. Zero or two texts log at low level and return
           // an empty string, so no element is written, and the loop below runs exactly once.
           if (successTextList.Count != 1)
           {
             LogUtils.Log.Write(LogUtils.Log.ll_low, "Incorrect number of success indicator prompts");
           }
           else
           {
               retVal += "<success_indicator_prompts>";
                
               foreach (string text in successTextList)
               {
                   retVal += "<success_indicator_prompt>" + 
                       DataUtils.Normalize(HostBasedScreen.TexToRex(text)) + 
                       "</success_indicator_prompt>";
               }
               retVal += "</success_indicator_prompts>";
           }

           return retVal;
       }

       /// <summary>
       /// Wraps the item in trm_injection_item tags.
       /// </summary>
       public static string GetXmlRepOfInjectionItem(AsListBoxItem asLbi, bool normalize)
       {
           string outerPfx = "<trm_injection_item>";
           string outerSfx = "</trm_injection_item>";
           return GetXmlRepOfInjectionItem(asLbi, normalize, outerPfx, outerSfx);
       }

        /// <summary>
        /// Id and delay values are inserted without Normalize. A control character becomes an empty
        /// element named by its lowercased value, so "ENTER" gives
        /// "&lt;control_char&gt;&lt;enter/&gt;&lt;/control_char&gt;". An unknown type logs and
        /// returns an empty string, with no outer tags either.
        /// </summary>
        public static string GetXmlRepOfInjectionItem(
            AsListBoxItem asLbi, 
            bool normalize,
            string outerPfx,
            string outerSfx)
        {
            string retVal = "";

            switch (asLbi.Type)
            {
                case AsListBoxItem.ItemType.AditID:
                    retVal = 
                        outerPfx+
                        "<acc_data_item><id>" + asLbi.ValueString + "</id></acc_data_item>" +
                        outerSfx;
                    break;
                case AsListBoxItem.ItemType.RndAditID:
                    retVal = 
                        outerPfx+
                        "<random_acc_data_item><id>" + asLbi.ValueString + "</id></random_acc_data_item>" +
                        outerSfx;
                    break;
                case AsListBoxItem.ItemType.Delay:
                    retVal = 
                        outerPfx+
                        "<delay>" + asLbi.ValueString + "</delay>" +
                        outerSfx;
                    break;
                case AsListBoxItem.ItemType.CtrlChar:
                    retVal = 
                        outerPfx+
                        "<control_char><" + asLbi.ValueString.ToLower()+"/></control_char>" +
                        outerSfx;
                    break;
                case AsListBoxItem.ItemType.WaitForPrompt:
                    // Wait prompts are converted to a pattern only when the caller asks; either way
                    // the value is normalized.
                    retVal = 
                        outerPfx+
                        "<wait_for_prompt>" + (normalize? DataUtils.Normalize(HostBasedScreen.TexToRex(asLbi.ValueString)) :  DataUtils.Normalize(asLbi.ValueString)) + "</wait_for_prompt>" +
                        outerSfx;
                    break;
                default:
                    LogUtils.Log.Write(LogUtils.Log.ll_medium, "Unknown AsListBoxItem.Type encountered");
                    retVal = "";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Reads only trm_injection_item children and appends each item the factory accepts.
        /// </summary>
        protected void LoadInjItemsFromXml(XmlNode xnInjItems)
        {
            if (xnInjItems == null){
                return;
            }

        
           XmlNodeList xnlInjItms = xnInjItems.SelectNodes(
               "./child::trm_injection_item");
            AsListBoxItem asLbi;
            foreach (XmlNode xnInjItm in xnlInjItms)
            {
                if (AsLbiFactory.CreateListBoxItem( xnInjItm, out asLbi))
                {
                    injectionItems.Add(asLbi);
                }
            }         
       }

    }
}
