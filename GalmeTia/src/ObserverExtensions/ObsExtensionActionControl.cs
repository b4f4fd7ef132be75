/*
 * Hosts an observer extension's action editor inside a collapsible control and acts as that
 * editor's callback into the host. LoadUI first tries to load a user control from the extension's
 * GUI assembly by reflection and falls back to DefaultObsExtensionPanel; either way the chosen
 * pane is kept in extensionPane, which every later call reads. LoadFormEditor, SaveFormEditor and
 * ClearFormEditor move the text of the obs_extension_action/context element between the XML and
 * that pane, so LoadUI must run before them. The IASCallback members give the pane logging, help
 * lookup, main-form visibility, state updates and the list of authenticators.
 */
using System;
using System.Xml;
using ASExtensionStub;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace GalmeTia.ObserverExtensions
{	
	/// <summary>
	/// Summary description for ObsExtensionActionControl.
	/// </summary>
	public class ObsExtensionActionControl :
		GalmeTia.CollapsibleControl, IASCallback
	{
        private string extension; // so user controls for actions can identify themselves...

        /// <summary>
        /// The pane that owns the context text; it is null until LoadUI succeeds, and LoadUI checks
        /// that it is non-null to skip a second load.
        /// </summary>
        private IExtensionPane extensionPane = null;

		/// <summary>
		/// Never assigned in this class, so the check in Dispose leaves it alone.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the loaded extension UI; its height is reset to the hosted control's height plus
        /// 10 when the UI is added.
        /// </summary>
        private System.Windows.Forms.Panel pnlAction;

		public ObsExtensionActionControl()
		{
            InitializeComponent();
		}

		/// <summary>
        /// Loads the custom UI and passes it the extension pane.
        /// Returns false if the custom UI cannot be loaded.
		/// </summary>
		/// <param name="extension"></param>
		/// <param name="action"></param>
		/// <returns></returns>
        private bool LoadCustomUI(string extension, ObsExtensionAction action)
        {
            // First load the assembly stored in AS/Extensions/[Extension]/[Extension]GUI.dll
            // Currently we make some INSANELY dangerous assumptions about the GUI lib.
            // Notably, that it is named [Extension]Gui.dll and is inside of the AS directory
            string guiPath = ASConfig.GetExtensionPath() + @"\" + extension + @"\AS\" + extension + "GUI.dll";
            // guiPath is the extension folder, then the extension name, an AS folder, and the name
            // plus GUI.dll; for extension Foo it is <extension path>\Foo\AS\FooGUI.dll.
            Assembly guiLib = null;
            // Each of the three caught load failures is logged at the low level and reported as
            // false, which makes LoadUI fall back to the default panel.
            try
            {
                guiLib = Assembly.LoadFile(guiPath);
            }
            catch (FileNotFoundException fnfe)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to find file '" + guiPath + "': " + fnfe.ToString());
                return false;
            }
            catch (FileLoadException fle)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to load file '" + guiPath + "': " + fle.ToString());
                return false;
            }
            catch (BadImageFormatException bife)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Bad image format encountered for file '" + guiPath + "': " + bife.ToString());
                return false;
            }

            // Now load the UI from the class type named in the action
            object control = guiLib.CreateInstance(action.UiClassType);
            // CreateInstance returns null when the type name is not found in the assembly, so both
            // casts then yield null and the method returns false, as it also does for a type that
            // is only a UserControl or only an IExtensionPane.
            System.Windows.Forms.UserControl actionControl = control as System.Windows.Forms.UserControl;
            IExtensionPane extensionPane = control as IExtensionPane;
            if (actionControl == null || extensionPane == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to load the action UI of class type '" + action.UiClassType + "' in extension '" + guiPath + "'");
                return false;
            }

            // The field is written only after both casts pass, so any failure above leaves
            // extensionPane null for LoadUI's fallback.
            this.extensionPane = extensionPane; // this is needed for easy interaction later.
            this.extensionPane.SetLocale(ASConfig.GetCurrentLanguage());
            this.pnlAction.Controls.Add(actionControl);
            // The panel fits the control plus a 10-pixel margin: a 120-pixel-high control gives a
            // 130-pixel panel.
            this.pnlAction.Height = actionControl.Height + 10;
            return true;
        }

        /// <summary>
		/// This will be called from the UI loading code for extensions.
		/// </summary>
		/// <param name="extension"></param>
		/// <param name="action"></param>
		/// <returns></returns>
        public bool LoadUI(string extension, ObsExtensionAction action)
        {
            // Because extensionPane is set on every successful path, a repeat call returns true
            // without reloading, even when it passes a different extension or action.
            if (this.extensionPane != null) return true;    // we've already loaded, so why bother?
            // Empty or null input is rejected before any UI is built, leaving extensionPane null
            // so a later valid call can still load.
            if (string.IsNullOrEmpty(extension) || action == null)
            { 
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad input parameters: extension=" + extension);
                return false;
            }

            // The title joins label and extension, for example "Notify - Foo", although the label
            // is hidden a few lines below.
            this.m_llTopTextLine.Text = action.Label + " - " + extension;

            // First try loading the custom UI. If that fails, use the default.
            if (!LoadCustomUI(extension, action))
            {
                // The default panel is used whenever LoadCustomUI returns false, so after this
                // block extensionPane is never null.
                DefaultObsExtensionPanel panel = new DefaultObsExtensionPanel();
                this.pnlAction.Controls.Add(panel);
                this.pnlAction.Height = panel.Height + 10;
                this.extensionPane = panel;
            }

            this.SetCollapsedFlag(false, true);
            // The collapse pictures, title label and group line are hidden so only the hosted pane
            // remains visible.
            this.m_pbExpanded.Visible = false;			// hide +/- pictures
            this.m_pbCollapsed.Visible = false;			// hide +/- pictures
            this.m_llTopTextLine.Visible = false;		// hide label
            this.m_gbLine.Visible = false;			// hide line - we will get the system to draw one.
            this.ChildChangedState();

            return true;
        }

		/// <summary>
		/// Loads the data on the form from the XML. Calls subclass functions
        /// in case they want to do special handling.
        /// 
		/// In this case, for the observer extension action editor, we have to split
		/// it out and then pass it to the extension pane object.
		/// </summary>
		/// <param name="xnIn"></param>
		/// <returns> 1 for success </returns>
		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
            // The XPath is relative to xnIn, so the context must sit in an obs_extension_action
            // child of the passed node; when it is absent the pane keeps its current context.
            XmlNode context = xnIn.SelectSingleNode("./obs_extension_action/context");
            if (context != null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_high, "Context = " + context.InnerText);
                // extensionPane is dereferenced without a check, so this requires LoadUI to have
                // run.
                this.extensionPane.SetContext(context.InnerText);
            }
			
			// The pane receives its context before the base class loads the rest of the form.
			return base.LoadFormEditor(xnIn);
		}

		/// <summary>
		/// Saves the data from the form to the XML. Calls subclass functions
		/// in case they want to do special handling. When this is invoked,
        /// everything up to the AccessStudio class node has been normalized,
        /// so we start at that node (if we have to).
        /// 
        /// In this case, we also have to grab the state and context info from
        /// the extension panel.
		/// </summary>
		/// <param name="xnIn"></param>
		/// <returns> 1 for success </returns>
		public override int SaveFormEditor(System.Xml.XmlNode xnIn)
        {
            XmlNode context = xnIn.SelectSingleNode("./obs_extension_action/context");
            if (context == null) // it's not there. Hmmm. We need to check and normalize.
            {
                // When the context element is missing, CheckAndAppendElement is asked for one
                // under obs_extension_action; the null check below skips the write if no node
                // comes back.
                XmlNode test = xnIn.SelectSingleNode("./obs_extension_action");
                DataUtils.CheckAndAppendElement(test, "context", out context);
            }

            if (context != null)
            {
                string sContext = this.extensionPane.GetContext();
                LogUtils.Log.Write(LogUtils.Log.ll_high, "context = " + sContext);
                // Setting InnerText replaces all of the element's content, child nodes included,
                // with the pane's current context.
                context.InnerText = sContext;
            }

			return base.SaveFormEditor(xnIn);
		}

        public override void ClearFormEditor(System.Xml.XmlNode xn)
        {
            // Base fields are cleared first, then the pane's context is emptied; like the other
            // editor methods, this needs LoadUI to have run.
            base.ClearFormEditor(xn);
            this.extensionPane.SetContext(string.Empty);
        }

		/// <summary>
		/// This is called after state decoding, and when preparing XML to be
		/// deployed. We need to check for Observer Extension-specific items
        /// (like context URI's)
		/// And make sure the XML is normalized.
		/// </summary>
		/// <param name="xnIn"></param>
		/// <returns> 1 for success </returns>
		public override int CheckAndNormalizeXml(System.Xml.XmlNode xnIn)
		{
            XmlNode action;
            XmlNode context;
            // The action element is ensured first because the context element goes under it; the
            // method reports 1 whatever these calls do.
            DataUtils.CheckAndAppendElement(xnIn, "obs_extension_action", out action);
            DataUtils.CheckAndAppendElement(action, "context", out context);

            return 1;
		}

        #region IASCallback implementation
        /// <summary>
        /// This method returns a pointer to the extension pane passed to Access Studio
        /// by the extension
        /// </summary>
        public IExtensionPane ExtensionPane
        {
            // Null until LoadUI has run; afterwards it is either the extension's own pane or the
            // default panel.
            get { return this.extensionPane; }
        }

        /// <summary>
        /// This indicates what extension (as defined in the values we get back
        /// from the Access Application) this backing code is linked to.
        /// It's set at LoadUI by the caller.
        /// </summary>
        public string Extension
        {
            // Holds whatever the caller assigns; LoadUI neither reads nor sets it.
            get { return this.extension; }
            set { this.extension = value; }
        }

        /// <summary>
        /// Called by the embedded extension panel. This is the way that the UI
        /// tells us that the UI has changed. We use the callback because the 
        /// data may exist in the XML accessed from another thread.
        /// </summary>
        public void ChildUIChanged()
        {
            // Update the state:
            ChildChangedState();
        }

        /// <summary>
		/// Normalize the text; remove the storage id from the form after retrieval,
		/// and add it back in when normalizing the item in preparation for a commit.
		/// </summary>
		/// <param name="xnIn"></param>
		/// <param name="sKey"></param>
		/// <param name="sValue"></param>
		/// <returns></returns>
		protected int NormalizeItemText(XmlNode xnIn, out string sKey, out string sValue)
		{
			// Both outputs must be assigned before any return; a node without an id leaves them
			// empty and returns 0.
			sKey = ""; sValue = "";
			XmlNode idnode = xnIn.SelectSingleNode("./storage_template_id_value_pair/id");
			if(null == idnode)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, 
					"Id node is null");
				return 0;
			}

            // Key and value are the same id text: an id of auth1 gives the pair auth1/auth1, so
            // the drop-down shows exactly what is handed back.
            sKey = idnode.InnerText;
			sValue = sKey;

			return 1;
		}

        /// <summary>
        /// Returns a dictionary where the key is the item to display in the drop
        /// down list and the value is the item to hand back to the extension
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetDirectAuths()
        {
            Dictionary<string, string> directAuths = new Dictionary<string, string>();

            // The current document of the shared data subject is searched; if there is none, an
            // empty dictionary is returned instead of null.
            XmlNode authNode = AsAllDataSubject.GetInstance().CurrentXmlDoc;
            if (null == authNode)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_high,
                    "No authentication services found");
                return directAuths;
            }
            // The path is absolute, so it lists every authenticator element directly under the
            // all_data root, whatever node the search starts from.
            string sAuth = "/all_data/authenticator";
            XmlNodeList storageList = authNode.SelectNodes(sAuth);
            string key, value;

            foreach (XmlNode storage in storageList)
            {
                // The return value is ignored, so an authenticator without an id is added under an
                // empty key; Dictionary.Add throws ArgumentException when two entries produce the
                // same key.
                NormalizeItemText(storage, out key, out value);
                directAuths.Add(key, value);
            }

            return directAuths;
        }

		/// <summary>
		/// Allows us to show or hide the main form to play games.
		/// </summary>
		/// <param name="show"></param>
        public void ShowHideMainForm(bool show)
        {
            // Both branches act on the single FrmAccessStudio instance, so the extension can hide
            // the main form and bring it back.
            if (show) FrmAccessStudio.GetInstance().Show();
            else FrmAccessStudio.GetInstance().Hide();
        }

        public void WriteLog(int level, string log)
        {
            // Forwards the extension's log lines to the host log at the level the extension chose.
            LogUtils.Log.Write(level, log);
        }

		/// <summary>
		/// Given an XML stream containing help text, plus a key, return the help item
		/// in the language selected, in the way we typically do for Access Studio 2010.
		/// </summary>
		/// <param name="xnHelpRootNode"></param>
		/// <param name="key"></param>
		/// <returns></returns>
        public string ParseHelpText(XmlNode xnHelpRootNode, string key)
        {
            string sReturn = string.Empty;

            // The result is whatever GetFormHelpItem assigns to its out parameter, since a callee
            // must always set an out argument.
            ASHelpProvider.GetInstance().GetFormHelpItem(xnHelpRootNode, key, out sReturn);

            return sReturn;
        }
        #endregion IASCallback implementation

        protected override void Dispose(bool disposing)
		{
			// components is disposed only on explicit disposal, not from a finalizer, and only
			// when it exists.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Support
		/// <summary>
		/// Localized text, positions and sizes come from the resource file rather than from this
		/// method. Each SetChildIndex call moves its control to index 0, so the last call wins:
		/// m_pbExpanded ends frontmost, then m_pbCollapsed, m_llTopTextLine and m_gbLine, with
		/// pnlAction behind them.
		/// </summary>
		private void InitializeComponent()
		{
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::GalmeTia.ObserverExtensions.ObsExtensionActionControl));
            this.pnlAction = new global::System.Windows.Forms.Panel();
            ((global::System.ComponentModel.ISupportInitialize)this.m_pbCollapsed).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_pbExpanded).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_llTopTextLine
            // 
            resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
            // 
            // m_pbCollapsed
            // 
            resources.ApplyResources(this.m_pbCollapsed, "m_pbCollapsed");
            // 
            // m_pbExpanded
            // 
            resources.ApplyResources(this.m_pbExpanded, "m_pbExpanded");
            // 
            // pnlAction
            // 
            resources.ApplyResources(this.pnlAction, "pnlAction");
            this.pnlAction.Name = "pnlAction";
            // 
            // ObsExtensionActionControl
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlAction);
            this.Name = "ObsExtensionActionControl";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.pnlAction, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            ((global::System.ComponentModel.ISupportInitialize)this.m_pbCollapsed).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.m_pbExpanded).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
