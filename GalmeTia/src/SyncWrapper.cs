using System;
using System.Text;
using System.Collections;

using SyncComWrapper;

namespace GalmeTia
{
    // Summary:
    //      Wrapper for all things sync - both reading and writing.
    // Invariants:
    //      None
    public class SyncWrapper
    {
        /// <summary>
        /// The values are returned to callers as status codes: 1 means success, and zero or less
        /// means a failure.
        /// </summary>
        public enum SyncWrapperRet
        {
            swr_ok = 1, 
            swr_unknown_error = 0,
            swr_no_ims = -1,
            swr_no_admin_priv = -2
        }

        // Summary:
        //      The sync wrapper (C++ ASync class used to retrieve the data)
        private IAASync m_oSyncWrapper;

        // Summary:
        //      Singleton instance
        private static SyncWrapper ms_swInstance = null;

        // Summary:
        //      Constructor - check that the c++ ASync class is there
        public SyncWrapper()
        {
            //   ObjHnd(ASync) is wrapped by ASync() which is wrapped by CAAsyncWrapper
            m_oSyncWrapper = new CAASyncWrapper();
        }

        // Summary:
        //      Obtains the IMS server name where we get our scope, as a string
        // Parameters:
        //      out string - the IMS name
        // Returns: 
        //      Returns an error value if an error was encountered.
        public SyncWrapperRet GetServerName(out string sName)
        {
            m_oSyncWrapper.GetServerName(out sName);
            // Any empty name is reported as swr_no_ims; the return code of the wrapped call is not
            // checked.
            if (sName.Length == 0)
            {
                return SyncWrapperRet.swr_no_ims;
            }
            return SyncWrapperRet.swr_ok; 
        }

        // Summary:
        //      Retrieves the static singleton instance of the sync wrapper
        //      that is used to call the A-Sync object
        // Returns:
        //      a singleton instance of the sync wrapper
        public static SyncWrapper GetInstance()
        {
            // Lazily created singleton with no lock; the constructor creates the COM wrapper.
            if (ms_swInstance == null)
            {
                ms_swInstance = new SyncWrapper();
            }
            return ms_swInstance;
        }

        // Summary:
        //      Downloads the data from the memory cache
        // Parameters:
        //      out string - the retrieved data (XML all_data node)
        // Returns:
        //      an error value if an error was encountered.
        // Remarks: 
        //      This is just for testing
        public SyncWrapperRet DownloadDataFromCache(out string sData)
        {
            // The capacity only sizes the buffer in advance; it does not limit the length.
            StringBuilder sbRet = new StringBuilder(100000);
            sbRet.Append("<all_data>");
            Array aNames;
            SyncRetCodes nRet = m_oSyncWrapper.GetIMSScopeEntriesFromCache(out aNames);
            if (nRet != SyncRetCodes.sr_ok)
            {
                sData = "";
                return SyncWrapperRet.swr_unknown_error;
            }
            // The scope entries are put together with no separator inside one all_data root, so
            // each entry must be a complete XML fragment.
            foreach (string sScope in aNames)
            {
                sbRet.Append(sScope);
            }
            sbRet.Append("</all_data>");
            sData = sbRet.ToString();

            return SyncWrapperRet.swr_ok;
        }

        // Summary:
        //      Downloads the scope data from the ims server.
        // Parameters:
        //      out string - the retrieved data (XML all_data node)
        // Returns:
        //      An error value if an error was encountered
        public SyncWrapperRet DownloadDataFromIMS(out string sData)
        {
            StringBuilder sbRet = new StringBuilder(100000);
            sbRet.Append("<all_data>");
            Array aNames;
            // Same result as the cache read, but read from the server and limited to the group
            // bag.
            SyncRetCodes nRet = m_oSyncWrapper.GetIMSScopeEntriesFromIMSServerEx(IMSBagType.ibt_GroupBag, out aNames);
            if (nRet != SyncRetCodes.sr_ok)
            {
                sData = "";
                return SyncWrapperRet.swr_unknown_error;
            }
           
            foreach (string sScope in aNames)
            {
                sbRet.Append(sScope);
            }
            sbRet.Append("</all_data>");
            sData = sbRet.ToString();

            return SyncWrapperRet.swr_ok;
        }
        
        // Summary:
        //      Uploads data to IMS
        // Parameters:
        //      string - the data in XML to upload
        // Returns:
        //      An error value if an error was encountered.
        public SyncWrapperRet UploadDataToIMS(string sData)
        {
            SyncRetCodes sr = m_oSyncWrapper.SetEntry(sData, StorageTarget.st_IMSServerGroupBag);
            if (sr == SyncRetCodes.sr_ok)
                return SyncWrapperRet.swr_ok;
            else
                return SyncWrapperRet.swr_unknown_error;
        }

        // Summary:
        //      Internal - uploads the nodes to IMS
        // Parameters:
        //      ArrayList arlToDel - the nodes to upload
        internal SyncWrapperRet UploadXmlNodesToIMS(ArrayList arlToDel)
        {
            // OuterXml of each node; every element of arlToDel must be an XmlNode or the cast
            // throws.
            ArrayList sData = new ArrayList();
            foreach (System.Xml.XmlNode xn in arlToDel)
            {
                sData.Add(xn.OuterXml);
            }
            return UploadDataToIMS(sData);
        }
        
        // Summary:
        //      Uploads multiple strings of data to IMS
        // Parameters:
        //      ArrayList - the data to upload
        // Returns:
        //      An error value if an error was encountered.
        public SyncWrapperRet UploadDataToIMS(ArrayList arlData)
        {
            SyncRetCodes sr;
            string[] arrToUpload = new string[arlData.Count];
            // Throws if any element is not a string.
            arlData.CopyTo(arrToUpload);
            sr = m_oSyncWrapper.SetEntries(arrToUpload, StorageTarget.st_IMSServerGroupBag);
            if (sr == SyncRetCodes.sr_ok)
                return SyncWrapperRet.swr_ok;
            else
                return SyncWrapperRet.swr_unknown_error;
        }

        // Summary:
        //      Gets a list of custom codes from the cache
        // Parameters:
        //      ArrayList - a list of strings that represent the custom codes supported
        // Returns:
        //      An error value if an error was encountered.
        public SyncWrapperRet GetCustomCodeList(ArrayList arlData)
        {
            try
            {
                // The list is cleared first, so a failure part way through leaves it empty or only
                // partly filled.
                arlData.Clear();
                Array arrEvtCodes;
                // The return value is ignored; only an exception, such as a null array, gives
                // swr_unknown_error.
                m_oSyncWrapper.GetASAuditCustomEventsList(out arrEvtCodes);
                for (int i = 0; i < arrEvtCodes.Length; i++)
                {
                    arlData.Add(arrEvtCodes.GetValue(i));
                }
            }
            catch (Exception)
            {
                return SyncWrapperRet.swr_unknown_error;
            }
            return SyncWrapperRet.swr_ok;
        }
    }
}
