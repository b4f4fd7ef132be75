/*
 * Supplies the rest of the program with configuration from three places: registry values under a
 * base key read from regKey.ini beside the executable (or a built-in fallback), user settings in
 * GalmeTia.Properties.Settings, and data files under the startup folder's DataFiles directory or
 * the temporary-files folder. The static constructor fixes the base key once, and GetECSSRegKey
 * and GetASRegKey hand it to every registry read. Several flags and the language are read once and
 * cached in static fields, so later registry or settings changes are not seen unless a setter
 * updates the cache. The int-returning path lookups give 1 and a full path when the file exists,
 * otherwise 0 and an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using LogUtils;
using System.Management;
using System.Security.AccessControl;
using System.Collections.Specialized;


namespace GalmeTia
{
    /// <summary>
    /// Provides basic environment information to the rest of the Access Studio code base.
    /// </summary>
    /// 
    public sealed class ASConfig
    {
        /// <summary>
        /// Cap on the most-recently-used list kept by AddRecentlyOpenedFile.
        /// </summary>
        const int m_cnMaxRecentlyOpenedFiles = 4;
        /// <summary>
        /// Backing field for TestingInstanceRunning; only that property reads or writes it here.
        /// </summary>
        static bool m_sbTestingInstanceRunning = false;
        /// <summary>
        /// Base registry path, relative to HKLM, for all registry reads; set once by the static
        /// constructor and returned by GetECSSRegKey.
        /// </summary>
        private static string m_strECSSRegKey;

        /// <summary>
        /// Runs before first use of any ASConfig member, so every registry lookup sees the final
        /// base key.
        /// </summary>
        static ASConfig()
        {
            try
            {
                string sExeDir = Path.GetDirectoryName(Application.ExecutablePath);
                // Only the first line of regKey.ini is used as the key path. If the file exists
                // but is empty, ReadLine yields null and the early return stores null instead of
                // falling back.
                using (StreamReader srRegKey = new StreamReader(sExeDir + "\\regKey.ini"))
                {
                    m_strECSSRegKey = srRegKey.ReadLine();
                    // Returning here skips the fallback assignment below, which is reached only
                    // when opening or reading the file throws.
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Failed to read from regKey.ini, exception: " + ex.Message);
            }
            // Fallback base key used whenever regKey.ini could not be read.
            m_strECSSRegKey = "SOFTWARE\\IBM\\ISAM ESSO\\ECSS";
        }

        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private ASConfig()
        {
        }

        /// <summary>
        /// This variable to be used to decide whether to use the time-stamps of source for calculating the delta events
        /// </summary>
        private static bool m_useSourceEventTimestamps = true;

        public static bool UseSourceEventTimestamps
        {
            get { return ASConfig.m_useSourceEventTimestamps; }
            set { ASConfig.m_useSourceEventTimestamps = value; }
        }
        
        /// <summary>
        /// This boolean status to be used to decide whether to start real time logging or not.
        /// It has to be set depending to the runtime environment. (Runtime -> TRUE, Converted Mode -> FALSE)
        /// </summary>
        private static bool m_xmlRealTimeLoggingEnabled = true;
        public static bool RealTimeLoggingEnabled
        {
            get { return ASConfig.m_xmlRealTimeLoggingEnabled; }
            set { ASConfig.m_xmlRealTimeLoggingEnabled = value; }
        }

        /// <summary> Define config for what the script library reference file is called</summary>
        public static string GetScriptLibRefFile() {
            // Each call builds a new Settings object; the ScriptLibRefFile setting is only a file
            // name, joined to the DataFiles folder under the startup path. Unlike the
            // int-returning path lookups, no existence check is made.
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            string smScriptLib = Application.StartupPath + "\\DataFiles\\" + settings.ScriptLibRefFile;
            return smScriptLib;
        }

        /// <returns>true if Advanced Source Code Editor is enabled, false otherwise</returns>
        public static bool IsAdvancedSourceCodeEditorEnabled()
        {
            // A missing AccessStudio key disables the editor. A missing value, or one that is not
            // a DWORD (the as cast then yields null), enables it; otherwise any nonzero DWORD
            // enables it.
            RegistryKey WSSOregKey = Registry.LocalMachine.OpenSubKey(GetASRegKey());
            if (WSSOregKey == null)
                return false;
            int? asceEnabled = WSSOregKey.GetValue("AdvancedSourceCodeEditorEnabled") as int?;
            return (asceEnabled == null  //when reading clean installation, registry value does not exist
                || asceEnabled != 0);
        }
        public static bool IsWidgetsEnabled()
        {
            // Unlike IsAdvancedSourceCodeEditorEnabled, a missing or non-DWORD WidgetsEnabled
            // value means disabled; only a nonzero DWORD enables widgets.
            RegistryKey WSSOregKey = Registry.LocalMachine.OpenSubKey(GetASRegKey());
            if (WSSOregKey == null)
                return false;
            int? wgEnabled = WSSOregKey.GetValue("WidgetsEnabled") as int?;
            return (wgEnabled != null && wgEnabled != 0);
        }
        public static bool ShowTaskTitle()
        {
            // Constant; the task title is always shown.
            return true;
        }

        public static bool TestingInstanceRunning {
            get { return m_sbTestingInstanceRunning;}
            set { m_sbTestingInstanceRunning = value; }
        }

        /// <summary>
        /// Tri-state cache for IsRepoEnabled: -1 not yet read, 0 disabled, 1 enabled.
        /// </summary>
        static int m_snIsRepoEnabled = -1;
        public static bool IsRepoEnabled()
        {
            if (m_snIsRepoEnabled == -1)
            {
                // Set to 0 before the registry read, so a missing AccessRepository key, or a read
                // that throws, leaves the answer cached as disabled and the registry is not
                // consulted again.
                m_snIsRepoEnabled = 0;
                RegistryKey regKeyAccessRepo = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey() +
                    @"\AccessRepository");
                if (regKeyAccessRepo != null)
                {
                    // RepositoryEnabled must be a DWORD; only the value 1 enables the repository,
                    // so 0 or 2 both count as disabled.
                    Int32 uRegVal = (Int32)regKeyAccessRepo.GetValue("RepositoryEnabled");
                    if (uRegVal == 1)
                        m_snIsRepoEnabled = 1;
                }
            }
            if (m_snIsRepoEnabled != 1) // Repository not installed.
                return false;

            return true;
        }

        public static int GetSchemaFilePath(out string sSchemaFilePath)
        {
            // The out value is cleared to "" when the file is absent, so callers can test either
            // the return code or the string.
            sSchemaFilePath = Application.StartupPath + "\\DataFiles\\as_schema.xsd";
            bool bFound = File.Exists(sSchemaFilePath);
            if (!bFound)
            {
                sSchemaFilePath = "";
                return 0;
            }
            return 1;
        }

        public static int GetAsHelpMetaFilePath(out string sMetaFilePath)
        {
            // The file name carries the current language code, so with "en-us" it is
            // access_studio_meta_info.en-us.xml; calling this may trigger the one-time language
            // lookup in GetCurrentLanguage.
            sMetaFilePath = Application.StartupPath + "\\DataFiles\\access_studio_meta_info." + GetCurrentLanguage() + ".xml";
            bool bFound = File.Exists(sMetaFilePath);
            if (!bFound)
            {
                sMetaFilePath = "";
                return 0;
            }
            return 1;
        }

        public static int GetStateEngineValidatorFilePath(out string sValFilePath)
        {
            // Same contract as GetSchemaFilePath: 1 and the full path, or 0 and "".
            sValFilePath = Application.StartupPath + "\\DataFiles\\validate_sync_data.xslt";
            bool bFound = File.Exists(sValFilePath);
            if (!bFound)
            {
                sValFilePath = "";
                return 0;
            }
            return 1;
        }

        public static int GetSimpleNamesFile(out string sSimpleNamesFile)
        {
            // Language-specific, e.g. simple_names_for_classes.en-us.xml with the default
            // language.
            sSimpleNamesFile = Application.StartupPath + "\\DataFiles\\simple_names_for_classes." + GetCurrentLanguage() + ".xml";
            bool bFound = File.Exists(sSimpleNamesFile);
            if (!bFound)
            {
                sSimpleNamesFile = "";
                return 0;
            }
            return 1;
        }

        public static int GetADTFilePath(out string sADTFilePath)
        {
            // Language-specific like GetSimpleNamesFile; 0 and "" when that language's file is
            // missing, with no fallback to the default language.
            sADTFilePath = Application.StartupPath + "\\DataFiles\\adt_sync_data." + GetCurrentLanguage() + ".xml";
            bool bFound = File.Exists(sADTFilePath);
            if (!bFound)
            {
                sADTFilePath = "";
                return 0;
            }
            return 1;
        }

        public static void GetDotTempFilePath(out string sDotTempFilePath)
        {
            // Only builds a path in the temporary-files folder; the file need not exist and no
            // return code is given.
            sDotTempFilePath = TempFilesManager.GetTempFileFolder() + "\\DotFileCreator.xml";
        }

        public static int GetDotCreatorXsltFilePath(out string sCreatorFilePath)
        {
            sCreatorFilePath = Application.StartupPath + "\\DataFiles\\DotFileCreator.xslt";
            bool bFound = File.Exists(sCreatorFilePath);
            if (!bFound)
            {
                sCreatorFilePath = "";
                return 0;
            }

            return 1;
        }

        public static int GetNoSupportHtmlPath(out string sNoSupportHtmlPath)
        {
            sNoSupportHtmlPath = Application.StartupPath + "\\DataFiles\\NoSupport.html";
            bool bFound = File.Exists(sNoSupportHtmlPath);
            if (!bFound)
            {
                sNoSupportHtmlPath = "";
                return 0;
            }

            return 1;
        }

        public static string GetECSSInstallPath()
        {
            string ecssDir;
            // The service key is opened in the 64-bit registry view, so a 32-bit process still
            // reads the real entry rather than the redirected one.
            using (RedirectionAwareRegistryKey rKey = new RedirectionAwareRegistryKey())
            {
                if (rKey.LoadSubKey(RedirectionAwareRegistryKey.HKEY_LOCAL_MACHINE,
                    @"SYSTEM\CurrentControlSet\Services\DataProvider", true))
                {
                    // Returns "" when the key or the ImagePath value cannot be read.
                    if (!rKey.ReadValue("ImagePath", out ecssDir))
                        return "";
                    // ImagePath may hold a quoted executable path; quotes are stripped before
                    // taking the directory, so a quoted C:\Dir\svc.exe gives C:\Dir.
                    ecssDir = ecssDir.Replace("\"", "");
                    ecssDir = Path.GetDirectoryName(ecssDir);
                }
                else
                    return "";
            }
            return ecssDir;
        }

        public static string GetExtensionPath()
        {
            string sExtPath = GetECSSInstallPath();
            // An unknown install path gives "" rather than a bare "\ObserverExtensions".
            if (String.IsNullOrEmpty(sExtPath))
                return "";
            
            sExtPath += "\\ObserverExtensions";
            return sExtPath;
        }

        public static int GetSimpleToStateSupportXslt(out string sSimpleToStateSupportXslt)
        {
            // Built on GetECSSInstallPath, so the file is looked for in the SimpleToStateSupport
            // folder under the service's install directory.
            sSimpleToStateSupportXslt = ASConfig.GetECSSInstallPath() + "\\SimpleToStateSupport\\SimpleToStateSupport.xslt";
            bool bFound = File.Exists(sSimpleToStateSupportXslt);
            if (!bFound)
            {
                sSimpleToStateSupportXslt = "";
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Like GetDotTempFilePath, these temp-folder paths (DotCreated.dot, StateSupport.xml,
        /// ImageGen.jpeg, TempDtxGen.dtx) are built without an existence check.
        /// </summary>
        public static void GetDotCreatedFilePath(out string sCreatedFilePath)
        {
            sCreatedFilePath = TempFilesManager.GetTempFileFolder() + "\\DotCreated.dot";
        }

        public static void GetGenStateSupportFilePath(out string sStateSuppFilePath)
        {
            sStateSuppFilePath = TempFilesManager.GetTempFileFolder() + "\\StateSupport.xml";
        }

        public static void GetImageCreatedFilePath(out string sImageCreatedFilePath)
        {
            sImageCreatedFilePath = TempFilesManager.GetTempFileFolder() + "\\ImageGen.jpeg";
        }

        public static void GetCreatedDtxFilePath(out string sCreatedSvgFilePath)
        {
            sCreatedSvgFilePath = TempFilesManager.GetTempFileFolder() + "\\TempDtxGen.dtx";
        }

        public static int GetImageHtmlFilePath(out string sImageHtmlFilePath)
        {
            // Unlike the other temp-folder paths this one is checked, so it returns 0 and "" until
            // ImageView.html has been written there.
            sImageHtmlFilePath = TempFilesManager.GetTempFileFolder() + "\\ImageView.html";
            bool bFound = File.Exists(sImageHtmlFilePath);
            if (!bFound)
            {
                sImageHtmlFilePath = "";
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Cache pair for ShowPaneAndCtrlIds: the first flag turns false after the first call, and
        /// the second holds the answer from then on.
        /// </summary>
        static bool ms_bFirstTimeCheckForShowPaneIds = true;
        static bool ms_bShowPaneAndCtrlIds = false;

        public static bool ShowPaneAndCtrlIds()
        {
            if(!ms_bFirstTimeCheckForShowPaneIds)
            {
                return ms_bShowPaneAndCtrlIds;
            }

            // Cleared before the registry read, so every early return below also becomes the
            // cached answer (false) for the rest of the process.
            ms_bFirstTimeCheckForShowPaneIds = false;
            RegistryKey rkWSSOregKey = Registry.LocalMachine.OpenSubKey(GetASRegKey());
            if (rkWSSOregKey == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                return false;
            }

            object uRegVal = rkWSSOregKey.GetValue("ShowPaneAndCtrlIds");
            if (uRegVal == null)
            {
                return false;
            }

            // Equals(1) matches only a DWORD 1; a string "1" or any other number leaves the ids
            // hidden.
            if (uRegVal.Equals(1))
            {
                ms_bShowPaneAndCtrlIds = true;
                return true;
            }
            return false;
        }

        public static bool GetLogLevel(out int logLevel)
        {
            // Default used when the key cannot be opened. If the key opens but LogLevel is
            // missing, ReadValue sets logLevel to 0, not ll_low, before false is returned.
            logLevel = Log.ll_low;

            using (RedirectionAwareRegistryKey rKey = new RedirectionAwareRegistryKey())
            {
                // Reads DeploymentOptions under the base key itself, not under AccessStudio,
                // through the 64-bit registry view.
                if (!rKey.LoadSubKey(RedirectionAwareRegistryKey.HKEY_LOCAL_MACHINE, ASConfig.GetECSSRegKey() + "\\DeploymentOptions", true))
                    return false;

                if (!rKey.ReadValue("LogLevel", out logLevel)) 
                    return false;
            }

            return true;
        }

        public static string GetECSSRegKey()
        {
            return m_strECSSRegKey;
        }

        public static string GetASRegKey()
        {
            // Parent key for every AccessStudio value read here: the base key plus
            // "\AccessStudio".
            return ASConfig.GetECSSRegKey() + "\\AccessStudio";
        }

        public static bool GetTestDataFilePath(out string sTestDataFilePath) {
            // On any failure the out value is "", since ReadValue also clears it when the value is
            // missing.
            sTestDataFilePath = "";
            using (RedirectionAwareRegistryKey rKey = new RedirectionAwareRegistryKey())
            {
                if (!rKey.LoadSubKey(RedirectionAwareRegistryKey.HKEY_LOCAL_MACHINE, ASConfig.GetASRegKey(), true)) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                    return false;
                }

                if (!rKey.ReadValue("SyncDataFilePath", out sTestDataFilePath)) {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the SyncDataFilePath string entry in the registry");
                    return false;
                }
            }

            return true;
        }

        internal static string GetRepoServerAddress()
        {
            // The repository and main-window accessors each use a fresh Settings object; the
            // setters call Save so the change is written out for later reads.
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            return settings.RepoServiceAddress;
        }

        internal static string GetRepoEmailId()
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            return settings.RepoEmailId;
        }
        internal static void SetRepoServerAddress(string p)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            settings.RepoServiceAddress = p;
            settings.Save();
        }

        internal static void SetIBMEmailId(string p)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            settings.RepoEmailId = p; ;
            settings.Save();
        }

        internal static string GetForumUrl()
        {
            RegistryKey WSSOregKey;
            string forumUrl = "";

            // A missing key or a missing or non-string IsamEssoForumPath both log and yield "";
            // GetAccessProfileLibraryUrl and GetHelpTopicsUrl follow the same pattern.
            WSSOregKey = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey());
            if (WSSOregKey == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                return "";
            }

            forumUrl = WSSOregKey.GetValue("IsamEssoForumPath") as String;
            if (forumUrl == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the IsamEssoForumPath string entry in the registry");
                return "";
            }

            return forumUrl;
        }

        internal static string GetAccessProfileLibraryUrl()
        {
            RegistryKey WSSOregKey;
            string accessProfileLibraryUrl = "";

            WSSOregKey = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey());
            if (WSSOregKey == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                return "";
            }

            accessProfileLibraryUrl = WSSOregKey.GetValue("AccessProfileLibraryPath") as String;
            if (accessProfileLibraryUrl == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the AccessProfileLibraryPath string entry in the registry");
                return "";
            }

            return accessProfileLibraryUrl;
        }

        static string m_ssInstalledLanguage = "";

        internal static string GetCurrentLanguage()
        {
            // The language is resolved once per process; an empty cache means not resolved yet,
            // and SetCurrentLanguage overwrites it directly.
            if (m_ssInstalledLanguage.Length > 0)
                return m_ssInstalledLanguage;

            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            string languageCode = settings.Language;
            // Precedence: the user's Language setting, then the installer's InstallerSetLanguage
            // registry value, then GetDefaultLanguage. An empty setting and a missing registry
            // value give "en-us".
            if (languageCode.Length == 0) {
                RegistryKey WSSOregKey = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey());
                if (WSSOregKey == null)
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                else {
                    languageCode = WSSOregKey.GetValue("InstallerSetLanguage") as String;
                    if (languageCode == null)
                        LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the InstallerSetLanguage string entry in the registry");
                }
            }
            if (languageCode == null || languageCode.Length == 0)
                languageCode = ASConfig.GetDefaultLanguage();
            // The cached result feeds every language-specific file path lookup for the rest of the
            // process.
            m_ssInstalledLanguage = languageCode;

            return languageCode;
        }

        internal static void SetCurrentLanguage(string sLang)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            settings.Language = sLang;
            settings.Save();
            // Updating the cache makes later path lookups use the new language at once, without
            // re-reading settings.
            m_ssInstalledLanguage = sLang;
        }

        internal static string GetDefaultLanguage() {
            return "en-us";
        }

        internal static Point GetMainFormLeftTop()
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            return settings.MainWindowLeftTop;
        }

        internal static void SetMainFormLeftTop(Point p)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            settings.MainWindowLeftTop = p;
            settings.Save();
        }

        internal static Size GetMainFormSize()
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            return settings.MainWindowSize;
        }

        internal static void SetMainFormSize(Size s)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            settings.MainWindowSize = s;
            settings.Save();
        }

        internal static int GetPluginNodeDescFile(out string sFile)
        {
            // Language-specific like GetSimpleNamesFile: 0 and "" if no help file exists for the
            // current language.
            sFile = Application.StartupPath + "\\DataFiles\\access_studio_plugin_interface_help." + GetCurrentLanguage() + ".xml";
            bool bFound = File.Exists(sFile);
            if (!bFound)
            {
                sFile = "";
                return 0;
            }
            return 1;
        }

        internal static string GetHelpTopicsUrl()
        {
            RegistryKey WSSOregKey;
            string forumUrl = "";

            WSSOregKey = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey());
            if (WSSOregKey == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                return "";
            }

            forumUrl = WSSOregKey.GetValue("IsamEssoHelpTopicsPath") as String;
            if (forumUrl == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the IsamEssoHelpTopicsPath string entry in the registry");
                return "";
            }

            return forumUrl;
        }

        internal static StringCollection GetRecentlyOpenedFiles()
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            // Passes the stored collection through unchanged; AddRecentlyOpenedFile treats a null
            // collection as empty.
            return settings.MostRecentFiles;
        }

        /// <summary>
        /// Same one-time cache pattern as the pane-id flags, for the ShowStateEngineIds value.
        /// </summary>
        static bool ms_bFirstTimeCheckForShowStateEngineIds = true;
        static bool ms_bShowStateEngineIds = false;

        internal static bool ShowStateMachineIds()
        {
            if (!ms_bFirstTimeCheckForShowStateEngineIds)
            {
                return ms_bShowStateEngineIds;
            }

            // Cleared first, so a missing key or value caches false; only a DWORD 1 caches true.
            ms_bFirstTimeCheckForShowStateEngineIds = false;
            RegistryKey rkWSSOregKey = Registry.LocalMachine.OpenSubKey(ASConfig.GetASRegKey());
            if (rkWSSOregKey == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "The AccessStudio subkey not found in HKLM, returning error");
                return false;
            }

            object uRegVal = rkWSSOregKey.GetValue("ShowStateEngineIds");
            if (uRegVal == null)
            {
                return false;
            }

            if (uRegVal.Equals(1))
            {
                ms_bShowStateEngineIds = true;
                return true;
            }
            return false;
        }

        public static void SetStateMachineFontSelection(uint uSel)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            // Saves only when the selection changes, so picking the same size again writes
            // nothing.
            if (uSel != settings.StateMachineFontSize) {
                settings.StateMachineFontSize = uSel;
                settings.Save();
            }
        }

        static internal uint GetStateMachineFontSelection()
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();
            uint uSelectedFontSize = settings.StateMachineFontSize;
            return uSelectedFontSize;
        }

        static internal uint GetSMFontSizeForXSLT()
        {
            uint uSel = GetStateMachineFontSelection();
            // Selection index to point size for the XSLT output: 0 gives 9, 1 gives 12, 2 gives
            // 16, any other value 11.
            switch (uSel)
            {
                case 0: return 9;
                case 1: return 12;
                case 2: return 16;
                default: return 11;
            }
        }

        static internal uint GetSMFontSizeForGraphObj()
        {
            // Graph-object sizes: 0 gives 8, 1 gives 11, 2 gives 15, others 12; each is one point
            // below the XSLT size except the default, which is one above.
            uint uSel = GetStateMachineFontSelection();
            switch (uSel)
            {
                case 0: return 8;
                case 1: return 11;
                case 2: return 15;
                default: return 12;
            }
        }

        internal static void AddRecentlyOpenedFile(string sFile)
        {
            GalmeTia.Properties.Settings settings = new GalmeTia.Properties.Settings();

            // Builds a fresh list: the opened file first, then earlier entries minus any equal
            // string, capped at four. E.g. [a,b,c,d] plus c gives [c,a,b,d]; plus e gives
            // [e,a,b,c].
            StringCollection oldMRUFiles = settings.MostRecentFiles;
            if (oldMRUFiles == null)
                oldMRUFiles = new StringCollection();

            StringCollection newMRUFiles = new StringCollection();
            newMRUFiles.Add(sFile);
            foreach (string sOldFile in oldMRUFiles)
            {
                // Comparison is exact and case-sensitive, so the same path with different casing
                // is kept twice.
                if (sOldFile != sFile)
                {
                    newMRUFiles.Add(sOldFile);
                    // Checked only after an add, and the new file already counts as one, so at
                    // most three earlier entries survive.
                    if (newMRUFiles.Count >= ASConfig.m_cnMaxRecentlyOpenedFiles)
                        break;
                }
            }
            settings.MostRecentFiles = newMRUFiles;
            settings.Save();
        }

        internal static bool InstalledLangIsRtl()
        {
            string sLang = ASConfig.GetCurrentLanguage();
            // Only the exact codes "ar" and "he" count; any other string, including a longer
            // regional code, returns false.
            if (sLang == "ar" || sLang == "he")
                return true;

            return false;
        }		
    }
}
