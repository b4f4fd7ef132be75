/*
 * Gathers a terminal configuration: three window signatures, one advanced-signature flag, and
 * lists of login and change-password screens. toXml writes the signatures first, then every login
 * screen, then every change-password screen, inside trm_screens. LoadFromXml reads the signatures
 * and flag first and then appends screens from trm_screen wrappers. DeepClone copies the strings
 * and flag and deep-copies each screen.
 */
using System;
using System.Collections;
using System.Xml;

namespace GalmeTia.Wizard
{
	public class TrmScreens:IXmlizeable
    {
        private string top_lvl_wnd_sig="";
        public string TopLevelWndSig
        {
            get { return this.top_lvl_wnd_sig; }
            set { this.top_lvl_wnd_sig = value; }
        }

        private string kb_input_wnd_sig="";
        public string KbInputWndSig
        {
            get { return this.kb_input_wnd_sig; }
            set { this.kb_input_wnd_sig = value; }
        }
        /// <summary>
        /// Reads and writes the same field as KbInputWndSig, so the two always hold the same text.
        /// Setting either one changes both, and both elements are written with that value.
        /// </summary>
        public string TxtOutWndSig
        {
            get { return this.kb_input_wnd_sig; }
            set { this.kb_input_wnd_sig = value; }
        }
        
        private ArrayList arlTrmLoginScreens = new ArrayList();
        public ArrayList TrmLoginScreens
        {
            get { return this.arlTrmLoginScreens; }
        }

        private ArrayList arlTrmChangePwdScreens = new ArrayList();
        public ArrayList TrmChangePwdScreens
        {
         get{return this.arlTrmChangePwdScreens;}
        }

        private bool m_bIsAdvSig = false;
        public bool IsAdvSig
        {
            get { return m_bIsAdvSig; }
            set { m_bIsAdvSig = value; }
        }

		public TrmScreens()
		{
		}

        /// <summary>
        /// Screens are copied through their own DeepClone. Those copies still share injection-item
        /// objects with the originals.
        /// </summary>
        public TrmScreens DeepClone()
        {
            TrmScreens cloned = new TrmScreens();

            cloned.IsAdvSig = this.IsAdvSig;
            cloned.top_lvl_wnd_sig = this.top_lvl_wnd_sig;
            cloned.kb_input_wnd_sig = this.kb_input_wnd_sig;


            cloned.arlTrmLoginScreens = new ArrayList();
            foreach (TrmLoginScreen loginScr in this.arlTrmLoginScreens)
            {
                cloned.arlTrmLoginScreens.Add(loginScr.DeepClone());
            }

            cloned.arlTrmChangePwdScreens = new ArrayList();
            foreach (TrmChangePwdScreen chgPwdScr in this.arlTrmChangePwdScreens )
            {
                cloned.arlTrmChangePwdScreens.Add(chgPwdScr.DeepClone());
            }

            return cloned;

        }

        public String toXml()
        {

            string xmlContent = "";

            string openTag = "<trm_screens>" + this.WndSigsToXml();

            string scrContent = "";
            // All login screens are written before any change-password screen. Loading finds each
            // kind by element name, so the order is restored either way.
            foreach (TrmLoginScreen trmLoginScr in this.arlTrmLoginScreens)
            {
                scrContent += trmLoginScr.toXml();
            }
            foreach (TrmChangePwdScreen trmChgPwdScr in this.arlTrmChangePwdScreens)
            {
                scrContent += trmChgPwdScr.toXml();
            }
            string closeTag = "</trm_screens>";

            xmlContent = openTag + scrContent + closeTag;

            return xmlContent;

        }
        public string WndSigsToXml()
        {
            string wndSigXmlContent = "";

            // One flag controls all three elements: either all three get meta_advanced="1" or none
            // do.
            if (IsAdvSig)
            {
                // Signatures are written through Normalize, as screen names are.
                wndSigXmlContent = "<top_lvl_wnd_signature meta_advanced=\"1\">" + DataUtils.Normalize(this.TopLevelWndSig)
                       + "</top_lvl_wnd_signature><keyboard_input_wnd_signature meta_advanced=\"1\">"
                       + DataUtils.Normalize(this.KbInputWndSig) + "</keyboard_input_wnd_signature>"
                        + "<text_out_wnd_signature meta_advanced=\"1\">"
                        + DataUtils.Normalize(this.TxtOutWndSig) + "</text_out_wnd_signature>";
            }
            else
            {
                wndSigXmlContent = "<top_lvl_wnd_signature>" + DataUtils.Normalize(this.TopLevelWndSig)
                    + "</top_lvl_wnd_signature><keyboard_input_wnd_signature>"
                    + DataUtils.Normalize(this.KbInputWndSig) + "</keyboard_input_wnd_signature>"
                    + "<text_out_wnd_signature>"
                    + DataUtils.Normalize(this.TxtOutWndSig) + "</text_out_wnd_signature>";

            }
            return wndSigXmlContent;
        }

