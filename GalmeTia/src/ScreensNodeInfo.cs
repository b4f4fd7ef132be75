/*
 * Builds the tree-node behaviour for an XML element that holds login and change-password screen
 * definitions, in a common and a terminal ("trm") form. Opening the node creates one child node
 * object for each existing screen element. The context menu's Add Screen entries append a default
 * screen XML fragment, initialise a child node for it, and notify the observer. Paste checks
 * accept only the two screen signatures. Child node objects get the parent, the new or found XML
 * node, and the same subject and observer this node holds. A return value of 1 marks success
 * throughout.
 */
namespace GalmeTia
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Common screens container: allows at most one login screen and one change-password screen,
    /// enforced when pasting; the menu itself does not limit adding.
    /// </summary>
    public abstract class CommonScreensNodeInfo : NormalNodeInfo
    {
        public CommonScreensNodeInfo()
        {
        }

        /// <summary>
        /// Menu handler for adding a change-password screen. It runs in this order: parse the
        /// default XML into a fragment owned by the same document, append it under this node,
        /// initialise the new child on the appended node, and only if that succeeds notify the
        /// observer so the view can refresh.
        /// </summary>
        private void ConAddChPwdScreenHandler(object sender, EventArgs e)
        {
            ChangePwdScreenNodeInfo info = new ChangePwdScreenNodeInfo();
            // A fragment from the same document is needed because nodes from another XmlDocument
            // cannot be appended here.
            XmlDocumentFragment newChild = base.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string chPwdScreenString;
            this.GetDefaultChangePwdXml(out chPwdScreenString);
            newChild.InnerXml = chPwdScreenString;
            XmlNode forNewNode = base.AttachedXmlNode.AppendChild(newChild);
            // Init must return 1; otherwise the failure is logged and the observer is not
            // notified.
            int ret = info.Init(this, forNewNode, base.m_oSubject, base.m_oObserver);
            if (ret != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen init failed with nRet = " + ret);
            }
            else
            {
                // Passes this node's XML and cookie so the observer knows which node changed.
                ret = base.m_oObserver.Notify(base.AttachedXmlNode, false, base.m_nCookie, null);
                if (ret != 1)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + ret);
                }
            }
        }

        /// <summary>
        /// Same steps as the change-password handler, using the default login XML and a login
        /// screen node.
        /// </summary>
        private void ConAddLoginScreenHandler(object sender, EventArgs e)
        {
            LoginScreenNodeInfo info = new LoginScreenNodeInfo();
            XmlDocumentFragment newChild = base.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string loginScreenString;
            this.GetDefaultLoginXml(out loginScreenString);
            newChild.InnerXml = loginScreenString;
            XmlNode forNewNode = base.AttachedXmlNode.AppendChild(newChild);
            int ret = info.Init(this, forNewNode, base.m_oSubject, base.m_oObserver);
            if (ret != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen init failed with nRet = " + ret);
            }
            else
            {
                ret = base.m_oObserver.Notify(base.AttachedXmlNode, false, base.m_nCookie, null);
                if (ret != 1)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + ret);
                }
            }
        }

        /// <summary>
        /// Default change-password screen: an empty signature, one current-info control, two
        /// new-password controls, confirm and cancel controls, and a success indicator. The outer
        /// screen element lets InitDescendents find it again with ./screen[./change_pwd_screen].
        /// </summary>
        private void GetDefaultChangePwdXml(out string sXml)
        {
            sXml = "<screen><change_pwd_screen><signature></signature><current_info_controls><info_ctrl_sig adit_id=\"aditi_cspwd\"></info_ctrl_sig></current_info_controls>";
            sXml = sXml + "<new_pwd_controls><new_pwd_ctrl_sig adit_id=\"aditi_cspwd\"/><new_pwd_ctrl_sig adit_id=\"aditi_cspwd\"/></new_pwd_controls>";
            sXml = sXml + "<cmd_controls><confirm_ctrl_sig></confirm_ctrl_sig><cancel_ctrl_sig></cancel_ctrl_sig></cmd_controls>";
            sXml = sXml + "<success_indicator><current_screen_closed></current_screen_closed></success_indicator></change_pwd_screen></screen>";
        }

        /// <summary>
        /// Default login screen: an empty signature, two info controls, a confirm control and
        /// direct authentication, wrapped in a screen element for the ./screen[./login_screen]
        /// lookup.
        /// </summary>
        private void GetDefaultLoginXml(out string sXml)
        {
            sXml = "<screen><login_screen><signature></signature><info_controls><info_ctrl_sig adit_id=\"aditi_ciuser\"></info_ctrl_sig><info_ctrl_sig adit_id=\"aditi_cspwd\"></info_ctrl_sig></info_controls>";
            sXml = sXml + "<cmd_controls><confirm_ctrl_sig></confirm_ctrl_sig></cmd_controls><auth_info><direct_auth></direct_auth></auth_info></login_screen></screen>";
        }

        /// <summary>
        /// Builds new items on each call: an Add Screen parent with Login Screen and Change
        /// Password Screen children, followed by a separator. The click handlers are bound to this
        /// node object, so additions go under this node's XML.
        /// </summary>
        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            MenuItem item = new MenuItem();
            item.Text = "Add Screen";
            MenuItem item2 = new MenuItem();
            item2.Text = "Login Screen";
            item2.Click += new EventHandler(this.ConAddLoginScreenHandler);
            MenuItem item3 = new MenuItem();
            item3.Text = "Change Password Screen";
            item3.Click += new EventHandler(this.ConAddChPwdScreenHandler);
            // In WinForms a MenuItem whose text is "-" shows as a separator line.
            MenuItem item4 = new MenuItem();
            item4.Index = 0;
            item4.Text = "-";
            item.MenuItems.Add(item2);
            item.MenuItems.Add(item3);
            alItems = new ArrayList();
            alItems.Add(item);
            alItems.Add(item4);
        }

        /// <summary>
        /// Creates child node objects for screens already in the XML. It returns 0 only when no XML
        /// node is attached; missing screens are logged and still give 1.
        /// </summary>
        protected override int InitDescendents()
        {
            if (base.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
                return 0;
            }
            // SelectSingleNode takes only the first match, so only one login screen child is built
            // even if the XML holds more.
            XmlNode loginScreenNode = base.AttachedXmlNode.SelectSingleNode("./screen[./login_screen]");
            if (loginScreenNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "No login-screen node found");
            }
            else
            {
                LoginScreenNodeInfo oLoginScreenNodeInfo = new LoginScreenNodeInfo();
                // Init's return value isn't checked here, unlike in the add handlers; SetObserver
                // then sets the observer again after Init.
                oLoginScreenNodeInfo.Init(this, loginScreenNode, base.m_oSubject, base.m_oObserver);
                oLoginScreenNodeInfo.SetObserver(base.m_oObserver);
            }
            XmlNode chPwdScreenNode = base.AttachedXmlNode.SelectSingleNode("./screen[./change_pwd_screen]");
            if (chPwdScreenNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "No change-pwd-screen node found");
            }
            else
            {
                ChangePwdScreenNodeInfo oChangePwdScreenNodeInfo = new ChangePwdScreenNodeInfo();
                oChangePwdScreenNodeInfo.Init(this, chPwdScreenNode, base.m_oSubject, base.m_oObserver);
                oChangePwdScreenNodeInfo.SetObserver(base.m_oObserver);
            }
            return 1;
        }

        /// <summary>
        /// Runs before the menu opens. When a node is attached, Add Screen is left enabled whether
        /// or not both screen kinds already exist; with no node it only logs.
        /// </summary>
        protected override void OnBeforeShowMenu()
        {
            if (base.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
            }
            else if ((base.AttachedXmlNode.SelectSingleNode("screen/login_screen") == null) || (base.AttachedXmlNode.SelectSingleNode("screen/change_pwd_screen") == null))
            {
                base.ChangeMenuWithTextState("Add Screen", true);
            }
            else
            {
                base.ChangeMenuWithTextState("Add Screen", true);
            }
        }

        /// <summary>
        /// Logs when no XML node is attached; otherwise it looks up the Add Screen menu and makes
        /// no change to it.
        /// </summary>
        protected override void OnBeforeShowMenuInner()
        {
            if (base.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
            }
            else
            {
                Menu targetMenu = base.GetMenuWithText("Add Screen");
                if (targetMenu != null)
                {
                    XmlNode loginScreenNode = base.AttachedXmlNode.SelectSingleNode("screen/login_screen");
                }
            }
        }

        /// <summary>
        /// sSig is evaluated as an XPath under this node. Paste is refused if a match already
        /// exists, so a second "screen/login_screen" is rejected, and otherwise allowed only for
        /// the two screen signatures. xnAppendUnder is never changed.
        /// </summary>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            if (base.AttachedXmlNode.SelectSingleNode(sSig) != null)
            {
                return false;
            }
            if ((sSig == "screen/change_pwd_screen") || (sSig == "screen/login_screen"))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Terminal screens container. It adds screens the same way as the common one, but with
    /// terminal XML, and it reads every login screen rather than just the first.
    /// </summary>
    public class TrmScreensNodeInfo : NormalNodeInfo
    {
        public TrmScreensNodeInfo()
        {
        }

        private void ConAddChPwdScreenHandler(object sender, EventArgs e)
        {
            TrmChangePwdScreenNodeInfo info = new TrmChangePwdScreenNodeInfo();
            XmlDocumentFragment newChild = base.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string chPwdScreenString;
            this.GetDefaultChangePwdXml(out chPwdScreenString);
            newChild.InnerXml = chPwdScreenString;
            XmlNode forNewNode = base.AttachedXmlNode.AppendChild(newChild);
            int ret = info.Init(this, forNewNode, base.m_oSubject, base.m_oObserver);
            if (ret != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen init failed with nRet = " + ret);
            }
            else
            {
                // Unlike the common container, the observer is notified with a null node instead
                // of this node's XML.
                ret = base.m_oObserver.Notify(null, false, base.m_nCookie, null);
                if (ret != 1)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + ret);
                }
            }
        }

        private void ConAddLoginScreenHandler(object sender, EventArgs e)
        {
            TrmLoginScreenNodeInfo info = new TrmLoginScreenNodeInfo();
            XmlDocumentFragment newChild = base.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string loginScreenString;
            this.GetDefaultLoginXml(out loginScreenString);
            newChild.InnerXml = loginScreenString;
            XmlNode forNewNode = base.AttachedXmlNode.AppendChild(newChild);
            int ret = info.Init(this, forNewNode, base.m_oSubject, base.m_oObserver);
            if (ret != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Login screen init failed with nRet = " + ret);
            }
            else
            {
                ret = base.m_oObserver.Notify(null, false, base.m_nCookie, null);
                if (ret != 1)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + ret);
                }
            }
        }

        private void GetDefaultChangePwdXml(out string sXml)
        {
            // Default terminal change-password screen: three injection items in order, a wait for
            // a prompt, a random account data item, and an Enter control character.
            sXml = "<trm_screen><trm_change_pwd_screen><trm_injection_items>";
            sXml = sXml + "<trm_injection_item><wait_for_prompt>password</wait_for_prompt></trm_injection_item>";
            sXml = sXml + "<trm_injection_item><random_acc_data_item><id>aditi_cspwd</id></random_acc_data_item></trm_injection_item>";
            sXml = sXml + "<trm_injection_item><control_char><enter/></control_char></trm_injection_item></trm_injection_items>";
            sXml = sXml + "</trm_change_pwd_screen></trm_screen>";
        }

        private void GetDefaultLoginXml(out string sXml)
        {
            // Default terminal login screen: direct auth with an empty auth_id, then account item,
            // Enter, account item, Enter, as four injection items.
            sXml = "<trm_screen><trm_login_screen><auth_info><direct_auth><auth_id/></direct_auth></auth_info><trm_injection_items>";
            sXml = sXml + "<trm_injection_item><acc_data_item><id>aditi_ciuser</id></acc_data_item></trm_injection_item>";
            sXml = sXml + "<trm_injection_item><control_char><enter/></control_char></trm_injection_item>";
            sXml = sXml + "<trm_injection_item><acc_data_item><id>aditi_cspwd</id></acc_data_item></trm_injection_item>";
            sXml = sXml + "<trm_injection_item><control_char><enter/></control_char></trm_injection_item></trm_injection_items></trm_login_screen></trm_screen>";
        }

        /// <summary>
        /// Fixed label for this node in the tree; always succeeds.
        /// </summary>
        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "trm_screens";
            return 1;
        }

        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            MenuItem item = new MenuItem();
            item.Text = "Add Screen";
            MenuItem item2 = new MenuItem();
            item2.Text = "Login Screen";
            item2.Click += new EventHandler(this.ConAddLoginScreenHandler);
            MenuItem item3 = new MenuItem();
            item3.Text = "Change Password Screen";
            item3.Click += new EventHandler(this.ConAddChPwdScreenHandler);
            MenuItem item4 = new MenuItem();
            item4.Index = 0;
            item4.Text = "-";
            item.MenuItems.Add(item2);
            item.MenuItems.Add(item3);
            alItems = new ArrayList();
            alItems.Add(item);
            alItems.Add(item4);
        }

        protected override int InitDescendents()
        {
            if (base.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
                return 0;
            }
            // SelectNodes collects every terminal login screen, so several can exist and each gets
            // its own child node.
            XmlNodeList loginScreenFields = base.AttachedXmlNode.SelectNodes("./trm_screen[./trm_login_screen]");
            if ((loginScreenFields == null) || (loginScreenFields.Count < 1))
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "No login-screen node found");
            }
            else
            {
                foreach (XmlNode loginScreenNode in loginScreenFields)
                {
                    TrmLoginScreenNodeInfo oLoginScreenNodeInfo = new TrmLoginScreenNodeInfo();
                    oLoginScreenNodeInfo.Init(this, loginScreenNode, base.m_oSubject, base.m_oObserver);
                    oLoginScreenNodeInfo.SetObserver(base.m_oObserver);
                }
            }
            // Only the first change-password screen is read.
            XmlNode chPwdScreenNode = base.AttachedXmlNode.SelectSingleNode("./trm_screen[./trm_change_pwd_screen]");
            if (chPwdScreenNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium, "No change-pwd-screen node found");
            }
            else
            {
                TrmChangePwdScreenNodeInfo oChangePwdScreenNodeInfo = new TrmChangePwdScreenNodeInfo();
                oChangePwdScreenNodeInfo.Init(this, chPwdScreenNode, base.m_oSubject, base.m_oObserver);
                oChangePwdScreenNodeInfo.SetObserver(base.m_oObserver);
            }
            return 1;
        }

        /// <summary>
        /// Allows either terminal screen signature without checking for an existing one, so
        /// duplicates can be pasted.
        /// </summary>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            if ((sSig == "trm_screen/trm_change_pwd_screen") || (sSig == "trm_screen/trm_login_screen"))
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Common screens container that differs only in its tree label.
    /// </summary>
    public class WndScreensNodeInfo : CommonScreensNodeInfo
    {
        public WndScreensNodeInfo()
        {
        }

        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "wnd_screens";
            return 1;
        }
    }

}
