using System.Collections.Generic;
using System.Xml;
using static GalmeTia.DataUtils;

namespace GalmeTia
{
    /// <summary>
    /// Single shared holder of all data. It starts as an empty all_data document, so
    /// DocumentElement is never null before the first update.
    /// </summary>
    public class AsAllDataSubject: ObserverImpl
    {
        #region Singleton stuff
        // Singleton
        private static AsAllDataSubject m_sInst;

        private AsAllDataSubject()
        {
            this.m_xdAllData = new XmlDocument();
            this.m_xdAllData.LoadXml("<all_data/>");
        }

        public static AsAllDataSubject GetInstance()
        {
            if (m_sInst == null)
            {
                m_sInst = new AsAllDataSubject();
            }

            return m_sInst;
        }
        #endregion

        #region ObserverImpl override methods
        protected override void UpdateOwnData(XmlNode xnIn, bool bNodeRequiresMerge, ref List<ModifiedDataHints> lstModifiedDataHint)
        {
            //
            // If someone has sent us a node outside (ie, xnIn is not null), then use it 
            // to update the doc and set it as the new doc -> For updating the m_xdAllData
            // If it is null, then we don't need to update doc and hence a reference to it is enough
            // For updating the XmlNodeForUpdates
            //
            if (xnIn != null)
            {
                // The incoming node's owner document replaces the held document. It is not merged,
                // so earlier content is dropped.
                this.m_xdAllData = xnIn.OwnerDocument;
                this.XmlNodeForUpdates = xnIn;
            }
            else
            {
                // SelectSingleNode(".") returns the document element itself, so subjects are sent
                // the live root of the current document.
                this.XmlNodeForUpdates = this.m_xdAllData.DocumentElement.SelectSingleNode(".");
            }
        }
        #endregion


        #region Members
        /// <summary>
        /// Can change to a different document object after any notify with a non-null node, so
        /// callers should not cache it.
        /// </summary>
        public XmlDocument CurrentXmlDoc
        {
            get
            {
                return this.m_xdAllData;
            }
        }

        private XmlDocument m_xdAllData = new XmlDocument();
        #endregion
    }
}