        public void LoadFromXml(XmlNode xnTrmScreens)
        {
            if (xnTrmScreens == null)
            {
                return;
            }
            // Signatures and the flag are read before the screens. Screens are appended to the
            // existing lists, so loading into a used object keeps its old screens.
            LoadCommonInfo(xnTrmScreens);
            LoadLoginScreenInfo(xnTrmScreens);
            LoadChangePwdScreenInfo(xnTrmScreens);
        }

        private void LoadCommonInfo(XmlNode xnTrmScreens)
        {
            if (xnTrmScreens == null)
            {
                return;
            }

            // The top-level attribute is read first and can set the flag either way. For example,
            // "0" turns true into false, while a missing attribute leaves the flag alone.
            XmlNode sigMetaNode = xnTrmScreens.SelectSingleNode("./child::top_lvl_wnd_signature/@meta_advanced");
            if (sigMetaNode != null)
            {
                IsAdvSig = sigMetaNode.Value.Equals("1") ? true : false;
            }

            sigMetaNode = xnTrmScreens.SelectSingleNode("./child::keyboard_input_wnd_signature/@meta_advanced");
            // Later attributes are consulted only while the flag is false. So top="1" with
            // keyboard="0" still gives true, and the flag is true if any attribute is "1".
            if (sigMetaNode != null && !IsAdvSig)
            {
                IsAdvSig = sigMetaNode.Value.Equals("1") ? true : false;
            }
            sigMetaNode = xnTrmScreens.SelectSingleNode("./child::text_out_wnd_signature/@meta_advanced");
            if (sigMetaNode != null && !IsAdvSig)
            {
                IsAdvSig = sigMetaNode.Value.Equals("1") ? true : false;
            }
            this.top_lvl_wnd_sig = XmlLoadUtils.GetTextFromNode(xnTrmScreens, "./child::top_lvl_wnd_signature");
            this.kb_input_wnd_sig = XmlLoadUtils.GetTextFromNode(xnTrmScreens, "./child::keyboard_input_wnd_signature");
            // This writes the same field as the line before it, so the text_out_wnd_signature
            // value replaces the keyboard signature that was just loaded.
            this.TxtOutWndSig = XmlLoadUtils.GetTextFromNode(xnTrmScreens, "./child::text_out_wnd_signature");

        }

        private void LoadLoginScreenInfo(XmlNode xnTrmScreens)
        {
            if (xnTrmScreens == null)
            {
                return;
            }

            // Only login screens wrapped in a trm_screen child are loaded, matching what
            // TrmLoginScreen.toXml writes.
            XmlNodeList nodeList = xnTrmScreens.SelectNodes("./trm_screen/trm_login_screen");

            foreach (XmlNode loginNode in nodeList)
            {
                TrmLoginScreen tlScr = new TrmLoginScreen();
                tlScr.LoadFromXml(loginNode);
                this.arlTrmLoginScreens.Add(tlScr);
            }

        }

        private void LoadChangePwdScreenInfo(XmlNode xnTrmScreens)
        {
            if (xnTrmScreens == null)
            {
                return;
            }

            // Only change-password screens wrapped in a trm_screen child are loaded, matching what
            // TrmChangePwdScreen.toXml writes.
            XmlNodeList nodeList = xnTrmScreens.SelectNodes("./trm_screen/trm_change_pwd_screen");

            foreach (XmlNode changePwdNode in nodeList)
            {
                TrmChangePwdScreen tpScr = new TrmChangePwdScreen();
                tpScr.LoadFromXml(changePwdNode);
                this.arlTrmChangePwdScreens.Add(tpScr);
            }
        }


    }
}
