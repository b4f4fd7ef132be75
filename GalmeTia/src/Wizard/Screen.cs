/*
 * Models the screens of a wizard and turns each one to and from an XML string. `Screen` holds the
 * name, authentication info and condition plugin. `SsoScreen` and `WndWebScreen` add the
 * signature, sequence, success indicator, controls and presence flags, plus fragment builders that
 * each return an empty string when their section is absent. `LoginScreen` and `ChangePwdScreen`
 * join those fragments in `toXml` and fill the same fields back in `LoadFromXml`; `DeepClone`
 * copies them into a separate object. `AuthInfo`, `InfoControl` and `NewPwdControl` are leaf
 * sections, and `HLLScreens` handles its own set of window signatures and login screens in the
 * same way.
 */
using System;
using System.Xml;

namespace GalmeTia.Wizard
{
    /// <summary>
    /// Abstract base for every wizard screen. Each subclass writes its own XML in `toXml` and fills
    /// itself from a screen node in `LoadFromXml`, while the base adds the optional condition
    /// section in both directions. `authenInfo` and `cond_plugin` start as new instances, and the
    /// helpers below call into them without checking for null.
    /// </summary>
    public abstract class Screen: IXmlizeable
    {
        protected Screen()
        {
        }

        #region Common Properties
        public string ScreenName
        {
            get { return screenName; }
            set { screenName = value; }
        }
        protected string screenName = "";

        public AuthInfo AuthenInfo
        {
            get { return authenInfo; }
            set { authenInfo = value; }
        }
        protected AuthInfo authenInfo = new AuthInfo();

        public WizardAAPlugin ConditionPlugin
        {
            get { return cond_plugin; }
            set { cond_plugin = value; }
        }
        /// <summary>
        /// Read by `GetConditionXml` and filled by `LoadConditionFromXml`, so replacing it through
        /// `ConditionPlugin` changes what both of them use.
        /// </summary>
        protected WizardAAPlugin cond_plugin = new WizardAAPlugin();
        #endregion Common Properties

        public abstract string toXml();
        public abstract void LoadFromXml(XmlNode xnScreen);

        /// <summary>
        /// Returns an empty string when the plugin is not valid, so callers can concatenate the
        /// result without checking it. Otherwise the plugin's own XML is wrapped in `condition` and
        /// `test_with_script`.
        /// </summary>
        protected string GetConditionXml()
        {
            string strCond = "";
            if( cond_plugin.IsValid() )
            {
                strCond = "<condition><test_with_script>" + cond_plugin.ToXml() + "</test_with_script></condition>";
            }
            return strCond;
        }
        /// <summary>
        /// Only a `script` node under `test_with_script` is passed to the plugin. A `condition`
        /// node without one leaves the plugin holding whatever it already had.
        /// </summary>
        private void LoadConditionFromXml(XmlNode xnCondition)
        {
            XmlNode xnScriptCondition = xnCondition.SelectSingleNode("./test_with_script/script");
            if( xnScriptCondition != null )
            {
                cond_plugin.LoadFromXml(xnScriptCondition);
            }
        }

        /// <summary>
        /// Null-tolerant entry point that both concrete `LoadFromXml` methods call last. It looks
        /// only for a `condition` element that is a direct child of the screen node.
        /// </summary>
        protected void LoadConditionFromXmlScreen(XmlNode xnScreen)
        {
            if( xnScreen == null ) return;

            XmlNode xnCondition = xnScreen.SelectSingleNode("./condition");
            if( xnCondition != null ) LoadConditionFromXml(xnCondition);
        }
    }

    /// <summary>
    /// Adds the screen's adt id and three presence flags. During loading the flags are raised by
    /// `LoadInfoCtrlsFromXml` and `LoadNewPwdCtrlsFromXml`; they can also be set directly.
    /// </summary>
    public abstract class SsoScreen: Screen
    {
        public string ScreenAdtId
        {
            get { return scr_adt_id; }
            set { scr_adt_id = value; }
        }
        /// <summary>
        /// `LoginScreen` writes this as an `adt_id` directly under its element. `ChangePwdScreen`
        /// writes it only inside `refresh_login_info` and reads it back from there.
        /// </summary>
        protected string scr_adt_id = "";

        // For determining if that basic login-related controls are present.
        public bool HasUnameFld
        {
            get { return has_uname_fld; }
            set { has_uname_fld = value; }
        }
        protected bool has_uname_fld;
        public bool HasPwdFld
        {
            get { return has_pwd_fld; }
            set { has_pwd_fld = value; }
        }
        protected bool has_pwd_fld;
        public bool HasSecKeyFld
        {
            get { return has_sec_key_fld; }
            set { has_sec_key_fld = value; }
        }
        protected bool has_sec_key_fld;

    }

    /// <summary>
    /// Shared state and XML fragment builders for window and web screens. Each `Get...Xml` helper
    /// returns an empty string when its section does not apply, so each subclass `toXml` is a
    /// single concatenation.
    /// </summary>
    public abstract class WndWebScreen: SsoScreen
    {
        protected WndWebScreen() {}
        public abstract WndWebScreen DeepClone();

        #region Supported Properties
        public int DelayInjection
        {
            get { return m_nDelayInjection; }
            set { m_nDelayInjection = value; }
        }
        /// <summary>
        /// The default is -1. Both `toXml` methods write `delay_before_injection` only when the
        /// value is above zero, so -1 and 0 are both left out.
        /// </summary>
        protected int m_nDelayInjection = -1;

        public string Signature
        {
            get { return signature; }
            set {signature = value;}
        }
        /// <summary>
        /// Written inside `&lt;signature&gt;`, with `meta_advanced="1"` added when `isAdvScrSig` is
        /// set, and passed through `DataUtils.Normalize`.
        /// </summary>
        protected string signature = "";

        #region For login automation only
        public string SequenceId
        {
            get { return sequenceId; }
            set { sequenceId = value; }
        }
        /// <summary>
        /// Both `toXml` methods put this straight into the `id` attribute of `sequence` without
        /// going through `Normalize`.
        /// </summary>
        protected string sequenceId = "seq1";

        // The index of the first time this signature will be found from the
        //  list of screens detected having the same signature.  Indexing is one-based
        public int SequenceIndex
        {
            get { return sequenceIndex; }
            set { sequenceIndex = value; }
        }
        protected int sequenceIndex = 1;
        #endregion For login automation only

        /// <summary>
        /// The two success setters keep at most one flag true. Setting one to true clears the
        /// other; setting one to false leaves the other as it is.
        /// </summary>
        public bool SuccessScreenClosed
        {
            get { return successScreenClosed; }
            set
            {
                successScreenClosed = value;
                if( successScreenClosed ) successScreenShown = false;
            }
        }
        private bool successScreenClosed;

        public bool SuccessScreenShown
        {
            get { return successScreenShown; }
            set
            {
                successScreenShown = value;
                if( successScreenShown ) successScreenClosed = false;
            }
        }
        private bool successScreenShown;

