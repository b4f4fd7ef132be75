/*
 * Gives tree nodes that have no XML element of their own one built on demand. A subclass supplies
 * XPathForRetrieval, and AttachedXmlNode runs it against the node given to SetXMLBaseNode. Every
 * match is copied into a new document under an element named by GetNodeDisplayText. Subclasses
 * also supply default markup through GetDefaultNodeXML, which GetDefaultNormalNode parses into a
 * node. Methods return 1 on success and another value on failure.
 */
using System;
using System.Xml;

namespace GalmeTia
{
	public abstract class PseudoNodeInfo : NodeInfo
	{
        protected XmlNode m_xnBase;

		/// <summary>
		/// Returns 1 with xnDef set to the root element of the default markup, or 0 with xnDef left
		/// unchanged when parsing fails, including when the base GetDefaultNodeXML leaves the
		/// markup empty.
		/// </summary>
		protected int GetDefaultNormalNode(ref XmlNode xnDef, ref String sId )
		{
			XmlDocument xdDoc;
			string      sDefNd = "";

			xdDoc = new XmlDocument();
			xdDoc.XmlResolver = null;

			GetDefaultNodeXML( ref sDefNd, ref sId );


			try
			{
				xdDoc.LoadXml( sDefNd );
				// Selecting "." on the root element yields that element itself.
				xnDef = xdDoc.DocumentElement.SelectSingleNode(".");
			}
			catch( Exception e )
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Couldn't load default xml, exception = "+e.ToString() );
				return 0;
			}

			return 1;
		}

		/// <summary>
		/// Evaluated relative to the node stored by SetXMLBaseNode.
		/// </summary>
		public abstract string  XPathForRetrieval {get;}

		/// <summary>
		/// The xn argument is not kept; the XML for this node comes from SetXMLBaseNode instead.
		/// </summary>
		public override int Init( NodeInfo niParent, XmlNode xn, ISubject tbIn, IObserver oObserver )
		{
			m_niParent = niParent;

			m_oSubject = tbIn;
			m_oObserver = oObserver;
			return( 1 );
		}

        public PseudoNodeInfo()
        {
            m_xnBase = null;
        }

        /// <summary>
        /// A null argument is logged and leaves any earlier base node in place.
        /// </summary>
        public void SetXMLBaseNode( ref XmlNode xnBase )
        {
            if( xnBase == null )
            {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Base node passed is null");
                return;
            }

            m_xnBase = xnBase;
        }

        /// <summary>
        /// Returns null until SetXMLBaseNode has stored a node.
        /// </summary>
        public override System.Xml.XmlNode AttachedXmlNode
        {
            get
            {
                XmlNode xnRet = null;
                if( m_xnBase == null )
                {
                    LogUtils.Log.Write( LogUtils.Log.ll_low, "Current xml node is null");
                    return xnRet;
                }

                XmlNodeList xnNodes = m_xnBase.SelectNodes( XPathForRetrieval );

                
                // No matches give an empty list, not null; the result is then a wrapper element
                // with no children.
                if( xnNodes == null )
                {
                    LogUtils.Log.Write( LogUtils.Log.ll_low, "select nodes returned null");
                    return xnRet;
                }

                XmlDocument xd = new XmlDocument();

                String cName;
                int nRet = GetNodeDisplayText( out cName );
                if( nRet != 1 )
                {
                    LogUtils.Log.Write( LogUtils.Log.ll_low, "GetNodeDisplayText failed with nRet="+nRet );
                    return xnRet;
                }

                // cName must be a valid XML element name, or CreateNode throws.
                XmlNode xnTempNode = xd.CreateNode( XmlNodeType.Element, cName, "" );

                xd.AppendChild( xnTempNode );

                foreach( XmlNode xn in xnNodes )
                {
                    XmlNode xnAppNd;

                    // A deep copy, so changes to the returned tree do not reach the document
                    // behind m_xnBase.
                    xnAppNd = xd.ImportNode( xn, true );
                    xnTempNode.AppendChild( xnAppNd );
                }

                xnRet = xd.DocumentElement;


                return xnRet;
            }
        }

        /// <summary>
        /// Subclasses override this; the base version only logs and returns an empty id.
        /// </summary>
        protected virtual string GetDefaultNodeId( )
        {
            LogUtils.Log.Write( LogUtils.Log.ll_low, "This function should not have been called, as its supposed to be overriden");

            return( "" );
        }

        protected virtual void GetDefaultNodeXML( ref string sXml, ref string sId )
        {
            LogUtils.Log.Write( LogUtils.Log.ll_low, "This function should not have been called, as its supposed to be overriden");
        }
	}
}
