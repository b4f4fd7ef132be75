/*
 * Tree-node behaviour for an XML node that holds a simple_sso_support child. Its context menu
 * offers conversion to state-engine support. Each add handler appends one screens element (window,
 * web, mainframe, terminal or OD window) under simple_sso_support, initialises the matching child
 * node info, then notifies the observer. IsAddingScreensAllowed and IsPasteAllowed both refuse
 * once a screens element already exists. IsAddingScreensAllowed, IsPasteAllowed, InitDescendents
 * and the convert handler log and stop when no node is attached.
 */
using System;
using System.Collections;
using System.Xml;

namespace GalmeTia
{
    /// <summary>
    /// Summary description for SimpleSSOSupportNodeInfo.
    /// </summary>
    public class SimpleSSOSupportNodeInfo : NormalNodeInfo
    {
        #region Public Interface

        public SimpleSSOSupportNodeInfo()
        {
        }
        #endregion Public Interface

        #region Overrides

        /// <summary>
        /// Returns two items for the front of the context menu: the conversion command wired to
        /// ConMenuConvertHandler, and a separator. In Windows Forms a menu text of "-" is drawn as
        /// a separator line. Both items are given Index 0.
        /// </summary>
        public override void GetPrependMenuItems( out ArrayList alItems )
        {

            System.Windows.Forms.MenuItem conversionMenuItem = new System.Windows.Forms.MenuItem();
            conversionMenuItem.Index = 0;
            conversionMenuItem.Text = "Convert to State-Engine Support";
            conversionMenuItem.Click += new EventHandler(ConMenuConvertHandler);

            System.Windows.Forms.MenuItem dashMenuItem = new System.Windows.Forms.MenuItem();

            dashMenuItem.Index = 0;
            dashMenuItem.Text = "-";



            alItems = new ArrayList();

            alItems.Add( conversionMenuItem );
            alItems.Add( dashMenuItem );


        }

        #endregion Overrides

        #region Functionality

        /// <summary>
        /// True only when none of the five screens elements exists under simple_sso_support. It is
        /// false when no node is attached. A missing simple_sso_support child makes every lookup
        /// null, so the result is then true.
        /// </summary>
        public bool IsAddingScreensAllowed()
        {
            if( AttachedXmlNode is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "AttachedXmlNode is null" );
                return false;
            }
            XmlNode xnWndScreens = AttachedXmlNode.SelectSingleNode( "./simple_sso_support/wnd_screens" );
            XmlNode xnWebScreens = AttachedXmlNode.SelectSingleNode( "./simple_sso_support/web_screens" );
            XmlNode xnMFScreens = AttachedXmlNode.SelectSingleNode( "./simple_sso_support/mf_screens" );
            XmlNode xnTrmScreens = AttachedXmlNode.SelectSingleNode( "./simple_sso_support/trm_screens" );
            XmlNode xnODScreens = AttachedXmlNode.SelectSingleNode( "./simple_sso_support/od_wnd_screens" );

            if( xnWndScreens is null && xnWebScreens is null && xnMFScreens is null && xnTrmScreens is null && xnODScreens is null )
                return true;
            else
                return false;
        }


        /// <summary>
        /// Asks DataUtils to convert the attached node. Only a return of 1 passes the produced node
        /// to the inherited Notify, with true and cookie -1. Any other code is logged and nothing
        /// is notified.
        /// </summary>
        private void ConMenuConvertHandler( Object sender, EventArgs e )
        {

            if( AttachedXmlNode is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "current xml is null" );
                return;
            }

