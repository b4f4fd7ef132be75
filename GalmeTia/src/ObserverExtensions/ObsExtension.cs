/*
 * Turns extension folders on disk into in-memory extension descriptions and wraps one extension
 * action as a UI node. GetAllExtensions lists the subfolders of the configured extension path,
 * passes each to Deserialize, and keeps only the results that are not null. Deserialize maps
 * manifest.xml onto ObsExtension through the XmlSerializer attributes, which fills the nested
 * action and trigger lists. The action and trigger classes also offer a separate reader for
 * XmlNode input. That reader maps action_name or trigger_name and alias onto Name and Label.
 * ObsExtensionActionNodeInfo holds an extension name and an action, writes the default
 * obs_extension_action XML, and reads the same child elements back for its Summary.
 */
namespace GalmeTia.ObserverExtensions
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    using LogUtils;

    /// <summary>
    /// The root element must be named extension, and each property binds to the snake_case element
    /// named in its attribute. An element missing from the manifest leaves its field at null.
    /// </summary>
    [XmlRoot("extension")]
    public class ObsExtension
    {
        private string name = null;
        private string label = null;
        private string version = null;
        private string manifestVersion = null;
        /// <summary>
        /// This list stays null unless the manifest contains an actions element, so code that
        /// iterates it needs a null check; the same holds for triggers.
        /// </summary>
        private List<ObsExtensionAction> actions = null;
        private List<ObsExtensionTrigger> triggers = null;

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("label")]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        [XmlElement("version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [XmlElement("manifest_version")]
        public string ManifestVersion
        {
            get { return manifestVersion; }
            set { manifestVersion = value; }
        }

        [XmlArray("actions")]
        [XmlArrayItem("action")]
        public List<ObsExtensionAction> Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        [XmlArray("triggers")]
        [XmlArrayItem("trigger")]
        public List<ObsExtensionTrigger> Triggers
        {
            get { return triggers; }
            set { triggers = value; }
        }

        /// <summary>
        /// Returns null when the folder listing fails. Otherwise it returns a list that may be
        /// empty, because folders without a usable manifest are skipped after Deserialize logs
        /// them.
        /// </summary>
        public static List<ObsExtension> GetAllExtensions()
        {
            // needs an extension path
            string path = ASConfig.GetExtensionPath();
            // A null or empty configured path falls back to a fixed local folder.
            if (string.IsNullOrEmpty(path))
            {
                path = @"C:\temp\ObserverExtensions";
            }

            // get all of the subdirectories, they should be the extension names
            string[] extensionsFolders = null;

            try
            {
                // A missing or inaccessible folder makes GetDirectories throw, and the catch below
                // turns that into a logged null. The entries are full paths, which Deserialize
                // extends with the manifest file name.
                extensionsFolders = Directory.GetDirectories(path);
                if (extensionsFolders == null)
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.ll_high, "No directories found or some other error occurred: " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }

            List<ObsExtension> extensions = new List<ObsExtension>();

            // Results keep the order that GetDirectories returns, which is not guaranteed to be
            // sorted.
            for (int i = 0; i < extensionsFolders.Length; i++)
            {
                string extensionFolder = extensionsFolders[i];

                ObsExtension extension = Deserialize(extensionFolder);

                if (extension != null)
                {
                    extensions.Add(extension);
                }
            }

            return extensions;
        }

        /// <summary>
        /// Reads one manifest.xml. It returns null when the file is absent, cannot be opened, fails
        /// to parse, or has no name.
        /// </summary>
        public static ObsExtension Deserialize(string extensionFolder)
        {
            // The path is joined with a backslash, so C:\ext\foo becomes C:\ext\foo\manifest.xml.
            string manifestPath = extensionFolder + @"\manifest.xml";

            if (!File.Exists(manifestPath))
            {
                Log.Write(Log.ll_medium, "Manifest not found for extension " + extensionFolder);
                return null;
            }

            ObsExtension extension = null;

            XmlSerializer serializer = new XmlSerializer(typeof(ObsExtension));

            try
            {
                using (TextReader reader = new StreamReader(manifestPath))
                {
                    // If the cast yields null, the Name check below throws, and the catch logs it
                    // and returns null.
                    extension = serializer.Deserialize(reader) as ObsExtension;
                    reader.Close();

                    // Name is the only field checked here; label, version and the lists may still
                    // be null.
                    if (string.IsNullOrEmpty(extension.Name))
                    {
                        Log.Write(Log.ll_low, @"Manifest for the extension at path " + manifestPath + " appears to be missing the name");
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch also covers the InvalidOperationException that XmlSerializer raises
                // for malformed XML.
                Log.Write(Log.ll_medium, "Unable to open/read the stream reader to file path " + manifestPath + ": " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }

            return extension;
        }
    }

    /// <summary>
    /// Describes one action that an extension offers. Manifest deserialization fills it through the
    /// same element names as ObsExtension uses.
    /// </summary>
    public class ObsExtensionAction
    {
        private string name = null;
        private string label = null;
        private string uiClassType = null;

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("label")]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        [XmlElement("ui_class_type")]
        public string UiClassType
        {
            get { return uiClassType; }
            set { uiClassType = value; }
        }

        /// <summary>
        /// Reads action_name and alias rather than the name and label element names the serializer
        /// uses. Both are required; if either is missing or empty, the method returns null. For
        /// example, action_name send and alias Send with no ui_class_type give Name send, Label
        /// Send and UiClassType send.
        /// </summary>
        public static ObsExtensionAction Deserialize(XmlNode xnObsExtension)
        {
            string actionNameXPath = "./action_name";
        
            XmlNode xn = xnObsExtension.SelectSingleNode(actionNameXPath);

            if (xn == null || string.IsNullOrEmpty(xn.InnerText))
            {
                Log.Write(Log.ll_low, "[ObsExtensionAction::Deserialize] Action name is missing from the node; xml = \n" + xnObsExtension.InnerXml);
                return null;
            }
            string name = xn.InnerText;

            // The alias is required
            XmlNode xnAlias = xnObsExtension.SelectSingleNode("./alias");
            if (xnAlias == null || string.IsNullOrEmpty(xnAlias.InnerText))
            {
                Log.Write(Log.ll_low, "[ObsExtensionAction::Deserialize] Alias is missing from the node");
                return null;
            }
            string alias = xnAlias.InnerText;

            XmlNode xnUiClassType = xnObsExtension.SelectSingleNode("./ui_class_type");
            // An absent or empty ui_class_type reuses the action_name node, so UiClassType is
            // never empty in the result.
            if (xnUiClassType == null || string.IsNullOrEmpty(xnUiClassType.InnerText))
            {
                // Default to the action name
                xnUiClassType = xn;
            }

            ObsExtensionAction oea = new ObsExtensionAction()
            {
                Name = name,
                Label = alias, // Use the alias
                UiClassType = xnUiClassType.InnerText
            };

            return oea;
        }
    }

    public class ObsExtensionTrigger
    {
        private string name = null;
        private string label = null;
        private string uiClassType = null;

        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("label")]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        [XmlElement("ui_class_type")]
        public string UiClassType
        {
            get { return uiClassType; }
            set { uiClassType = value; }
        }

        /// <summary>
        /// Follows the same rules as the action reader, with trigger_name as the required name
        /// element.
        /// </summary>
        public static ObsExtensionTrigger Deserialize(XmlNode xnObsExtension)
        {
            string triggerNameXPath = "./trigger_name";

            // The trigger_name is required
            XmlNode xn = xnObsExtension.SelectSingleNode(triggerNameXPath);

            if (xn == null || string.IsNullOrEmpty(xn.InnerText))
            {
                Log.Write(Log.ll_low, "[ObsExtensionAction::Deserialize] Action name is missing from the node; xml = \n" + xnObsExtension.InnerXml);
                return null;
            }
            string name = xn.InnerText;

            // The alias is required
            XmlNode xnAlias = xnObsExtension.SelectSingleNode("./alias");
            if (xnAlias == null || string.IsNullOrEmpty(xnAlias.InnerText))
            {
                Log.Write(Log.ll_low, "[ObsExtensionAction::Deserialize] Alias is missing from the node");
                return null;
            }
            string alias = xnAlias.InnerText;

            XmlNode xnUiClassType = xnObsExtension.SelectSingleNode("./ui_class_type");
            // As for actions, UiClassType falls back to the trigger_name text.
            if (xnUiClassType == null || string.IsNullOrEmpty(xnUiClassType.InnerText))
            {
                // Default to the trigger name
                xnUiClassType = xn;
            }

            ObsExtensionTrigger oet = new ObsExtensionTrigger()
            {
                Name = name,
                Label = alias, // Use the alias
                UiClassType = xnUiClassType.InnerText
            };

            return oet;
        }
    }

    /// <summary>
    /// This class is used behave as a container for our action type and hook it into the rest of the UI.
    /// </summary>
    public class ObsExtensionActionNodeInfo : BaseActionNodeInfo, ICloneable
    {
        /// <summary>
        /// Both fields are set only by the constructor and have no setters, so a node keeps the
        /// same action for its lifetime.
        /// </summary>
        private string extensionName = null;
        private ObsExtensionAction extensionAction = null;

        public ObsExtensionActionNodeInfo(string extensionName, ObsExtensionAction extensionAction)
        {
            this.extensionName = extensionName;
            this.extensionAction = extensionAction;
        }
        /// <summary>
        /// The display text is the same fixed string for every extension action, and the result
        /// code always reports no errors.
        /// </summary>
        public override int GetNodeText(out string sDisplayText)
        {
            sDisplayText = "obs_extension_action";
            return (int)ActionParserErrors.kNoErrors;
        }

        public override string SimpleName
        {
            get
            {
                // Returns the action's Label, which is the alias when the action came from the
                // node reader. Because this dereferences extensionAction, a node built with a null
                // action throws here.
                return extensionAction.Label;
            }
        }

        public override string Summary
        {
            get
            {
                // Returns an empty string when no XML node is attached, so the UI can show the
                // node before it is bound.
                if (AttachedXmlNode == null)
                    return ("");

                StringBuilder summaryString = new StringBuilder();

                // child::*[1] picks the first element child of the attached node. For XML shaped
                // like DefaultXml, that is obs_extension_action. Extension, action name and
                // context are appended in that order, each only when its element exists.
                XmlNode xn = AttachedXmlNode.SelectSingleNode("child::*[1]/extension");
                if (xn != null && xn.InnerText != null)
                    summaryString.Append("Extension = " + xn.InnerText);

                xn = AttachedXmlNode.SelectSingleNode("child::*[1]/action_name");
                if (xn != null && xn.InnerText != null)
                    summaryString.Append("Action Name = " + xn.InnerText);

                xn = AttachedXmlNode.SelectSingleNode("child::*[1]/context");
                if (xn != null && xn.InnerText != null)
                    summaryString.Append("Context = " + xn.InnerText);

                return (summaryString.ToString());
            }
        }

        /// <summary>
        /// Simple accessor
        /// </summary>
        public string ExtensionName
        {
            get { return extensionName; }
        }

        /// <summary>
        /// Simple accessor
        /// </summary>
        public ObsExtensionAction ExtensionAction
        {
            get { return extensionAction; }
        }

        /// <summary>
        /// Gets the obs_extension_action xml that will be added by default when a new action is added to the UI
        /// </summary>
        public override string DefaultXml
        {
            // A node's XML must keep this shape, because Summary reads extension, action_name and
            // context back through these element names. For an extension tools and action send
            // with alias Send, the result is action, obs_extension_action, extension tools,
            // action_name send, ui_class_type if set, alias Send, and an empty context.
            get
            {
                // default to xml supplied by the action
                StringBuilder defaultXmlString = new StringBuilder();
                // Values are XML-escaped before insertion, so a name, ui_class_type or alias
                // containing characters such as an ampersand or angle bracket keeps the XML well
                // formed.
                defaultXmlString.Append(@"<action><obs_extension_action>");
                defaultXmlString.Append(@"<extension>" + System.Security.SecurityElement.Escape(extensionName) + @"</extension>");
                defaultXmlString.Append(@"<action_name>" + System.Security.SecurityElement.Escape(extensionAction.Name) + @"</action_name>");
                // ui_class_type is left out entirely when empty, rather than written as an empty
                // element.
                if (!string.IsNullOrEmpty(extensionAction.UiClassType))
                {
                    defaultXmlString.Append(@"<ui_class_type>" + System.Security.SecurityElement.Escape(extensionAction.UiClassType) + @"</ui_class_type>");
                }
                defaultXmlString.Append(@"<alias>" + System.Security.SecurityElement.Escape(extensionAction.Label) + @"</alias>");
                // context is written empty here and is filled in later in the edited XML.
                defaultXmlString.Append(@"<context></context>");
                defaultXmlString.Append(@"</obs_extension_action></action>");

                return defaultXmlString.ToString();
            }
        }

        /// <summary>
        /// Because this method hides the base Clone instead of overriding it, a call through a
        /// BaseActionNodeInfo reference does not reach it. The clone shares the same
        /// ObsExtensionAction instance as the original.
        /// </summary>
        public new object Clone()
        {
            // some reason baseclass clone is not declared virtual
            ObsExtensionActionNodeInfo newNode = new ObsExtensionActionNodeInfo(extensionName, extensionAction);
            return newNode;
        }
    }
}