        /// <summary>
        /// Any assignment, even an empty string, also sets `SuccessScreenShown` to true and so
        /// clears `SuccessScreenClosed`. Example: closed is true, then "" is assigned, so shown
        /// becomes true and closed becomes false.
        /// </summary>
        public string SuccessScreenSignature
        {
            get { return successScreenSignature; }
            set {successScreenSignature = value;
                SuccessScreenShown = true;}
        }
        private string successScreenSignature = "";

        public bool IsAdvScrSig
        {
            get { return isAdvScrSig; }
            set { isAdvScrSig = value; }
        }
        /// <summary>
        /// Chooses whether the signature element carries `meta_advanced="1"`. The loaders change it
        /// only when that attribute is present.
        /// </summary>
        protected bool isAdvScrSig;

        public System.Collections.ArrayList InfoControls
        {
          get { return infoControls; }
          set {infoControls = value;}
        }
        /// <summary>
        /// Every reader loops with `foreach(InfoControl ...)`, which casts each item, so an item of
        /// any other type throws `InvalidCastException` during those loops.
        /// </summary>
        protected System.Collections.ArrayList infoControls = new System.Collections.ArrayList();

        public string Confirm_ctrl_sig
        {
            get { return m_strConfirmCtrlSig; }
            set {m_strConfirmCtrlSig = value;}
        }
        protected string m_strConfirmCtrlSig = "";
        public string Cancel_ctrl_sig_opt
        {
            get { return m_strCancelCtrlSigOpt; }
            set {m_strCancelCtrlSigOpt = value;}
        }
        /// <summary>
        /// Optional. `hasCancelCtrlSig` treats null and the empty string the same way.
        /// </summary>
        protected string m_strCancelCtrlSigOpt = "";

        public bool IsWebScreen
        {
            get { return webScreen; }
            set { webScreen = value; }
        }
        /// <summary>
        /// When true, `GetBtnClickTrgrXml` leaves out the button-click trigger element.
        /// </summary>
        protected bool webScreen;

        public bool IsLastScreen
        {
            get { return m_bIsLastScreen; }
            set {m_bIsLastScreen = value;}
        }
        /// <summary>
        /// Defaults to true. `GetSuccessXml` writes a success indicator only for the last screen.
        /// </summary>
        protected bool m_bIsLastScreen = true;

        public string bnClickTriggerSupported
        {
            get { return str_bn_click_trigger_supported; }
            // Only "1" or "0" is kept. Any other string, such as "yes", is stored as an empty
            // string, which `GetBtnClickTrgrXml` then leaves out. Both `LoadFromXml` methods write
            // the field directly and skip this filter.
            set { str_bn_click_trigger_supported = value.Equals("1") || value.Equals("0") ? value : ""; }
        }
        protected string str_bn_click_trigger_supported = Defaults.BTN_CLK_TRG_SUPPORT;
        #endregion Supported Properties


        #region Supported methods
        /// <summary>
        /// Because the setters keep the two flags mutually exclusive, at most one of them is true
        /// when this returns true.
        /// </summary>
        public bool hasSuccessIndicator()
        {
            return successScreenClosed || successScreenShown;
        }

        protected bool hasCancelCtrlSig()
        {
            return m_strCancelCtrlSigOpt != null && !m_strCancelCtrlSigOpt.Equals("");
        }

        /// <summary>
        /// Matches on the "user" suffix only. "aditi_ciuser" matches, and so does the default id
        /// given to an `info_ctrl_sig` that has no `adit_id`. An empty list returns false.
        /// `ChangePwdScreen.toXml` uses this to decide whether to write `refresh_login_info`.
        /// </summary>
        public bool usernamePresent()
        {
            foreach(InfoControl ic in infoControls)
            {
                if( ic.Adit_id.EndsWith("user") ) return true;
            }
            return false;
        }
        #endregion Supported methods

        /// <summary>
        /// `current_screen_closed` is checked first and wins. If both children are present, only
        /// the closed flag is loaded and the signature is ignored. With neither child, nothing
        /// changes.
        /// </summary>
        protected void LoadSuccessIndicatorFromXml(XmlNode xnSuccessInd)
        {
            if(xnSuccessInd == null) return;

            // determine whether it's a 'current_screen_closed' or a 'success_screen_shown'
            if(xnSuccessInd.SelectSingleNode("./child::current_screen_closed") != null)
            {
                SuccessScreenClosed = true;
                return;
            }
            if(xnSuccessInd.SelectSingleNode("./child::success_screen_shown") != null)
            {
                // Assigned through the property, so loading a signature also marks the success
                // screen as shown.
                SuccessScreenSignature = XmlLoadUtils.GetTextFromNode(xnSuccessInd, "./success_screen_shown/signature");
            }
        }

        /// <summary>
        /// Reads each `info_ctrl_sig` child in document order and appends it to the list already
        /// held; nothing is cleared first. The flags are combined with OR, so loading can raise
        /// them but never lower them. Example: an entry with no `adit_id` and text "A", then an
        /// `aditi_cspwd` entry with empty text, then an `aditi_cspwd` entry with text "B". This
        /// adds two controls and sets `has_uname_fld` and `has_pwd_fld`.
        /// </summary>
        protected void LoadInfoCtrlsFromXml(XmlNode xnInfoCtrls)
        {
            if(xnInfoCtrls == null) return;

            XmlNodeList xnlInfoCtrls = xnInfoCtrls.SelectNodes("./child::info_ctrl_sig");
            string attribVal;
            string strTxt;
            const string defaultAttrib = "aditi_ciuser"; // this will create a info ctrl sig that belongs to the username
            foreach(XmlNode xn in xnlInfoCtrls)
            {
                strTxt = XmlLoadUtils.GetTextFromNode(xn, ".");
                attribVal = DataUtils.GetAttribValue(xn, ".", "adit_id", defaultAttrib);
                // The empty-text skip comes before both the add and the flag updates, so an empty
                // entry neither creates a control nor raises a flag.
                if(strTxt.Length == 0) continue;
                infoControls.Add(new InfoControl(attribVal, strTxt));
                // The kinds of field the loaded screen has, as its page sets them
                has_uname_fld = has_uname_fld || attribVal.Equals("aditi_ciuser");
                has_pwd_fld = has_pwd_fld || attribVal.Equals("aditi_cspwd");
                has_sec_key_fld = has_sec_key_fld || attribVal.Equals("aditi_cisecondkey");
            }
        }

