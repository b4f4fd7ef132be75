/*
 * Hosts an observer extension's trigger editor in a collapsible control and acts as that editor's
 * callback into the host. LoadUI loads the user control named by the trigger from the extension's
 * GUI assembly, or DefaultObsExtensionPanel if that fails, and keeps it in extensionPane. The
 * load, save and clear methods then copy the obs_extension_trigger/context text between the XML
 * and that pane, so they depend on LoadUI having run. The callback members give the pane logging,
 * help lookup, state updates and main-form visibility.
 */
using System;
using System.Xml;
using ASExtensionStub;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace GalmeTia.ObserverExtensions
{	
	/// <summary>
	/// Summary description for ObsExtensionTriggerControl.
	/// </summary>
	public class ObsExtensionTriggerControl :
		GalmeTia.CollapsibleControl, IASCallback
	{
        private string extension; // so user controls for actions can identify themselves...

        /// <summary>
        /// Null until LoadUI completes; once it is set, LoadUI treats the control as loaded and
        /// returns at once.
        /// </summary>
        private IExtensionPane extensionPane = null;

		/// <summary>
		/// Not assigned in this class, so Dispose has nothing to release through it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Receives the extension UI; the designer gives it 25 pixels of height, which the loading
        /// code replaces with the hosted control's height plus 10.
        /// </summary>
        private System.Windows.Forms.Panel pnlTrigger;
        private System.Windows.Forms.Label lblContext;

		public ObsExtensionTriggerControl()
		{
            InitializeComponent();
		}

		/// <summary>
        /// Loads the custom UI and passes it the extension pane.
        /// Returns false if the custom UI cannot be loaded.
		/// </summary>
		/// <param name="extension"></param>
		/// <param name="trigger"></param>
		/// <returns></returns>
        private bool LoadCustomUI(string extension, ObsExtensionTrigger trigger)
        {
            // First load the assembly stored in AS/Extensions/[Extension]/[Extension]GUI.dll
            // Currently we make some INSANELY dangerous assumptions about the GUI lib.
            // Notably, that it is named [Extension]Gui.dll and is inside of the AS directory
            string guiPath = ASConfig.GetExtensionPath() + @"\" + extension + @"\AS\" + extension + "GUI.dll";
            // For extension Bar the path resolves to <extension path>\Bar\AS\BarGUI.dll.
            Assembly guiLib = null;
            // Only file-not-found, file-load and bad-image failures are caught; each is logged at
            // the low level and turned into false so the caller uses the default panel.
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

            // Now load the UI from the class type named in the trigger
            object control = guiLib.CreateInstance(trigger.UiClassType);
            // A type name not present in the assembly makes CreateInstance return null, and both
            // casts then fail; a type that is only a UserControl or only an IExtensionPane is
            // rejected the same way.
            System.Windows.Forms.UserControl triggerControl = control as System.Windows.Forms.UserControl;
            IExtensionPane extensionPane = control as IExtensionPane;
            if (triggerControl == null || extensionPane == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to load the trigger UI of class type '" + trigger.UiClassType + "' in extension '" + guiPath + "'");
                return false;
            }

            // Set only once both casts pass, so extensionPane stays null after any failure here.
            this.extensionPane = extensionPane; // this is needed for easy interaction later.
            this.extensionPane.SetLocale(ASConfig.GetCurrentLanguage());
            this.pnlTrigger.Controls.Add(triggerControl);
            // A 200-pixel-high trigger control makes the panel 210 pixels high.
            this.pnlTrigger.Height = triggerControl.Height + 10;
            return true;
        }

        /// <summary>
		/// This will be called from the UI loading code for extensions.
		/// </summary>
		/// <param name="extension"></param>
		/// <param name="trigger"></param>
		/// <returns></returns>
        public bool LoadUI(string extension, ObsExtensionTrigger trigger)
        {
            // Any later call returns true and keeps the first pane, whatever extension or trigger
            // it passes.
            if (this.extensionPane != null) return true;    // we've already loaded, so why bother?
            // A null trigger or an empty extension name fails before the title is set or any pane
            // is created.
            if (string.IsNullOrEmpty(extension) || trigger == null)
            { 
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad input parameters: extension=" + extension);
                return false;
            }

            // The title joins label and extension, for example "On login - Bar", though the label
            // is hidden below.
            this.m_llTopTextLine.Text = trigger.Label + " - " + extension;

            // First try loading the custom UI. If that fails, use the default.
            if (!LoadCustomUI(extension, trigger))
            {
                // This fallback ensures extensionPane is set on every path that passes the input
                // check.
                DefaultObsExtensionPanel panel = new DefaultObsExtensionPanel();
                this.pnlTrigger.Controls.Add(panel);
                this.pnlTrigger.Height = panel.Height + 10;
                this.extensionPane = panel;
            }

            this.SetCollapsedFlag(false, true);
            // The collapse pictures, title and line are hidden so the hosted pane appears without
            // the collapsible header.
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
		/// In this case, for the observer extension trigger editor, we have to split
		/// it out and then pass it to the extension pane object.
		/// </summary>
		/// <param name="xnIn"></param>
		/// <returns> 1 for success </returns>
		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
            // The path is relative to xnIn, so the context must be in an obs_extension_trigger
            // child; if it is missing, the pane's context is left unchanged.
            XmlNode context = xnIn.SelectSingleNode("./obs_extension_trigger/context");
            if (context != null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_high, "Context = " + context.InnerText);
                // extensionPane is dereferenced without a check, so this runs only after LoadUI.
                this.extensionPane.SetContext(context.InnerText);
            }
			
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
            XmlNode context = xnIn.SelectSingleNode("./obs_extension_trigger/context");
            if (context == null) // it's not there. Hmmm. We need to check and normalize.
            {
                XmlNode test = xnIn.SelectSingleNode("./obs_extension_trigger");
                // The missing context is requested under obs_extension_trigger; if no node
                // results, the null check below skips the write.
                DataUtils.CheckAndAppendElement(test, "context", out context);
            }

            if (context != null)
            {
                string sContext = this.extensionPane.GetContext();
                LogUtils.Log.Write(LogUtils.Log.ll_high, "context = " + sContext);
                // Setting InnerText replaces all of the element's content with the pane's current
                // context.
                context.InnerText = sContext;
            }

			return base.SaveFormEditor(xnIn);
		}

        public override void ClearFormEditor(System.Xml.XmlNode xn)
        {
            // Base state is cleared before the pane's context is set to empty.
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
            XmlNode trigger;
            XmlNode context;
            // The trigger element comes first, then the context under it; the result is 1
            // regardless of what these calls produce.
            DataUtils.CheckAndAppendElement(xnIn, "obs_extension_trigger", out trigger);
            DataUtils.CheckAndAppendElement(trigger, "context", out context);

            return 1;
		}

        #region IASCallback implementation
        /// <summary>
        /// This method returns a pointer to the extension pane passed to Access Studio
        /// by the extension
        /// </summary>
        public IExtensionPane ExtensionPane
        {
            // Returns null before LoadUI; GetHelpText in the trigger pane relies on this property.
            get { return this.extensionPane; }
        }

		/// <summary>
		/// This indicates what extension (as defined in the values we get back
		/// from the Access Application) this backing code is linked to.
		/// It's set at LoadUI by the caller.
		/// </summary>
        public string Extension
        {
            // Only the caller sets this; the trigger pane's designer code assigns null.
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
		/// Allows us to show or hide the main form to play games.
		/// </summary>
		/// <param name="show"></param>
        public void ShowHideMainForm(bool show)
        {
            // Both branches use the single FrmAccessStudio instance.
            if (show) FrmAccessStudio.GetInstance().Show();
            else FrmAccessStudio.GetInstance().Hide();
        }

        public void WriteLog(int level, string log)
        {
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

            // The help text is whatever GetFormHelpItem assigns to the out argument.
            ASHelpProvider.GetInstance().GetFormHelpItem(xnHelpRootNode, key, out sReturn);

            return sReturn;
        }
        #endregion IASCallback implementation

        protected override void Dispose(bool disposing)
		{
			// Runs only for explicit disposal and only if components exists.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Support
		/// <summary>
		/// Positions and sizes are fixed here, with the panel at (3, 27) inside a 283 by 57
		/// control. Each SetChildIndex call moves its control to index 0, so m_pbExpanded ends
		/// frontmost, then m_pbCollapsed, m_llTopTextLine, m_gbLine and lblContext, with pnlTrigger
		/// furthest back.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlTrigger = new System.Windows.Forms.Panel();
            this.lblContext = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            this.m_gbLine.TabIndex = 3;
            // 
            // m_llTopTextLine
            // 
            this.m_llTopTextLine.TabIndex = 2;
            // 
            // m_pbCollapsed
            // 
            this.m_pbCollapsed.TabIndex = 0;
            // 
            // m_pbExpanded
            // 
            this.m_pbExpanded.TabIndex = 1;
            // 
            // pnlTrigger
            // 
            this.pnlTrigger.Location = new System.Drawing.Point(3, 27);
            this.pnlTrigger.Name = "pnlTrigger";
            this.pnlTrigger.Size = new System.Drawing.Size(259, 25);
            this.pnlTrigger.TabIndex = 5;
            // 
            // lblContext
            // 
            this.lblContext.Location = new System.Drawing.Point(0, 0);
            this.lblContext.Name = "lblContext";
            this.lblContext.Size = new System.Drawing.Size(100, 23);
            this.lblContext.TabIndex = 4;
            // 
            // ObsExtensionTriggerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblContext);
            this.Controls.Add(this.pnlTrigger);
            this.Name = "ObsExtensionTriggerControl";
            this.Size = new System.Drawing.Size(283, 57);
            this.Controls.SetChildIndex(this.pnlTrigger, 0);
            this.Controls.SetChildIndex(this.lblContext, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
