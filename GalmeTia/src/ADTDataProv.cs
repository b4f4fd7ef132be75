/*
 * Loads an XML document once, from a path given by ASConfig, and serves it process-wide through
 * one lazily created shared instance. Callers can get a deep copy of the root element or the id
 * texts under either template section. UpdateSubjects pushes the root to every subject attached
 * through the inherited observer list. If loading fails, the document stays null and every method
 * returns 0 instead of 1.
 */
using System;
using System.Collections;
using System.Xml;

namespace GalmeTia
{
	public class ADTDataProv: ObserverImpl
	{
        #region Public methods
        public int UpdateSubjects()
        {
            // A null document means the constructor could not get the path or could not load the
            // file, so 0 lets callers tell that apart from success.
            if (this.m_xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XmlDocument is null");
                return 0;
            }

            XmlNode xn = this.m_xdAllData.DocumentElement;

            // Passes the live root rather than a copy, with null hints, and each attached subject
            // gets Update(xn, null); with no subjects nothing is sent but 1 is still returned.
            SendUpdatesToAllSubjects(xn, null);
            
            return 1;
        }

        public int GetADTDataXML(out XmlNode xnAllData)
        {
            xnAllData = null;
            if (this.m_xdAllData == null)
            {
                return 0;
            }

            // The clone is not attached to the tree, but its OwnerDocument is still m_xdAllData,
            // so callers that read OwnerDocument reach the shared loaded document.
            xnAllData = this.m_xdAllData.DocumentElement.CloneNode(true);  // Deep copy our version to send over

            return 1;
        }

        public int GetADITDataXML(out XmlNode xnAllData)
        {
            xnAllData = null;
            if (this.m_xdAllData == null)
            {
                return 0;
            }

            xnAllData = this.m_xdAllData.DocumentElement.CloneNode(true);  // Deep copy our version to send over

            return 1;
        }

        public int GetADTList(out ArrayList alADT)
        {
            if (this.m_xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Document is null");
                alADT = null;
                return 0;
            }

            // Each matching id element adds its InnerText as a string; if nothing matches, the
            // list is empty and 1 is still returned, so 1 does not mean any ids exist.
            XmlNodeList xnl = this.m_xdAllData.SelectNodes("/all_data/account_data_template/storage_template_id_value_pair/id");

            alADT = new ArrayList();

            foreach (XmlNode xn in xnl)
            {
                alADT.Add(xn.InnerText);
            }

            return 1;
        }

        public int GetADITList(out ArrayList alADIT)
        {
            if (this.m_xdAllData == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "XML Document is null");
                alADIT = null;
                return 0;
            }

            // Same as GetADTList but reads ids under account_data_item_template.
            XmlNodeList xnl = this.m_xdAllData.SelectNodes("/all_data/account_data_item_template/storage_template_id_value_pair/id");

            alADIT = new ArrayList();

            foreach (XmlNode xn in xnl)
            {
                alADIT.Add(xn.InnerText);
            }

            return 1;
        }
        #endregion

        #region Singleton stuff
        // Singleton
        private static ADTDataProv sm_apInst;
        public static ADTDataProv GetInstance()
        {
            // Built on the first call and returned on every later one, so the file is read only
            // once per process.
            if (sm_apInst == null)
            {
                sm_apInst = new ADTDataProv();
            }

            return sm_apInst;
        }
        #endregion

        #region Constructor
        public ADTDataProv()
        {
            this.m_xdAllData = null;

            // Get the path from the config
            string sADTPath;
            // Only a return of 1 counts as success; any other value leaves the document null and
            // the file unopened.
            int nRetVal = ASConfig.GetADTFilePath(out sADTPath);
            if (nRetVal != 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "GetADTFilePath failed for ASConfig");
                return;
            }

            try
            {
                this.m_xdAllData = new XmlDocument();
                this.m_xdAllData.Load(sADTPath);
            }
            catch (Exception exp)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while loading xml data from file = " + sADTPath + " exception = " + exp.ToString());
                // Reset to null so a failed or partial Load looks like no data to every public
                // method.
                this.m_xdAllData = null;
            }
        }
        #endregion

        #region members
        // Xml data
        private XmlDocument m_xdAllData;

        private int m_nCookieCounter;

        #endregion
    }
}