        /// <summary>
        /// Returns an empty string unless this is the last screen and it has an indicator. The
        /// closed branch is tested first. Example: shown with signature "S" produces
        /// `&lt;success_indicator&gt;&lt;success_screen_shown&gt;&lt;signature&gt;` +
        /// Normalize("S") + the closing tags.
        /// </summary>
        protected string GetSuccessXml()
        {
            string successXml = "";
            if(IsLastScreen && hasSuccessIndicator())
            {
                successXml = successXml + "<success_indicator>";
                successXml = successXml
                    +  (SuccessScreenClosed ? // when current screen closed
                        "<current_screen_closed/></success_indicator>" :
                        "<success_screen_shown><signature>" + DataUtils.Normalize(SuccessScreenSignature) + "</signature></success_screen_shown></success_indicator>"
                    );
            }
            return successXml;
        }

        /// <summary>
        /// The auth section is written when the screen is direct with a non-empty id, or when the
        /// indirect signature is non-empty whatever the direct flag says. Example: direct with an
        /// empty id and no indirect signature gives an empty string.
        /// </summary>
        protected string GetAuthInfoXml()
        {
            string xmlAuthInfo = "";
            bool bDirectAuthHasId = authenInfo.Is_direct_auth && !authenInfo.Direct_auth_id.Equals("");
            bool bIndirectAuthHasSig = !authenInfo.Indirect_auth_signature.Equals("");
            if(bDirectAuthHasId || bIndirectAuthHasSig)
            {
                xmlAuthInfo = authenInfo.toXml();
            }
            return xmlAuthInfo;
        }

        /// <summary>
        /// Written only for screens that are not web screens and only when the stored value is
        /// non-empty. The text is used as stored, without `Normalize`.
        /// </summary>
        protected string GetBtnClickTrgrXml() {
            string strBtnClkTrg = "";
            if(!bnClickTriggerSupported.Equals("") && !IsWebScreen)
                strBtnClkTrg = "<bn_click_trigger_supported>" + bnClickTriggerSupported + "</bn_click_trigger_supported>";
            return strBtnClkTrg;
        }
    }

    /// <summary>
    /// A login screen written as a `login_screen` element inside `screen`. Beyond the shared fields
    /// it adds a policy for later logins.
    /// </summary>
    public class LoginScreen: WndWebScreen
    {
        #region Special Properties
        public string ReinjectPolicy
        {
            get { return str_reinjection_policy; }
            set { str_reinjection_policy = value; }
        }
        /// <summary>
        /// Written raw as `policy_for_subsequent_login`, and only when non-empty.
        /// </summary>
        private string str_reinjection_policy = "";
        #endregion Special Properties

        public LoginScreen()
        {
        }

        /// <summary>
        /// Some members in the initializer are set through fields and some through property
        /// setters, and the order of the three success entries matters. The
        /// `SuccessScreenSignature` setter forces shown to true; then `Closed` and `Shown` are
        /// assigned, and together they restore the source's flags. Trace with both flags false: the
        /// signature sets shown, closed=false changes nothing, shown=false clears it, so both end
        /// false. `infoControls` starts empty and is filled by the loop below.
        /// </summary>
        public override WndWebScreen DeepClone()
        {
            LoginScreen lsNew = new LoginScreen
            {
                scr_adt_id = string.Copy(this.scr_adt_id),
                signature = string.Copy(this.signature),
                infoControls = new System.Collections.ArrayList(), // InfoControl [] (deep copies)
                m_strConfirmCtrlSig = string.Copy(this.m_strConfirmCtrlSig),
                m_strCancelCtrlSigOpt = string.Copy(this.m_strCancelCtrlSigOpt),
                authenInfo = this.authenInfo == null ? null : this.authenInfo.DeepClone(),
                SequenceId = string.Copy(this.SequenceId),
                SequenceIndex = this.SequenceIndex,
                SuccessScreenSignature = string.Copy(this.SuccessScreenSignature),
                SuccessScreenClosed = this.SuccessScreenClosed,
                SuccessScreenShown = this.SuccessScreenShown,
                ScreenName = string.Copy(this.ScreenName),
                str_bn_click_trigger_supported = string.Copy(this.str_bn_click_trigger_supported),
                IsLastScreen = this.IsLastScreen,
                IsWebScreen = this.IsWebScreen,
                ReinjectPolicy = string.Copy(this.str_reinjection_policy),
                ConditionPlugin = this.cond_plugin.DeepClone(),
                m_nDelayInjection = this.m_nDelayInjection,
                isAdvScrSig = this.isAdvScrSig
            };

            foreach(InfoControl ic in this.infoControls)
            {
                lsNew.infoControls.Add(ic.DeepClone());
            }
            return lsNew;
        }

        #region Supported Methods
        /// <summary>
        /// Assembles the `login_screen` element in a fixed child order. `LoadFromXml` looks up each
        /// child by name with its own XPath query, so reading does not depend on this order.
        /// </summary>
        public override string toXml()
        {
            string strOut = "";
            string strPre = "<screen><login_screen name=\"" + DataUtils.Normalize(ScreenName) + "\"><adt_id>" + DataUtils.Normalize(ScreenAdtId) + "</adt_id>";
            // Determination of "meta_advanced" signature attribute: The signature was constructed using Signature Construction
            //  Advanced by the user rather than automatically by the GUI or by editing the XML directly
            string strSig = "";
            if(!isAdvScrSig) strSig = "<signature>" + DataUtils.Normalize(signature) + "</signature>";
            else strSig = "<signature meta_advanced=\"1\">" + DataUtils.Normalize(signature) + "</signature>";

            string strSeq = "<sequence id=\"" + SequenceId + "\"><index>" + SequenceIndex + "</index></sequence>";
            string strRelLogin = "";
            // The policy is written as-is, without `Normalize`.
            if( ! ReinjectPolicy.Equals("") ) strRelLogin = "<policy_for_subsequent_login>" + ReinjectPolicy + "</policy_for_subsequent_login>";

            string strPost = "</login_screen></screen>";
            string strDelayInject = "";
            if( m_nDelayInjection > 0 ) strDelayInject = "<delay_before_injection>" + m_nDelayInjection + "</delay_before_injection>";

            // Combine each piece to form the finished xml export.
            strOut = strPre + GetInfoCtrlsXml() + GetCmdCtrlsXml() + strSig + strSeq + GetAuthInfoXml() + GetSuccessXml() + GetBtnClickTrgrXml() + strRelLogin + GetConditionXml() + strDelayInject + strPost;

            return strOut;
        }

