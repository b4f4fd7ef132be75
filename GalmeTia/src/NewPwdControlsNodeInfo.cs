/*
 * Represents the new_pwd_controls element as a tree node. On initialization it creates and
 * initializes a NewPwdControlNodeInfo for each new_pwd_ctrl_sig child element. Its context menu
 * offers an action that appends a fresh new_pwd_ctrl_sig element to the attached XML, initializes
 * a node for it and notifies the observer. Pasting is accepted only for content whose signature is
 * new_pwd_ctrl_sig.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

namespace GalmeTia
{
	/// <summary>
	/// Tree node info for the new password controls.
	/// </summary>
	public class NewPwdControlsNodeInfo : NormalNodeInfo
	{
        public NewPwdControlsNodeInfo()
            : base()
		{
		}

        public override int GetNodeText( out string sDisplayText)
        {
            sDisplayText = "new_pwd_controls";
            return (int)ret_code.ret_ok;
        }

        protected override int InitDescendents()
        {
            // Without an attached element there is nothing to scan, so the method logs and reports
            // failure instead of building children.
            if( AttachedXmlNode == null)
            {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Current xml node is null");
                return (int)ret_code.ret_fail;
            }

	        // Only direct children named new_pwd_ctrl_sig are matched; with none, the loop does
	        // nothing and the method still returns ret_ok. Each new node gets this node as its
	        // parent and the shared subject and observer through Init, then the observer again
	        // through SetObserver.
	        XmlNodeList nlChildren = AttachedXmlNode.SelectNodes( "./new_pwd_ctrl_sig");
	        NewPwdControlNodeInfo onInfo;
	        foreach( XmlNode xn in nlChildren)
            {
                onInfo = new NewPwdControlNodeInfo();
                onInfo.Init( this, xn, this.m_oSubject, this.m_oObserver);
                onInfo.SetObserver( m_oObserver);
            }

            return (int)ret_code.ret_ok;
        }

        /// <summary>
        /// This method gets the prepended menu items.
        /// </summary>
        public override void GetPrependMenuItems( out ArrayList alItems)
        {
            // The add item comes first and the separator after it, so the separator divides these
            // prepended items from whatever menu items follow.
            MenuItem miCon = new MenuItem();
            miCon.Text = "Add New Password Control";
            miCon.Click += new EventHandler( this.ConAddNewPwdHandler);

            MenuItem miSeparatorOne = new MenuItem();
            miSeparatorOne.Index=0;
            // A WinForms MenuItem whose text is a single hyphen is drawn as a separator line.
            miSeparatorOne.Text="-";

            alItems = new ArrayList();
            alItems.Add( miCon);
            alItems.Add( miSeparatorOne);
        }

        void GetDefaultNewPwdControlXml( out string sXml)
        {
            // The new element carries only an adit_id attribute with the literal value shown and
            // has no children.
            sXml = "<new_pwd_ctrl_sig adit_id=\"{select-an-id}\"></new_pwd_ctrl_sig>";
        }

        /// <summary>
        /// The following method determines if a paste is allowable
        ///     or not
        /// </summary>
        public override bool IsPasteAllowed( string sSig, ref XmlNode xnAppendUnder)
        {
            // Only the exact, case-sensitive signature new_pwd_ctrl_sig is accepted; xnAppendUnder
            // is left as it was passed in.
            if( sSig == "new_pwd_ctrl_sig")
            {
                return true;
            }
            return false;
        }

        void ConAddNewPwdHandler(object sender, EventArgs e)
        {
            NewPwdControlNodeInfo onInfo = new NewPwdControlNodeInfo();

            /* create the xml and append to the current hierarchy doc */
            XmlDocumentFragment fragment = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            XmlNode xnNewCtl;
            string sXml;
            // The fragment is made by the document that owns the attached node, because
            // XmlNode.AppendChild rejects nodes created by a different document.
            GetDefaultNewPwdControlXml( out sXml);
            fragment.InnerXml = sXml;
            // AppendChild of a fragment returns the first node it moved, the new element, and that
            // return value is what is handed to Init.
            xnNewCtl = this.AttachedXmlNode.AppendChild( fragment);
            // Init runs after the element is appended, so a failure here returns early with the
            // element still in the document and without notifying the observer.
            int nRet = onInfo.Init( this, xnNewCtl, m_oSubject, m_oObserver);
            if(nRet != (int)ret_code.ret_ok)
            {
                LogUtils.Log.Write( LogUtils.Log.ll_low, 
                    "Info control init failed with nRet = " + nRet);
                return;
            }

            // The observer is told about the parent element, not the new child, and only after the
            // child node has initialized successfully.
            nRet = m_oObserver.Notify( this.AttachedXmlNode,
                false, this.m_nCookie, null);
            if( nRet != (int)ret_code.ret_ok)
            {
                LogUtils.Log.Write( LogUtils.Log.ll_low, 
                    "Notify to parent failed with nRet = " + nRet);
                return;
            }
        }
    }
}
