using GalmeTia;
using System.Windows.Forms;
using System.Xml;


namespace GalmeTia.ObserverExtensions
{
	/// <summary>
	/// Pane of an observer extension's action: the extension's own panel (or the default one when
	/// the extension has no GUI) edits the action's context. The action sibling of
	/// ObsExtensionTriggerPane.
	/// </summary>
	public class ObsExtensionActionPane : GalmeTia.BaseAction
	{
		private System.ComponentModel.IContainer components = null;
        private GalmeTia.ObserverExtensions.ObsExtensionActionControl pnlExtension;

		public ObsExtensionActionPane()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads the extension's panel for the action in xn; helpText gets the action's label.
		/// Returns false when the node does not name an extension action.
		/// </summary>
		public bool LoadUI(XmlNode xn, out string helpText)
		{
			helpText = string.Empty;
            XmlNode xnAction = xn.SelectSingleNode(".");
            if (xnAction == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_medium,
                    "Couldn't get action node of the xml");
                return false;
            }

            // The first child node is the obs_extension_action element.
            XmlNode actionStatus = xnAction.SelectSingleNode("./child::*");

            if (actionStatus == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Did not find any child node of " + xnAction.Name);
                return false;
            }

            // get the extension name
            XmlNode nodeExtName =
                actionStatus.SelectSingleNode("./child::extension");

            if (nodeExtName == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to find the extension name node under the action element; inner text = " + actionStatus.InnerXml);
                return false;
            }

            ObsExtensionAction action = ObsExtensionAction.Deserialize(actionStatus);
            if (action == null) return false;

            helpText = action.Label;

            // Actually load the UI. The control falls back to the default panel itself.
            return this.pnlExtension.LoadUI(nodeExtName.InnerText, action);
        }

        /// <summary>
        /// The help text of the extension's panel, once LoadUI has set it up; empty when the panel
        /// gives none.
        /// </summary>
        public string GetHelpText()
        {
            string helpText = string.Empty;
            try
            {
                helpText = this.pnlExtension.ExtensionPane.GetHelpText();
            }
            catch
            {
                helpText = string.Empty; // don't fret; we're falling back anyway,
            }

            return helpText;
        }

		public override int LoadFormEditor(System.Xml.XmlNode xnIn)
		{
            this.pnlExtension.LoadFormEditor(xnIn);

			return base.LoadFormEditor (xnIn);
		}

        public override int SaveFormEditor(XmlNode xnIn)
        {
            LogUtils.Log.Write(LogUtils.Log.ll_high, "START");

            this.pnlExtension.SaveFormEditor(xnIn);
            return base.SaveFormEditor(xnIn);
        }

        public override void ClearFormEditor(System.Xml.XmlNode xn)
		{
            this.pnlExtension.ClearFormEditor(xn);
			base.ClearFormEditor (xn);
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
            this.pnlExtension.CheckAndNormalizeXml(xnIn);
            return base.CheckAndNormalizeXml (xnIn);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer Support
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObsExtensionActionPane));
            this.pnlExtension = new GalmeTia.ObserverExtensions.ObsExtensionActionControl();
            this.SuspendLayout();
            // 
            // pnlExtension
            // 
            this.pnlExtension.ChildItemCount = 0;
            this.pnlExtension.Extension = null;
            resources.ApplyResources(this.pnlExtension, "pnlExtension");
            this.pnlExtension.Name = "pnlExtension";
            this.pnlExtension.Tag = "pn_observer_extension_action";
            // 
            // ObsExtensionActionPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlExtension);
            this.DescriptionTopLocation = 90;
            this.Name = "ObsExtensionActionPane";
            this.Tag = "pn_obs_extension_action";
            this.Controls.SetChildIndex(this.pnlExtension, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