        /// <summary>
        /// Expects the `login_screen` node itself, since every path is relative to it. The name,
        /// adt id, signature, button trigger and policy are always overwritten from the lookups.
        /// Sections that are missing leave their fields as they were.
        /// </summary>
        public override void LoadFromXml(XmlNode xnScreen)
        {
            screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
            scr_adt_id = XmlLoadUtils.GetTextFromNode(xnScreen, "./adt_id");
            signature = XmlLoadUtils.GetTextFromNode(xnScreen, "./signature");

            // Determination if the meta_advanced signature attrib is present
            XmlNode xnAdvSig = xnScreen.SelectSingleNode("./signature/@meta_advanced");
            // If the attribute is missing, `isAdvScrSig` keeps its prior value. Any value other
            // than "1" sets it to false.
            if(xnAdvSig != null)
                isAdvScrSig = xnAdvSig.Value.Equals("1");

            // For BTN click trigger supported
            str_bn_click_trigger_supported = XmlLoadUtils.GetTextFromNode(xnScreen, "./bn_click_trigger_supported");
            // Missing or empty text is loaded as "1". Any other text, such as "0" or "2", is kept
            // as written, because the property filter is bypassed here.
            if( str_bn_click_trigger_supported.Equals("") ) {
                str_bn_click_trigger_supported = "1";
            }
            // `Int32.Parse` throws on empty or non-numeric text. The exception is swallowed, so
            // the field keeps its earlier value, which is -1 on a new object. Example: "250" gives
            // 250.
            try { m_nDelayInjection = Int32.Parse(XmlLoadUtils.GetTextFromNode(xnScreen, "./delay_before_injection")); }
            catch(Exception) { }
            //Load the important parent nodes (children only need to be abstractly retrieved from the parents)
            XmlNode xnInfoCtrls = xnScreen.SelectSingleNode("./info_controls");
            XmlNode xnCmdCtrls = xnScreen.SelectSingleNode("./cmd_controls");
            XmlNode xnAuthInfo = xnScreen.SelectSingleNode("./auth_info");
            XmlNode xnSuccessInd = xnScreen.SelectSingleNode("./success_indicator");

            // Without an info_controls node, the other sections are still loaded.
            if( xnInfoCtrls != null ) LoadInfoCtrlsFromXml(xnInfoCtrls);

            // Both signatures go through their setters unchanged and are loaded only when
            // `cmd_controls` exists.
            if( xnCmdCtrls != null )
            {
                Confirm_ctrl_sig = XmlLoadUtils.GetTextFromNode(xnCmdCtrls, "./confirm_ctrl_sig");
                Cancel_ctrl_sig_opt = XmlLoadUtils.GetTextFromNode(xnCmdCtrls, "./cancel_ctrl_sig");
            }
            // `AuthInfo.LoadFromXml` can throw `XmlException`. Nothing here catches it, so it
            // leaves this method after the earlier fields have already been changed.
            if( xnAuthInfo != null ) AuthenInfo.LoadFromXml(xnAuthInfo);
            if( xnSuccessInd != null ) LoadSuccessIndicatorFromXml(xnSuccessInd);

            // Remaining non-critical sections
            str_reinjection_policy = XmlLoadUtils.GetTextFromNode(xnScreen, "./policy_for_subsequent_login");
            LoadConditionFromXmlScreen(xnScreen);
        }
        #endregion Supported Methods

        /// <summary>
        /// An empty list gives an empty string. A list whose entries all have empty signatures
        /// still gives `&lt;info_controls&gt;&lt;/info_controls&gt;`, because only the entries
        /// themselves are skipped.
        /// </summary>
        protected string GetInfoCtrlsXml()
        {
            if(infoControls.Count == 0) return "";

            string strInfoCtrls = "<info_controls>";
            foreach(InfoControl ic in infoControls)
            {
                if( ic.InfoConSignature.Equals("") ) continue;
                strInfoCtrls = strInfoCtrls + ic.toXml();
            }
            strInfoCtrls = strInfoCtrls + "</info_controls>";
            return strInfoCtrls;
        }

        /// <summary>
        /// The whole section is left out when the confirm signature is empty and there is no cancel
        /// signature. Example: confirm "C" with cancel "" gives
        /// `&lt;cmd_controls&gt;&lt;confirm_ctrl_sig&gt;` + Normalize("C") +
        /// `&lt;/confirm_ctrl_sig&gt;&lt;/cmd_controls&gt;`.
        /// </summary>
        protected string GetCmdCtrlsXml()
        {
            if(m_strConfirmCtrlSig.Length <= 0 && !hasCancelCtrlSig()) return "";

            string strCmdCtrls = "<cmd_controls>";
            if(!m_strConfirmCtrlSig.Equals(""))
                strCmdCtrls = strCmdCtrls + "<confirm_ctrl_sig>" +
                    DataUtils.Normalize(m_strConfirmCtrlSig) + "</confirm_ctrl_sig>";
            if(hasCancelCtrlSig())
                strCmdCtrls = strCmdCtrls + "<cancel_ctrl_sig>" +
                    DataUtils.Normalize(m_strCancelCtrlSigOpt) + "</cancel_ctrl_sig>";
            strCmdCtrls = strCmdCtrls + "</cmd_controls>";
            return strCmdCtrls;
        }
    }

    /// <summary>
    /// Authentication settings of a screen, either a direct or an indirect authentication method.
    /// </summary>
    public class AuthInfo: IXmlizeable
    {
        public AuthInfo()
        {
        }

        /// <summary>
        /// Construct an <code>AuthInfo</code> using the XML <code>&lt;auth_info&gt;</code> node which is passed in as a parameter.
        /// </summary>
        /// <remarks>
        /// <code>&lt;auth_info&gt;</code> can take the form of either an indirect or a direct auth method.
        /// </remarks>
        /// <param name="xn">Node representing an <code>&lt;auth_info&gt;</code> XML node.</param>
        public AuthInfo(XmlNode xn)
        {
            LoadFromXml(xn);
        }

        #region Properties

        /// <summary>
        /// A switchpoint for whether the <code>AuthInfo</code> is direct.
        /// </summary>
        /// <remarks>
        /// If <code>false</code>, then indirect by default.
        /// </remarks>
        public bool Is_direct_auth
        {
            get
            {
                return is_direct_auth;
            }
            set
            {
                is_direct_auth = value;
            }
        }
        /// <summary>
        /// Starts as direct, so a new `AuthInfo` with an empty id is treated as direct.
        /// `GetAuthInfoXml` then writes it only if an indirect signature has been set.
        /// </summary>
        private bool is_direct_auth = true;

        /// <summary>
        /// The ID of the direct authentication method (provided <code>Is_direct_auth</code> is <code>true</code>).
        /// </summary>
        public string Direct_auth_id
        {
            get
            {
                return direct_auth_id;
            }
            set
            {
                direct_auth_id = value;
            }
        }
        private string direct_auth_id = "";

        /// <summary>
        /// The signature representing the indirect authentication login-screen which is encapsulated by this <code>AuthInfo</code> object.
        /// </summary>
        /// <remarks>
        /// Always copied along with the containing <code>AuthInfo</code> object (during duplication, etc.).
        /// </remarks>
        public string Indirect_auth_signature
        {
            get
            {
                return indirect_auth_signature;
            }
            set
            {
                indirect_auth_signature = value;
            }
        }
        private string indirect_auth_signature = "";

