using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// MF screens node info
	/// </summary>
	public class MFScreensNodeInfo : NormalNodeInfo
	{
        /// <summary>
        /// MFScreensNodeInfo constructor
        /// </summary>
		public MFScreensNodeInfo()
		{							
		}

		/// <summary>
		/// Builds the "Add Screen" submenu (login and change-password entries) plus a separator,
		/// returned in the order they are to be prepended to the node's context menu.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems) 
		{
			MenuItem miAdd = new MenuItem();
			miAdd.Text = "Add Screen";

			MenuItem miNew = new MenuItem();
			miNew.Text = "Login Screen";
            miNew.Click += new EventHandler(ConAddLoginScreenHandler);

            MenuItem miNew1 = new MenuItem();
            miNew1.Text = "Change Password Screen";
            miNew1.Click += new EventHandler(ConAddChPwdScreenHandler);


			MenuItem miHorizontalSep1 = new MenuItem();
			miHorizontalSep1.Index = 0; 
			miHorizontalSep1.Text = "-";

			miAdd.MenuItems.Add(miNew);
			miAdd.MenuItems.Add(miNew1);


			alItems = new ArrayList();
			alItems.Add(miAdd);
			alItems.Add(miHorizontalSep1);
		}

		/// <summary>
		/// Add a new login screen node.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">EventArgs</param>
        private void ConAddLoginScreenHandler(object sender, EventArgs e)
        {
            MFLoginScreenNodeInfo xNodeInfo = new MFLoginScreenNodeInfo();

            // let the subclass go add this node
            XmlDocumentFragment xdfNew = this.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string sXml;
            GetDefaultLoginXml(out sXml);
            xdfNew.InnerXml = sXml;

            // AppendChild of a fragment moves its children and returns the first of them, so xnNew
            // is the new mf_screen element that now sits under AttachedXmlNode.
            XmlNode xnNew = this.AttachedXmlNode.AppendChild(xdfNew);

            // If Init fails the XML has already been appended, so the document keeps the new
            // screen while the observer is never notified.
            int nRet = xNodeInfo.Init(this, xnNew, this.m_oSubject, this.m_oObserver);
            if (nRet != RetCode.OK)
            {
                Log.Write(Log.ll_low, "Login screen init failed with nRet = " + nRet);
                return;
            }

            // let the observer know about the change
            nRet = this.m_oObserver.Notify(this.AttachedXmlNode, false, this.m_nCookie, null);
            if (nRet != RetCode.OK)
            {
                Log.Write(Log.ll_low, "Notify to parent failed with nRet = " + nRet);
                return;
            }
        }


        /// <summary>
        /// Override the IsPasteAllowed method to allow pasting of
        /// login screen and change password screen nodes.
        /// </summary>
        /// <param name="sSig">Signature of the object to be pasted</param>
        /// <returns>bool</returns>
        public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
        {
            // Only whole mf_screen nodes wrapping a login or change-password screen may be pasted
            // here; xnAppendUnder is left unchanged, so a pasted node goes under this node.
            if (sSig == "mf_screen/mf_change_pwd_screen" ||
                sSig == "mf_screen/mf_login_screen")
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// InitDescendents
		/// </summary>		
		protected override int InitDescendents()
		{
			// A missing XML node returns 0 rather than an error code, so the caller sees the same
			// result as success only if RetCode.OK is 0.
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}

			// look for a child node with login screen element
			XmlNodeList xnlLoginScreens = AttachedXmlNode.SelectNodes("./mf_screen[./mf_login_screen]");
			if (xnlLoginScreens == null || xnlLoginScreens.Count < 1)
			{
				Log.Write(Log.ll_medium, "No login-screen node found");
			}
			else
			{
				// now check for any login-screen element node
				foreach (XmlNode xnLoginScreen in xnlLoginScreens)
				{
					// create the new object node
					MFLoginScreenNodeInfo xni = new MFLoginScreenNodeInfo();
					// The Init result is ignored here, so one bad screen does not stop the rest
					// from loading.
					xni.Init((NormalNodeInfo)this, xnLoginScreen, this.m_oSubject, this.m_oObserver);
					xni.SetObserver(this.m_oObserver);
				}
			}

            // look for a child node with change password screen element
            XmlNodeList xnlChPwdScreens = AttachedXmlNode.SelectNodes("./mf_screen[./mf_change_pwd_screen]");
            if (xnlChPwdScreens == null || xnlChPwdScreens.Count == 0)
            {
                Log.Write(Log.ll_medium, "No change-pwd-screen node found");
            }
            else
            {
                // now check for any change-pwd-screen element node
                foreach (XmlNode xnChPwdScreen in xnlChPwdScreens)
                {
                    // create the new object node
                    MFChangePwdScreenNodeInfo xni = new MFChangePwdScreenNodeInfo();
                    xni.Init((NormalNodeInfo)this, xnChPwdScreen, this.m_oSubject, this.m_oObserver);
                    xni.SetObserver(this.m_oObserver);
                }
            }



            return RetCode.OK;
		}

        void GetDefaultLoginXml(out string sXml)
        {
            // Default login template: match text is left empty for the user to fill in, and the
            // keystrokes inject the user id, Tab, the password and then Enter, in that order.
            sXml = "<mf_screen><mf_login_screen><match_sections><match_text_section><match_text></match_text></match_text_section></match_sections><auth_info><direct_auth><auth_id/></direct_auth></auth_info><mf_injection_items><mf_injection_item><acc_data_item><id>dradavel_ciuser</id></acc_data_item></mf_injection_item><mf_injection_item><control_char><tab/></control_char></mf_injection_item><mf_injection_item><acc_data_item><id>dradavel_cspwd</id></acc_data_item></mf_injection_item><mf_injection_item><control_char><enter/></control_char></mf_injection_item></mf_injection_items></mf_login_screen></mf_screen>";
        }
        void GetDefaultChangePwdXml(out string sXml)
        {
            // Default change-password template: a random account data item followed by Enter.
            sXml = "<mf_screen><mf_change_pwd_screen><match_sections><match_text_section><match_text></match_text></match_text_section></match_sections><mf_injection_items><mf_injection_item><random_acc_data_item><id>dradavel_ciuser</id></random_acc_data_item></mf_injection_item><mf_injection_item><control_char><enter/></control_char></mf_injection_item></mf_injection_items></mf_change_pwd_screen></mf_screen>";
        }


		/// <summary>
		/// GetNodeText
		/// </summary>
		/// <param name="sDisplayText"></param>
		/// <returns></returns>
		public override int GetNodeText(out string sDisplayText)
		{
			// Fixed label, so this node shows the same text whatever its XML holds.
			sDisplayText = "mf_screens";
			return RetCode.OK;
		}
        /// <summary>
        /// Mirrors ConAddLoginScreenHandler, but uses the change-password template and node type;
        /// the log texts are shared.
        /// </summary>
        private void ConAddChPwdScreenHandler(object sender, EventArgs e)
        {
            MFChangePwdScreenNodeInfo xNodeInfo = new MFChangePwdScreenNodeInfo();

            // let the subclass go add this node
            XmlDocumentFragment xdfNew = this.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            string sXml;
            GetDefaultChangePwdXml(out sXml);
            xdfNew.InnerXml = sXml;

            XmlNode xnNew = this.AttachedXmlNode.AppendChild(xdfNew);

            int nRet = xNodeInfo.Init(this, xnNew, this.m_oSubject, this.m_oObserver);
            if (nRet != RetCode.OK)
            {
                Log.Write(Log.ll_low, "Login screen init failed with nRet = " + nRet);
                return;
            }

            // let the observer know about the change
            nRet = this.m_oObserver.Notify(this.AttachedXmlNode, false, this.m_nCookie, null);
            if (nRet != RetCode.OK)
            {
                Log.Write(Log.ll_low, "Notify to parent failed with nRet = " + nRet);
                return;
            }
        }

	}
}