            XmlNode accLogiXmlNode;
            var nRet = DataUtils.ConvertSimpleToStateEngineSupport( AttachedXmlNode, out accLogiXmlNode );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Conversion to state engine support failed with nRet = " + nRet );
                return;
            }

            Notify( accLogiXmlNode, true, -1, null );
        }

        /// <summary>
        /// Adds an empty wnd_screens element and wraps it in a WndScreensNodeInfo. The element is
        /// appended first so that Init receives the node returned by AppendChild. The observer is
        /// notified only after Init returns 1. If simple_sso_support is missing, the fragment is
        /// dropped and the document is unchanged.
        /// </summary>
        private void ConMenuAddWndScreensHandler( Object sender, EventArgs e )
        {
            WndScreensNodeInfo oScreenSupportNI = new WndScreensNodeInfo();

            XmlDocumentFragment df = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            df.InnerXml = "<wnd_screens/>";
            XmlNode xnOk = AttachedXmlNode.SelectSingleNode( "./simple_sso_support" );
            if( xnOk is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Failed to find the simple_sso_support node" );
                return;
            }
            XmlNode newXN = xnOk.AppendChild( df );

            var nRet = oScreenSupportNI.Init( this, newXN, m_oSubject, m_oObserver );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Init failed with nRet = " + nRet );
                return;
            }

            // The observer receives the attached node rather than the new child, together with
            // this node's cookie.
            nRet = m_oObserver.Notify( AttachedXmlNode, false, m_nCookie, null );
            if( nRet != 1 )
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet );
        }

        /// <summary>
        /// The paste target is the first element child of the attached node, whatever its name, and
        /// sSig plays no part. A result of 0 means there is no element child.
        /// </summary>
        protected override int GetParentNodeForPaste( string sSig, out XmlNode xnParent )
        {
            xnParent = AttachedXmlNode.SelectSingleNode( "child::*" );
            if( xnParent is null )
                return 0;

            return 1;
        }


        /// <summary>
        /// Refuses a paste when simple_sso_support already has a wnd, web, mf or trm screens
        /// element. Otherwise it accepts only the five screens signatures. The XPath lists four of
        /// the five kinds, and od_wnd_screens is not among them. xnAppendUnder is not assigned.
        /// </summary>
        public override bool IsPasteAllowed( string sSig, ref XmlNode xnAppendUnder )
        {
            XmlNode xnMe;
            string sXPath;

            if( AttachedXmlNode is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "current xml node is null" );
                return false;
            }

            xnMe = AttachedXmlNode;
            sXPath = "./simple_sso_support[./wnd_screens or ./web_screens or ./mf_screens or ./trm_screens]";
            if( xnMe.SelectSingleNode( sXPath ) != null )
                return false;

            if( sSig == "wnd_screens" || sSig == "web_screens" || sSig == "mf_screens" || sSig == "trm_screens" || sSig == "od_wnd_screens" )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same sequence as the window handler, using an empty web_screens element and a
        /// WebScreensNodeInfo.
        /// </summary>
        private void ConMenuAddWebScreensHandler( Object sender, EventArgs e )
        {
            WebScreensNodeInfo oScreenSupportNI = new WebScreensNodeInfo();

            XmlDocumentFragment df = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            df.InnerXml = "<web_screens/>";
            XmlNode xnOk = AttachedXmlNode.SelectSingleNode( "./simple_sso_support" );
            if( xnOk is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Failed to find the simple_sso_support node" );
                return;
            }
            XmlNode newXN = xnOk.AppendChild( df );

            var nRet = oScreenSupportNI.Init( this, newXN, m_oSubject, m_oObserver );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Init failed with nRet = " + nRet );
                return;
            }

            nRet = m_oObserver.Notify( AttachedXmlNode, false, m_nCookie, null );
            if( nRet != 1 )
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet );
        }

        /// <summary>
        /// Mainframe screens start with empty top_lvl_wnd_signature and
        /// keyboard_input_wnd_signature children, unlike the window and web variants.
        /// </summary>
        private void ConMenuAddMfScreensHandler( Object sender, EventArgs e )
        {
            MFScreensNodeInfo oScreenSupportNI = new MFScreensNodeInfo();

            XmlDocumentFragment df = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            df.InnerXml = @"<mf_screens><top_lvl_wnd_signature/><keyboard_input_wnd_signature/></mf_screens>";
            XmlNode xnOk = AttachedXmlNode.SelectSingleNode( "./simple_sso_support" );
            if( xnOk is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Failed to find the simple_sso_support node" );
                return;
            }
            XmlNode newXN = xnOk.AppendChild( df );

            var nRet = oScreenSupportNI.Init( this, newXN, m_oSubject, m_oObserver );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Init failed with nRet = " + nRet );
                return;
            }

            nRet = m_oObserver.Notify( AttachedXmlNode, false, m_nCookie, null );
            if( nRet != 1 )
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet );
        }


        /// <summary>
        /// Terminal screens get the same two empty signature children as the mainframe variant.
        /// </summary>
        private void ConMenuAddTrmScreensHandler( Object sender, EventArgs e )
        {
            TrmScreensNodeInfo oScreenSupportNI = new TrmScreensNodeInfo();

            XmlDocumentFragment df = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            df.InnerXml = @"<trm_screens><top_lvl_wnd_signature/><keyboard_input_wnd_signature/></trm_screens>";
            XmlNode xnOk = AttachedXmlNode.SelectSingleNode( "./simple_sso_support" );
            if( xnOk is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Failed to find the simple_sso_support node" );
                return;
            }
            XmlNode newXN = xnOk.AppendChild( df );

            var nRet = oScreenSupportNI.Init( this, newXN, m_oSubject, m_oObserver );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Init failed with nRet = " + nRet );
                return;
            }

            nRet = m_oObserver.Notify( AttachedXmlNode, false, m_nCookie, null );
            if( nRet != 1 )
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet );
        }

        /// <summary>
        /// Same steps for an od_wnd_screens element and an ODScreensNodeInfo.
        /// </summary>
        private void ConMenuAddOdScreensHandler( Object sender, EventArgs e )
        {
            ODScreensNodeInfo oScreenSupportNI = new ODScreensNodeInfo();

            XmlDocumentFragment df = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            df.InnerXml = "<od_wnd_screens></od_wnd_screens>";
            XmlNode xnOk = AttachedXmlNode.SelectSingleNode( "./simple_sso_support" );
            if( xnOk is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Failed to find the simple_sso_support node" );
                return;
            }
            XmlNode newXN = xnOk.AppendChild( df );

            var nRet = oScreenSupportNI.Init( this, newXN, m_oSubject, m_oObserver );
            if( nRet != 1 ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Init failed with nRet = " + nRet );
                return;
            }

            // This handler passes a null node to the observer, while the other add handlers pass
            // AttachedXmlNode.
            nRet = m_oObserver.Notify( null, false, m_nCookie, null );
            if( nRet != 1 )
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet );
        }



        /// <summary>
        /// Creates no child node infos; it returns 0 when no node is attached and 1 otherwise.
        /// </summary>
        protected override int InitDescendents()
        {
            if( AttachedXmlNode is null ) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Current xml node is null" );
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Get the display text for the node.
        /// </summary>
        /// <param name="sDisplayText">Receives the text.</param>
        /// <returns>FR_SUCCESS = 1 on success, FR_FAIL = 0 on failure.</returns>
        public override int GetNodeText( out String sDisplayText )
        {
            sDisplayText = "simple_sso_support";

            return 1;
        }

        #endregion Functionality

    }
}