        /// <summary>
        /// Option regex to accompany the indirect authentication login-screen (if any exists) of the containing <code>AuthInfo</code>.
        /// </summary>
        /// <remarks>
        /// Usually empty if no regex exists, since any kind of regex needed to accompany a login-screen (indirect auth.) is usually optional.
        /// </remarks>
        public string Indirect_auth_regex_opt
        {
            get
            {
                return indirect_auth_regex_opt;
            }
            set
            {
                indirect_auth_regex_opt = value;
            }
        }
        private string indirect_auth_regex_opt = "";

        /// <summary>
        /// Returns whether or not the indirect-authentication regular expression for this login exists (i.e. whether or not <code>Indirect_auth_regex_opt</code> is empty or not).
        /// </summary>
        public bool hasIndirectAuthRegex()
        {
            return indirect_auth_regex_opt != null && !indirect_auth_regex_opt.Equals("");
        }
        #endregion

        /// <summary>
        /// Convert an <code>AuthInfo</code> object into a string in XML format suitable for export (or other applications).
        /// </summary>
        /// <returns>An <code>AuthInfo</code> object's encapsulated data in proper, XML, node-tree format as a string.</returns>
        public string toXml()
        {
            string strOut = "<auth_info>";

            // The branch depends only on the flag. When direct, the indirect signature and regex
            // are not written even if they hold values; when indirect, the direct id is not
            // written.
            if(is_direct_auth)
            {
                strOut = strOut + "<direct_auth><auth_id>" + DataUtils.Normalize(direct_auth_id) + "</auth_id></direct_auth>";
            }else
            {
                strOut = strOut + "<indirect_auth><auth_signature>" +
                        DataUtils.Normalize(indirect_auth_signature) + "</auth_signature>" +
                        (hasIndirectAuthRegex() ? "<regex>" + DataUtils.Normalize(indirect_auth_regex_opt) + "</regex>" : "") +
                        "</indirect_auth>";
            }
            strOut = strOut + "</auth_info>";
            return strOut;
        }

        /// <summary>
        /// Load the data encapsulated by an <code>AuthInfo</code> object from an appopriate XML node.
        /// </summary>
        /// <param name="xnInAuthInfo">Node representing an <code>&lt;auth_info&gt;</code> XML node.</param>
        public void LoadFromXml(XmlNode xnInAuthInfo)
        {
            // The node is checked before anything is read, so on a null or wrong node no field is
            // changed.
            if(xnInAuthInfo == null || !DataUtils.GetSignature(xnInAuthInfo).StartsWith("auth_info")) throw new XmlException("null/non-auth_info node passed to AuthInfo.LoadFromXml()");

            direct_auth_id = XmlLoadUtils.GetTextFromNode(xnInAuthInfo, "./direct_auth/auth_id");
            // A non-empty direct id wins and stops loading. Otherwise a non-empty indirect
            // signature switches this object to indirect.
            if(direct_auth_id.Length > 0)
            {
                Is_direct_auth = true;
                return;
            }
            indirect_auth_signature = XmlLoadUtils.GetTextFromNode(xnInAuthInfo, "./indirect_auth/auth_signature");
            indirect_auth_regex_opt = XmlLoadUtils.GetTextFromNode(xnInAuthInfo, "./indirect_auth/regex");
            // If both the direct id and the indirect signature are empty, `Is_direct_auth` keeps
            // its previous value, even though the indirect fields were overwritten. In the direct
            // branch above, the indirect fields keep their earlier values.
            if(indirect_auth_signature.Length > 0)
                Is_direct_auth = false;
        }

        /// <summary>
        /// Returns a completely detached/independent 'deep' copy of the current <code>AuthInfo</code> object.
        /// </summary>
        public AuthInfo DeepClone()
        {
            // The object initializer writes the four backing fields directly and does not go
            // through the property setters.
            AuthInfo aiNew = new AuthInfo { is_direct_auth=this.is_direct_auth, direct_auth_id=string.Copy(this.direct_auth_id), indirect_auth_signature=string.Copy(this.indirect_auth_signature), indirect_auth_regex_opt=string.Copy(this.indirect_auth_regex_opt) };
            return aiNew;
        }
    }

    /// <summary>
    /// A webpage that changes the password of a user account (authenticated or not)
    /// </summary>
    public class ChangePwdScreen: WndWebScreen
    {
        #region Special Properties
        public System.Collections.ArrayList NewPwdControls
        {
            get { return newPwdControls; }
            set {newPwdControls = value;}
        }
        /// <summary>
        /// Holds `NewPwdControl` items. `GetNewPwCtrlsXml` and `DeepClone` cast each item to that
        /// type in their loops.
        /// </summary>
        private System.Collections.ArrayList newPwdControls = new System.Collections.ArrayList();
        #endregion Special Properties

        public ChangePwdScreen()
        {
        }
        #region Public Methods
        /// <summary>
        /// Assembles `change_pwd_screen` with the signature and sequence first, then the current
        /// and new password controls. It has no top-level `adt_id`; the adt id appears only inside
        /// `refresh_login_info`.
        /// </summary>
        public override string toXml()
        {
            string strOut = "";
            string strPre = "<screen><change_pwd_screen name=\"" + DataUtils.Normalize(ScreenName) + "\">";

            string strSig = "";
            // Determination of "meta_advanced" signature attribute: The signature was constructed using Signature Construction
            //  Advanced by the user rather than automatically by the GUI or by editing the XML directly
            if(!isAdvScrSig) strSig = "<signature>" + DataUtils.Normalize(signature) + "</signature>";
            else strSig = "<signature meta_advanced=\"1\">" + DataUtils.Normalize(signature) + "</signature>";

            string strSeq = "<sequence id=\"" + SequenceId + "\"><index>" + SequenceIndex + "</index></sequence>";

            string strPost = "</change_pwd_screen></screen>";

            string strRefreshLoginInfo = "";
            // `refresh_login_info` is written only when the auth XML is non-empty and an info
            // control id ends in "user". The adt id inside it is written raw and left out when
            // empty. `GetAuthInfoXml` is evaluated twice, once for the test and once for the
            // output.
            if( ! GetAuthInfoXml().Equals("") && this.usernamePresent() )
            {
                strRefreshLoginInfo = "<refresh_login_info>" + GetAuthInfoXml()
                    + ((this.ScreenAdtId.Equals("")) ? "" : ("<adt_id>" + this.ScreenAdtId + "</adt_id>"))
                    + "</refresh_login_info>";
            }

            string strDelayInject = "";
            if( m_nDelayInjection > 0 ) strDelayInject = "<delay_before_injection>" + m_nDelayInjection + "</delay_before_injection>";

            strOut = strPre + strSig + strSeq + GetCurrInfoCtrlsXml() + GetNewPwCtrlsXml() + GetCmdCtrlsXml() + GetSuccessXml()
                + strRefreshLoginInfo + GetBtnClickTrgrXml() + GetConditionXml() + strDelayInject + strPost;
            return strOut;
        }
        
