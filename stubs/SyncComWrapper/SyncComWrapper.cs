// Stand-in for the SSO agent's sync component (COM library SyncComWrapper: coclass
// CAASyncWrapper, interface IAASync), through which the studio reaches the IMS server and the
// agent's local cache (A/SyncWrapper.cs). The agent and its IMS server cannot be had; this
// stand-in keeps the server's group bag and the agent cache in XML files of one folder:
//
//   folder: the environment variable SYNC_STANDIN_DIR, or by default
//           <LocalApplicationData>/SyncComWrapper (~/.local/share/SyncComWrapper under Mono)
//   settings.xml     <sync_settings>
//                      <ims_server_name>ims.example.test</ims_server_name>   (absent/empty = no IMS)
//                      <audit_custom_events><event_code>CODE</event_code>...</audit_custom_events>
//                    </sync_settings>
//   ims_server.xml   <all_data> holding the entries stored on the IMS server (written by SetEntry/SetEntries)
//   agent_cache.xml  <all_data> holding the entries of the agent cache (read only here)
//
// An entry is one top-level element of all_data (sso_site, application, authenticator ...). Every
// entry the studio makes carries the same entity_id (the id of the current IMS scope), so within
// the bag an entry is known by its element name, its entity_id and its
// storage_template_id_value_pair/id; an entry with is_deleted="1" deletes the one so known.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SyncComWrapper
{
    /// <summary>
    /// Return codes of the sync calls.
    /// </summary>
    public enum SyncRetCodes
    {
        sr_ok = 0,
        sr_failed = 1,
        sr_no_ims = 2
    }

    /// <summary>
    /// The IMS bag to read from.
    /// </summary>
    public enum IMSBagType
    {
        ibt_GroupBag
    }

    /// <summary>
    /// The storage to write to.
    /// </summary>
    public enum StorageTarget
    {
        st_IMSServerGroupBag
    }

    /// <summary>
    /// The agent's sync interface as the studio calls it.
    /// </summary>
    public interface IAASync
    {
        SyncRetCodes GetServerName(out string sName);
        SyncRetCodes GetIMSScopeEntriesFromCache(out Array aEntries);
        SyncRetCodes GetIMSScopeEntriesFromIMSServerEx(IMSBagType eBag, out Array aEntries);
        SyncRetCodes SetEntry(string sEntry, StorageTarget eTarget);
        SyncRetCodes SetEntries(string[] asEntries, StorageTarget eTarget);
        SyncRetCodes GetASAuditCustomEventsList(out Array aEventCodes);
    }

    /// <summary>
    /// File-backed IMS server group bag and agent cache. The folder is looked up on every call.
    /// </summary>
    public class CAASyncWrapper : IAASync
    {
        private const string csStoreFolderVariable = "SYNC_STANDIN_DIR";

        public SyncRetCodes GetServerName(out string sName)
        {
            sName = GetSetting("ims_server_name");
            return sName.Length == 0 ? SyncRetCodes.sr_no_ims : SyncRetCodes.sr_ok;
        }

        public SyncRetCodes GetIMSScopeEntriesFromCache(out Array aEntries)
        {
            return ReadEntries("agent_cache.xml", out aEntries);
        }

        public SyncRetCodes GetIMSScopeEntriesFromIMSServerEx(IMSBagType eBag, out Array aEntries)
        {
            aEntries = new string[0];
            if (GetSetting("ims_server_name").Length == 0)
                return SyncRetCodes.sr_no_ims;
            return ReadEntries("ims_server.xml", out aEntries);
        }

        public SyncRetCodes SetEntry(string sEntry, StorageTarget eTarget)
        {
            return SetEntries(new string[] { sEntry }, eTarget);
        }

        /// <summary>
        /// Stores all entries or none: one that is not XML fails the whole call.
        /// </summary>
        public SyncRetCodes SetEntries(string[] asEntries, StorageTarget eTarget)
        {
            if (GetSetting("ims_server_name").Length == 0)
                return SyncRetCodes.sr_no_ims;
            try
            {
                XmlDocument xdBag = LoadFile("ims_server.xml", "all_data");
                foreach (string sEntry in asEntries)
                {
                    XmlDocumentFragment xdfEntry = xdBag.CreateDocumentFragment();
                    xdfEntry.InnerXml = sEntry;
                    XmlElement xeEntry = (XmlElement)xdfEntry.SelectSingleNode("*");
                    XmlNode xnOld = FindEntry(xdBag, xeEntry);
                    if (xeEntry.GetAttribute("is_deleted") == "1")
                    {
                        if (xnOld != null)
                            xdBag.DocumentElement.RemoveChild(xnOld);
                    }
                    else if (xnOld != null)
                        xdBag.DocumentElement.ReplaceChild(xeEntry, xnOld);
                    else
                        xdBag.DocumentElement.AppendChild(xeEntry);
                }
                Directory.CreateDirectory(GetStoreFolder());
                xdBag.Save(Path.Combine(GetStoreFolder(), "ims_server.xml"));
            }
            catch (Exception)
            {
                return SyncRetCodes.sr_failed;
            }
            return SyncRetCodes.sr_ok;
        }

        public SyncRetCodes GetASAuditCustomEventsList(out Array aEventCodes)
        {
            aEventCodes = new string[0];
            try
            {
                XmlDocument xdSettings = LoadFile("settings.xml", "sync_settings");
                List<string> lstCodes = new List<string>();
                foreach (XmlNode xn in xdSettings.SelectNodes("/sync_settings/audit_custom_events/event_code"))
                    lstCodes.Add(xn.InnerText);
                aEventCodes = lstCodes.ToArray();
            }
            catch (Exception)
            {
                return SyncRetCodes.sr_failed;
            }
            return SyncRetCodes.sr_ok;
        }

        /// <summary>
        /// The folder named by SYNC_STANDIN_DIR, else the default one under the local application
        /// data folder.
        /// </summary>
        private static string GetStoreFolder()
        {
            string sFolder = Environment.GetEnvironmentVariable(csStoreFolderVariable);
            if (String.IsNullOrEmpty(sFolder))
                sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyncComWrapper");
            return sFolder;
        }

        private static string GetSetting(string sName)
        {
            try
            {
                XmlNode xn = LoadFile("settings.xml", "sync_settings").SelectSingleNode("/sync_settings/" + sName);
                return xn == null ? "" : xn.InnerText.Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Loads a file of the store; a missing file reads as an empty root element.
        /// </summary>
        private static XmlDocument LoadFile(string sFile, string sRoot)
        {
            XmlDocument xd = new XmlDocument();
            string sPath = Path.Combine(GetStoreFolder(), sFile);
            if (File.Exists(sPath))
                xd.Load(sPath);
            else
                xd.LoadXml("<" + sRoot + "/>");
            return xd;
        }

        private static SyncRetCodes ReadEntries(string sFile, out Array aEntries)
        {
            aEntries = new string[0];
            try
            {
                List<string> lstEntries = new List<string>();
                foreach (XmlNode xn in LoadFile(sFile, "all_data").DocumentElement.SelectNodes("*"))
                    lstEntries.Add(xn.OuterXml);
                aEntries = lstEntries.ToArray();
            }
            catch (Exception)
            {
                return SyncRetCodes.sr_failed;
            }
            return SyncRetCodes.sr_ok;
        }

        /// <summary>
        /// The stored entry with the same element name, entity_id and storage id, or null.
        /// </summary>
        private static XmlNode FindEntry(XmlDocument xdBag, XmlElement xeEntry)
        {
            string sId = GetStorageId(xeEntry);
            foreach (XmlNode xn in xdBag.DocumentElement.SelectNodes(xeEntry.Name))
            {
                if (((XmlElement)xn).GetAttribute("entity_id") == xeEntry.GetAttribute("entity_id")
                    && GetStorageId(xn) == sId)
                    return xn;
            }
            return null;
        }

        private static string GetStorageId(XmlNode xn)
        {
            XmlNode xnId = xn.SelectSingleNode("storage_template_id_value_pair/id");
            return xnId == null ? "" : xnId.InnerText;
        }
    }
}
