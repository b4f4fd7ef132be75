/*
 * Writes, reads and copies Java login screens, and keeps lists of them. JavaLoginScreen builds its
 * XML by joining its own name, adt_id, signature, delay and policy tags with the fragments that
 * the inherited Get...Xml helpers return, and LoadFromXml reads those same elements back by name.
 * JavaScreenCont holds an ArrayList of such screens. It writes them one after another, deep-copies
 * each one, and builds a screen from every java_screen/java_login_screen child of a node. Loading
 * appends to the list and never clears it, so loading twice into one container doubles its
 * screens.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia.Wizard
{
    public class JavaLoginScreen : LoginScreen 
    {
        public JavaLoginScreen()
        {
        }

        /// <summary>
        /// A Java screen with this one's values, whose info controls, authentication info and
        /// condition are the copies that LoginScreen.DeepClone makes.
        /// </summary>
        public override WndWebScreen DeepClone()
        {
            WndWebScreen wsCopy = base.DeepClone();
            // MemberwiseClone copies every field by reference, so the three members below are
            // swapped for the separate copies that base.DeepClone made. Any other reference-typed
            // field still points at the same object as in the original.
            JavaLoginScreen jlsNew = (JavaLoginScreen)this.MemberwiseClone();
            jlsNew.InfoControls = wsCopy.InfoControls;
            jlsNew.AuthenInfo = wsCopy.AuthenInfo;
            jlsNew.ConditionPlugin = wsCopy.ConditionPlugin;
            return jlsNew;
        }

        public override string toXml()
        {
            string xmlContent = "";

            // <java_login_screen/>
            string openTag = "<java_screen><java_login_screen name=\"" + DataUtils.Normalize(ScreenName) + "\"><adt_id>" + DataUtils.Normalize(ScreenAdtId) + "</adt_id>" ;
            string signatureXml = "";
            // isAdvScrSig decides whether the signature carries meta_advanced="1". LoadFromXml
            // reads that attribute back into the same flag.
            if (!isAdvScrSig)
            {
                signatureXml = "<signature>" + DataUtils.Normalize(signature) + "</signature>";
            }
            else
            {
                signatureXml = "<signature meta_advanced=\"1\">" + DataUtils.Normalize(signature) + "</signature>";
            }

            string closeTag = "</java_login_screen></java_screen>";
           
            //delay injection
            string delayInjectionXml = "";
            // A delay of zero or below writes no element. Loading such XML then leaves the field
            // at the value it already had.
            if (m_nDelayInjection > 0)
            {
                 delayInjectionXml += "<delay_before_injection>" + m_nDelayInjection + "</delay_before_injection>";
            }
            string reinjectPolicyXml = "";
            // An empty policy writes no element. The policy text goes in as it is, without passing
            // through DataUtils.Normalize as the name and signature do.
            if (!ReinjectPolicy.Equals(""))
            {
                reinjectPolicyXml = "<policy_for_subsequent_login>" + ReinjectPolicy + "</policy_for_subsequent_login>";
            }

            // LoadFromXml looks up children by name, so the order written here does not matter to
            // it.
            xmlContent = openTag + this.GetInfoCtrlsXml()
                + this.GetCmdCtrlsXml()
                + signatureXml
                + this.GetAuthInfoXml()
                + this.GetSuccessXml()
                + this.GetConditionXml()
                + delayInjectionXml
                + reinjectPolicyXml
                + closeTag;

            return xmlContent;
        }

        public override void LoadFromXml(XmlNode xnScreen)
        {
            screenName = DataUtils.GetAttribValue(xnScreen, ".", "name", "");
            scr_adt_id = XmlLoadUtils.GetTextFromNode(xnScreen, "./adt_id");
            this.signature = XmlLoadUtils.GetTextFromNode(xnScreen, "./signature");
            XmlNode sigMetaNode = xnScreen.SelectSingleNode("./signature/@meta_advanced");
            if( sigMetaNode != null )
            {
                // The flag changes only when the attribute exists. Without the attribute it keeps
                // its earlier value.
                this.isAdvScrSig = sigMetaNode.Value.Equals("1") ? true : false;
            }
            // Int32.Parse throws on text that is not a whole number in range, for example "abc" or
            // "". The empty catch then leaves m_nDelayInjection as it was.
            try
            {
                //for delay_before_injection:
                m_nDelayInjection = System.Int32.Parse(XmlLoadUtils.GetTextFromNode(xnScreen, "./delay_before_injection"));
            }
            catch (Exception)
            {
               // invalid value for delay_before_injection;
               //1. may not even have this field set.
            }
         
            XmlNode xnCtrls = xnScreen.SelectSingleNode("./info_controls");
            // Without info_controls, loading stops here. Command controls, auth info, success
            // indicator, reinjection policy and condition all stay unread, even when they are
            // present.
            if( xnCtrls == null )
            {
                return ;
            }
            this.LoadInfoCtrlsFromXml(xnCtrls);

            xnCtrls = xnScreen.SelectSingleNode("./cmd_controls");
            if( xnCtrls != null )
            {
                this.Confirm_ctrl_sig = XmlLoadUtils.GetTextFromNode(xnCtrls, "./confirm_ctrl_sig");
                this.Cancel_ctrl_sig_opt = XmlLoadUtils.GetTextFromNode(xnCtrls, "./cancel_ctrl_sig");

            }
            xnCtrls = xnScreen.SelectSingleNode("./auth_info");
			if (xnCtrls != null)
			{
				AuthenInfo.LoadFromXml(xnCtrls);
			}
			xnCtrls = xnScreen.SelectSingleNode("./success_indicator");
			if (xnCtrls != null)
			{
                LoadSuccessIndicatorFromXml(xnCtrls);
            
            }
            // Read without a presence check, so the policy is replaced with whatever
            // GetTextFromNode returns for this path.
            ReinjectPolicy = XmlLoadUtils.GetTextFromNode(xnScreen, "./policy_for_subsequent_login");

			LoadConditionFromXmlScreen(xnScreen);
        }
    }
    public class JavaScreenCont : IXmlizeable
    {
        private ArrayList arl_javaLoginScreens = new ArrayList();
        public ArrayList LoginScreens
        {
            get { return this.arl_javaLoginScreens; }
        }

        public String toXml()  
        {

            // Screens are written back to back with no wrapper of their own, so the caller
            // supplies the enclosing element.
            string xmlContent = "";
            foreach (JavaLoginScreen jLoginScr in this.LoginScreens)
            {
                xmlContent += jLoginScr.toXml();
            }

            return xmlContent;

        }
        /// <summary>
        /// Each screen is copied too, so editing a screen in one does not show in the other.
        /// </summary>
        public JavaScreenCont DeepClone()
        {
            // The new container starts with an empty list, and each screen is added through its
            // own DeepClone.
            JavaScreenCont cloned = new JavaScreenCont();

            foreach (JavaLoginScreen jLoginScr in this.LoginScreens)
            {
                cloned.arl_javaLoginScreens.Add(jLoginScr.DeepClone());
            }

            return cloned;
        }


        public void LoadFromXml(XmlNode xnScreens)
        {
            if( xnScreens == null )
            {
                return ;
            }
            this.LoadLoginScreenInfo(xnScreens);

        }

        private void LoadLoginScreenInfo(XmlNode xnScreens)
        {
            if( xnScreens == null )
            {
                return ;
            }

            // Picks up only java_login_screen elements inside a direct java_screen child. This is
            // the same wrapper that JavaLoginScreen.toXml writes.
            XmlNodeList nodeList = xnScreens.SelectNodes("./child::java_screen/child::java_login_screen");
  
            foreach (XmlNode loginNode in nodeList)
            {
                JavaLoginScreen jlScr = new JavaLoginScreen();
                jlScr.LoadFromXml(loginNode);
                this.arl_javaLoginScreens.Add(jlScr);
            }

        }
    }
}