        #region Supported Methods
        /// <summary>
        /// Declared separately from `LoginScreen.GetCmdCtrlsXml` rather than overriding it. Unlike
        /// that version, this one always writes the wrapper, giving
        /// `&lt;cmd_controls&gt;&lt;/cmd_controls&gt;` when both signatures are empty.
        /// </summary>
        protected string GetCmdCtrlsXml()
        {
            string strCmdCtrls = "<cmd_controls>";
            if(!m_strConfirmCtrlSig.Equals(""))
                strCmdCtrls = strCmdCtrls + "<confirm_ctrl_sig>" +
                    DataUtils.Normalize(m_strConfirmCtrlSig) + "</confirm_ctrl_sig>";
            if(hasCancelCtrlSig())
                strCmdCtrls = strCmdCtrls + "<cancel_ctrl_sig>" +
                    DataUtils.Normalize(m_strCancelCtrlSigOpt) + "</cancel_ctrl_sig>";
            strCmdCtrls = strCmdCtrls + "</cmd_controls>";
            return strCmdCtrls;
        }

        /// <summary>
        /// Same skipping rule as `LoginScreen.GetInfoCtrlsXml`, under a `current_info_controls`
        /// wrapper. A non-empty list of controls that all have empty signatures still produces the
        /// empty wrapper.
        /// </summary>
        protected string GetCurrInfoCtrlsXml()
        {
            string strCurrInfoCtrls = "";
            if(infoControls.Count > 0)
            {
                strCurrInfoCtrls = strCurrInfoCtrls + "<current_info_controls>";
                foreach(InfoControl ic in infoControls)
                {
                    if( ic.InfoConSignature.Equals("") ) continue;
                    strCurrInfoCtrls = strCurrInfoCtrls + ic.toXml();
                }
                strCurrInfoCtrls = strCurrInfoCtrls + "</current_info_controls>";
            }
            return strCurrInfoCtrls;
        }

        /// <summary>
        /// Entries with an empty signature are skipped, but the wrapper is written whenever the
        /// list is non-empty.
        /// </summary>
        protected string GetNewPwCtrlsXml()
        {
            string strNewPwCtrls = "";
            if(newPwdControls.Count > 0)
            {
                strNewPwCtrls = strNewPwCtrls + "<new_pwd_controls>";
                foreach(NewPwdControl npc in newPwdControls)
                {
                    if( npc.NewPwdCtrlSig.Equals("") ) continue;
                    strNewPwCtrls = strNewPwCtrls + npc.toXml();
                }
                strNewPwCtrls = strNewPwCtrls + "</new_pwd_controls>";
            }
            return strNewPwCtrls;
        }

        /// <summary>
        /// Copies in statement order. `SuccessScreenSignature` is set before `SuccessScreenClosed`
        /// and `SuccessScreenShown` so that those two restore the source's flags after the
        /// signature setter forces shown to true. Both control lists are rebuilt from per-item
        /// clones.
        /// </summary>
        public override WndWebScreen DeepClone()
        {
            ChangePwdScreen npcNew = new ChangePwdScreen();
            npcNew.screenName = string.Copy(this.screenName);
            npcNew.scr_adt_id = string.Copy(this.scr_adt_id);
            npcNew.signature = string.Copy(this.signature);
            npcNew.infoControls = new System.Collections.ArrayList(); // InfoControl [] (deep copies)
            foreach(InfoControl ic in this.infoControls)
            {
                npcNew.infoControls.Add(ic.DeepClone());
            }
            npcNew.m_strConfirmCtrlSig = string.Copy(this.m_strConfirmCtrlSig);
            npcNew.m_strCancelCtrlSigOpt = string.Copy(this.m_strCancelCtrlSigOpt);
            npcNew.newPwdControls = new System.Collections.ArrayList(); // NewPwdControl [] (deep copies)
            foreach(NewPwdControl npc in this.newPwdControls)
            {
                npcNew.newPwdControls.Add(npc.DeepClone());
            }
            npcNew.authenInfo = this.authenInfo == null ? null : this.authenInfo.DeepClone();
            npcNew.SequenceId = string.Copy(this.SequenceId);
            npcNew.SequenceIndex = this.SequenceIndex;
            npcNew.SuccessScreenSignature = string.Copy(this.SuccessScreenSignature);
            npcNew.SuccessScreenClosed = this.SuccessScreenClosed;
            npcNew.SuccessScreenShown = this.SuccessScreenShown;
            npcNew.str_bn_click_trigger_supported = string.Copy(str_bn_click_trigger_supported);
            npcNew.ConditionPlugin = this.cond_plugin.DeepClone();
            npcNew.m_nDelayInjection = this.m_nDelayInjection;
            npcNew.str_bn_click_trigger_supported = this.str_bn_click_trigger_supported;
            npcNew.isAdvScrSig = this.isAdvScrSig;
            npcNew.IsLastScreen = this.IsLastScreen;
            npcNew.IsWebScreen = this.IsWebScreen;
            return npcNew;
        }

        public override void LoadFromXml(XmlNode xnScreen)
        {
            screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
            // Read from inside `refresh_login_info`, which is the only place `toXml` writes it.
            scr_adt_id = XmlLoadUtils.GetTextFromNode(xnScreen, "./refresh_login_info/adt_id");
            signature = XmlLoadUtils.GetTextFromNode(xnScreen, "./signature");

            // For BTN click trigger supported
            str_bn_click_trigger_supported = XmlLoadUtils.GetTextFromNode(xnScreen, "./bn_click_trigger_supported");
            if( str_bn_click_trigger_supported.Equals("") ) {
                str_bn_click_trigger_supported = "1";
            }
            // Determination if the meta_advanced signature attrib is present
            XmlNode xnAdvSig = xnScreen.SelectSingleNode("./signature/@meta_advanced");
            if(xnAdvSig != null)
                isAdvScrSig = xnAdvSig.Value.Equals("1");

            try { m_nDelayInjection = Int32.Parse(XmlLoadUtils.GetTextFromNode(xnScreen, "./delay_before_injection")); }
            catch(Exception) { }
            // load the important parent nodes (children only need to be abstractly retrieved from the parents)
            XmlNode xnCurInfoCtrls = xnScreen.SelectSingleNode("./current_info_controls");
            
            XmlNode xnNewPwdCtrls = xnScreen.SelectSingleNode("./new_pwd_controls");
            XmlNode xnCmdCtrls = xnScreen.SelectSingleNode("./cmd_controls");
            XmlNode xnSuccessInd = xnScreen.SelectSingleNode("./success_indicator");
            // The auth section is also taken from inside `refresh_login_info`, matching where
            // `toXml` puts it.
            XmlNode xnAuthInfo = xnScreen.SelectSingleNode("./refresh_login_info/auth_info");

            // `current_info_controls` holds `info_ctrl_sig` children, so the shared loader applies
            // and raises the presence flags here too.
            if(xnCurInfoCtrls != null) LoadInfoCtrlsFromXml(xnCurInfoCtrls);

            if(xnNewPwdCtrls != null) LoadNewPwdCtrlsFromXml(xnNewPwdCtrls);

            if(xnCmdCtrls != null)
            {
                Confirm_ctrl_sig = XmlLoadUtils.GetTextFromNode(xnCmdCtrls, "./confirm_ctrl_sig");
                Cancel_ctrl_sig_opt = XmlLoadUtils.GetTextFromNode(xnCmdCtrls, "./cancel_ctrl_sig");
            }
            if(xnSuccessInd != null) LoadSuccessIndicatorFromXml(xnSuccessInd);
            if(xnAuthInfo != null) AuthenInfo.LoadFromXml(xnAuthInfo);
            // Remaining non-critical XML-node loading
            LoadConditionFromXmlScreen(xnScreen);
        }
        #endregion Supported Methods
        #region Load Methods
        #region load_nested_sections_methods
        /// <summary>
        /// A missing `adit_id` defaults to "aditi_cspwd". Every entry that is kept sets
        /// `has_pwd_fld`, whatever its id. Entries are appended to the list already held, and empty
        /// text is skipped before the flag is set.
        /// </summary>
        protected void LoadNewPwdCtrlsFromXml(XmlNode xnNewPwdCtrls)
        {
            if(xnNewPwdCtrls == null) return;
            XmlNodeList xnlNewPwdCtrls = xnNewPwdCtrls.SelectNodes("./child::new_pwd_ctrl_sig");
            string attribVal;
            string strTxt;
            const string defaultAttrib = "aditi_cspwd"; // this will create a new pwd ctrl sig that belongs to the password
            foreach(XmlNode xn in xnlNewPwdCtrls)
            {
                strTxt = XmlLoadUtils.GetTextFromNode(xn, ".");
                attribVal = DataUtils.GetAttribValue(xn, ".", "adit_id", defaultAttrib);
                if(strTxt.Length == 0) continue;
                newPwdControls.Add(new NewPwdControl(attribVal,strTxt));
                has_pwd_fld = true;
            }

        }
        #endregion load_nested_sections_methods
        
        #endregion Load Methods
        #endregion Public Methods
    }

    #region Login Screen Objects/Sections
    /// <summary>
    /// Pairs an adit id with the signature of a new-password control. `toXml` writes the id as an
    /// attribute and the signature as text, both through `Normalize`.
    /// </summary>
    public class NewPwdControl: IXmlizeable
    {

        public NewPwdControl(string id, string sig)
        {
            adit_id = id;
            new_pwd_ctrl_sig = sig;
        }
        #region Supported Members
        public string NewPwdCtrlSig
        {
            get {return new_pwd_ctrl_sig;}
            set {new_pwd_ctrl_sig = value;}
        }
        private string new_pwd_ctrl_sig = "";

        public string Adit_id
        {
            get { return adit_id; }
            set { adit_id = value; }
        }
        private string adit_id = "";
        #endregion Supported Members

        
        public NewPwdControl DeepClone()
        {
            return new NewPwdControl(string.Copy(this.adit_id), string.Copy(this.new_pwd_ctrl_sig));
        }

        
        public string toXml()
        {
            string strOut = "<new_pwd_ctrl_sig adit_id=\"" + DataUtils.Normalize(adit_id) +
                "\">" + DataUtils.Normalize(new_pwd_ctrl_sig) + "</new_pwd_ctrl_sig>";

            return strOut;
        }
        /// <summary>
        /// True only for the id "aditi_cspwd" with a non-empty signature.
        /// </summary>
        public bool IsIcValidNpc()
        {
            return adit_id.Equals("aditi_cspwd") && !NewPwdCtrlSig.Equals("");
        }
        
        
    }

    /// <summary>
    /// Pairs an adit id with the signature of an information control, written as an `info_ctrl_sig`
    /// element. The shared loader builds these, and the screens' XML builders and clone methods
    /// read them.
    /// </summary>
    public class InfoControl: IXmlizeable
    {

        public InfoControl(string id, string sig)
        {
            adit_id = id;
            infoConSignature = sig;
        }
        #region Supported Members
        public string Adit_id
        {
            get {return adit_id;}
            set {adit_id = value;}
        }
        private string adit_id = "";

        public string InfoConSignature
        {
            get {return infoConSignature;}
            set {infoConSignature = value;}
        }
        private string infoConSignature = "";

        #endregion Supported Members

        
        public InfoControl DeepClone()
        {
            return new InfoControl(string.Copy(this.adit_id), string.Copy(this.infoConSignature));
        }

        public string toXml()
        {
            string strOut = "<info_ctrl_sig adit_id=\"" + DataUtils.Normalize(adit_id) +
                "\">" + DataUtils.Normalize(infoConSignature) + "</info_ctrl_sig>";

            return strOut;
        }
        /// <summary>
        /// Each of the three checks matches one exact id and requires a non-empty signature. They
        /// use the same three strings that `LoadInfoCtrlsFromXml` uses to raise the presence flags.
        /// </summary>
        public bool IsIcValidCiUser()
        {
            return adit_id.Equals("aditi_ciuser") && !infoConSignature.Equals("");
        }
        public bool IsIcValidCsPwd()
        {
            return adit_id.Equals("aditi_cspwd") && !infoConSignature.Equals("");
        }
        public bool IsIcValidCiSecKey()
        {
            return adit_id.Equals("aditi_cisecondkey") && !infoConSignature.Equals("");
        }
        
    }
    #endregion Login Screen Objects/Sections

    /// <summary>
    /// Holds the `hllapi_screens` section: two window signatures that share one advanced flag,
    /// session names, an app type and a list of `HllLoginScreen` objects.
    /// </summary>
    public class HLLScreens: IXmlizeable
    {
        /// <summary>
        /// The first member is explicitly 1, so `at_reflection` is 2 and `at_attachmate` is 3.
        /// </summary>
        public enum HllapiAppType {at_default = 1, at_reflection, at_attachmate};
        public int AppTypeVal
        {
            // Gives 1 for `at_default`, 3 for `at_attachmate` and 2 for anything else. For the
            // three named members this matches their numeric enum value.
            get {if (m_appType.Equals(HllapiAppType.at_default)) return 1;
                if(m_appType.Equals(HllapiAppType.at_attachmate)) return 3;
                return 2;}
        }

        /// <summary>
        /// The comparison is exact. "3" and "2" map to their members, and any other string,
        /// including "1", "" or " 3", gives `at_default`.
        /// </summary>
        public HllapiAppType GetAppTypeFromString(string strAppType)
        {
            if(strAppType.Equals("3")) return HllapiAppType.at_attachmate;
            else if(strAppType.Equals("2")) return HllapiAppType.at_reflection;
            return HllapiAppType.at_default;
        }
        public HllapiAppType AppType
        {
            get {return m_appType;}
            set {m_appType = value;}
        }
        private HllapiAppType m_appType = HllapiAppType.at_default;

        public string ShortName
        {
            get {return short_name;}
            set {short_name = value;}
        }
        private string short_name = "";
        public string LongName
        {
            get {return long_name;}
            set {long_name = value;}
        }
        private string long_name = "";

        public string DLLName
        {
            get {return dll_name;}
            set {dll_name = value;}
        }
        private string dll_name = "";

        public string TopLevelWndSig
        {
            get {return top_lvl_wnd_sig;}
            set {top_lvl_wnd_sig = value;}
        }
        private string top_lvl_wnd_sig = "";

        public string KbInputWndSig
        {
            get {return kb_input_wnd_sig;}
            set {kb_input_wnd_sig = value;}
        }
        private string kb_input_wnd_sig = "";

        public System.Collections.ArrayList HLLLoginScreens
        {
            get {return arlHllLoginScreens;}
            set {arlHllLoginScreens = value;}
        }
        private System.Collections.ArrayList arlHllLoginScreens = new System.Collections.ArrayList();

        public bool IsAdvSig
        {
            get { return m_bIsAdvSig; }
            set { m_bIsAdvSig = value; }
        }
        private bool m_bIsAdvSig = false;

        /// <summary>
        /// The strings are copied and each login screen is cloned through
        /// `HllLoginScreen.DeepClone`, so the two lists share no items.
        /// </summary>
        public HLLScreens DeepClone()
        {
            HLLScreens hScreensNew = new HLLScreens();
            hScreensNew.IsAdvSig = this.IsAdvSig;
            hScreensNew.ShortName = string.Copy(this.ShortName);
            hScreensNew.LongName = string.Copy(this.LongName);
            hScreensNew.DLLName = string.Copy(this.DLLName);
            hScreensNew.AppType = this.AppType;
            hScreensNew.TopLevelWndSig = string.Copy(this.TopLevelWndSig);
            hScreensNew.KbInputWndSig = string.Copy(this.KbInputWndSig);
            hScreensNew.HLLLoginScreens = new System.Collections.ArrayList();
            foreach(HllLoginScreen hlloginScreen in this.HLLLoginScreens)
            {
                hScreensNew.HLLLoginScreens.Add(hlloginScreen.DeepClone());
            }
            return hScreensNew;
        }

        /// <summary>
        /// With no login screens the output still holds both window signatures and the session
        /// info. Login screens are written in list order.
        /// </summary>
        public string toXml()
        {
            // Organize each nested section seperately for the sake of organization & simplicity
            string strOut = "";
            string strPre = "<hllapi_screens>" + WndSigsToXml();

            //Get the xml for each login screen
            string strHlllol = "";
            foreach(HllLoginScreen hlllol in arlHllLoginScreens)
            {
                strHlllol = strHlllol + hlllol.toXml();
            }

            string strPost = "</hllapi_screens>";

            strOut = strPre + strHlllol + strPost;
            return strOut;
        }

        /// <summary>
        /// `short_name` is always written, even when empty. `long_name` is written only when
        /// non-empty.
        /// </summary>
        private string SesInfoToXml()
        {
            string strSesInfo = "<hllapi_session_info><short_name>" +
                DataUtils.Normalize(ShortName) + "</short_name>";
            if(!LongName.Equals(""))
                strSesInfo = strSesInfo + "<long_name>" + DataUtils.Normalize(LongName) + "</long_name>";
            strSesInfo = strSesInfo + "</hllapi_session_info>";
            return strSesInfo;
        }
        public string WndSigsToXml()
        {
            string strWndSigs = "";
            // Both window signatures share one advanced flag, so they are always written with the
            // same meta_advanced attribute. Their text is written through Normalize.
            if(IsAdvSig)
                strWndSigs = "<top_lvl_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(TopLevelWndSig) +
                    "</top_lvl_wnd_signature><keyboard_input_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(KbInputWndSig) +
                    "</keyboard_input_wnd_signature>" + SesInfoToXml();
            else
                strWndSigs = "<top_lvl_wnd_signature>" + DataUtils.Normalize(TopLevelWndSig) +
                    "</top_lvl_wnd_signature><keyboard_input_wnd_signature>" + DataUtils.Normalize(KbInputWndSig) +
                    "</keyboard_input_wnd_signature>" + SesInfoToXml();
            return strWndSigs;
        }

        /// <summary>
        /// A null node returns without changes. Common info is loaded before the login screens, and
        /// the login screens are added to any already in the list.
        /// </summary>
        public void LoadFromXml(XmlNode xnHllScreens)
        {
            if( xnHllScreens == null ) return;

            LoadCommonInfo(xnHllScreens);
            LoadLoginScreenInfo(xnHllScreens);
        }

        /// <summary>
        /// `IsAdvSig` changes only when a `meta_advanced` attribute is present. Example: "0" on the
        /// top-level signature and "1" on the keyboard signature end with true.
        /// </summary>
        private void LoadCommonInfo(XmlNode xnHllScreens)
        {

            if( xnHllScreens == null ) return;

            // Determination if the top_lvl... & keyboard... sigs are meta_advanced
            XmlNode xnAdvSig = xnHllScreens.SelectSingleNode("./child::top_lvl_wnd_signature/@meta_advanced");
            if(xnAdvSig != null)
                IsAdvSig = xnAdvSig.Value.Equals("1");

            xnAdvSig = xnHllScreens.SelectSingleNode("./child::keyboard_input_wnd_signature/@meta_advanced");
            // The two conditions below would only potentially trigger on a handcrafted XML file, only one of the
            //  wnd signatures advanced (they are always built the same way, simultaneously)
            if( xnAdvSig != null && !IsAdvSig) IsAdvSig = xnAdvSig.Value.Equals("1");

            // The text of both signatures is read whatever the advanced flag is.
            top_lvl_wnd_sig = XmlLoadUtils.GetTextFromNode(xnHllScreens, "./child::top_lvl_wnd_signature");
            kb_input_wnd_sig = XmlLoadUtils.GetTextFromNode(xnHllScreens, "./child::keyboard_input_wnd_signature");

            short_name = XmlLoadUtils.GetTextFromNode(xnHllScreens, "./hllapi_session_info/short_name");
            long_name = XmlLoadUtils.GetTextFromNode(xnHllScreens, "./hllapi_session_info/long_name");
        }
        /// <summary>
        /// Only `hllapi_login_screen` nodes under `hllapi_screen` children are read. Each one
        /// becomes a new `HllLoginScreen`, is loaded, and is then appended in document order.
        /// </summary>
        private void LoadLoginScreenInfo(XmlNode xnHllScreens)
        {
            if( xnHllScreens == null ) return;

            XmlNodeList xnlLoginScrSet = xnHllScreens.SelectNodes("./hllapi_screen/hllapi_login_screen");
            foreach(XmlNode xn in xnlLoginScrSet)
            {
                HllLoginScreen hlScreen = new HllLoginScreen();
                hlScreen.LoadFromXml(xn);
                arlHllLoginScreens.Add(hlScreen);
            }
        }
    }
}
