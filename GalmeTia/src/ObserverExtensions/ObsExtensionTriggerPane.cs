/*
 * Shows the editor for an observer extension trigger. It reads the extension name and the trigger
 * description from the trigger XML and has the embedded ObsExtensionTriggerControl load the
 * matching UI. Every load, save, clear and normalize call then goes to that control before the
 * base trigger pane, so the public LoadUI must run first.
 */
using GalmeTia;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml;


namespace GalmeTia.ObserverExtensions
{
	/// <summary>
	/// Summary description for ObsExtensionTriggerPane.
	/// </summary>
	public class ObsExtensionTriggerPane : GalmeTia.UC_base_trigger
	{
        private GalmeTia.AdvancedOptionsTriggerBase advancedOptionsTriggerBase1;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Embedded host for the extension UI; it keeps the loaded pane and its context.
        /// </summary>
        private GalmeTia.ObserverExtensions.ObsExtensionTriggerControl pnlExtension;

		public ObsExtensionTriggerPane()
		{
			InitializeComponent();
		}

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

            // Get the first child node: this is the trigger status identifier.
            // At this time we don't care that much about this.
            XmlNode triggerStatus = xnAction.SelectSingleNode("./child::*");

            // The first child element is taken as the trigger status node: in
            // <t><s><extension>Foo</extension></s></t> it is s, and the extension name read below
            // is Foo.
            if (triggerStatus == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Did not find any child node of " + xnAction.Name);
                return false;
            }

            // get the extension name
            XmlNode nodeExtName =
                triggerStatus.SelectSingleNode("./child::extension");

            if (nodeExtName == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,
                    "Unable to find the extension name node under the action element; inner text = " + triggerStatus.InnerXml);
                return false;
            }

            // Deserialization happens only after the extension name is found; a null result ends
            // the load with false and empty help text.
            ObsExtensionTrigger trigger = ObsExtensionTrigger.Deserialize(triggerStatus);
            if (trigger == null) return false;

            // The trigger label becomes the help text given to the caller, even if the UI load
            // below then fails.
            helpText = trigger.Label;

            // Actually load the UI. We will handle fallback within this method.
            return this.LoadUI(nodeExtName.InnerText, trigger);
        }

        private bool LoadUI(string extension, ObsExtensionTrigger trigger)
        {
            // Fallback to the default panel happens inside the control, so this returns false only
            // for an empty extension name.
            return this.pnlExtension.LoadUI(extension, trigger);
        }

        /// <summary>
        /// Once the UI is set up for this, this method can be accessed
        /// in order to get the help text. This allows the parent class
        /// to get access to the help items we generated when loading
        /// the XML. We use these because the extension can fill in
        /// specialized help for its various preferences, etc.
        /// </summary>
        /// <returns></returns>
        public string GetHelpText()
        {
            string helpText = string.Empty;
            try
            {
                // Before LoadUI, ExtensionPane is null and this call throws; the catch turns that,
                // and any error from the pane, into an empty string.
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
            // The control's result is ignored; the base pane's result is what the caller sees.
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
            this.advancedOptionsTriggerBase1 = new GalmeTia.AdvancedOptionsTriggerBase();
            this.pnlExtension = new GalmeTia.ObserverExtensions.ObsExtensionTriggerControl();
            this.SuspendLayout();
            // 
            // m_lblNextState
            // 
            this.m_lblNextState.TabIndex = 0;
            // 
            // statesSelAllCombBox1
            // 
            this.statesSelAllCombBox1.TabIndex = 1;
            // 
            // m_oConditions
            // 
            this.m_oConditions.Location = new System.Drawing.Point(5, 127);
            this.m_oConditions.TabIndex = 2;
            // 
            // m_oDescription
            // 
            this.m_oDescription.Location = new System.Drawing.Point(5, 180);
            this.m_oDescription.TabIndex = 10;
            // 
            // advancedOptionsTriggerBase1
            // 
            this.advancedOptionsTriggerBase1.BackColor = System.Drawing.SystemColors.Control;
            this.advancedOptionsTriggerBase1.ChildItemCount = 0;
            this.advancedOptionsTriggerBase1.CurrentNode = null;
            this.advancedOptionsTriggerBase1.FlipForBidi = true;
            this.advancedOptionsTriggerBase1.HasBeenFlipped = false;
            this.advancedOptionsTriggerBase1.Location = new System.Drawing.Point(5, 153);
            this.advancedOptionsTriggerBase1.Name = "advancedOptionsTriggerBase1";
            this.advancedOptionsTriggerBase1.Size = new System.Drawing.Size(307, 23);
            this.advancedOptionsTriggerBase1.TabIndex = 11;
            this.advancedOptionsTriggerBase1.Tag = "pn_obs_extension_trigger";
            // 
            // pnlExtension
            // 
            this.pnlExtension.BackColor = System.Drawing.SystemColors.Control;
            this.pnlExtension.ChildItemCount = 0;
            this.pnlExtension.CurrentNode = null;
            this.pnlExtension.Extension = null;
            this.pnlExtension.FlipForBidi = true;
            this.pnlExtension.HasBeenFlipped = false;
            this.pnlExtension.Location = new System.Drawing.Point(5, 53);
            this.pnlExtension.Name = "pnlExtension";
            this.pnlExtension.Size = new System.Drawing.Size(283, 64);
            this.pnlExtension.TabIndex = 12;
            this.pnlExtension.Tag = "pn_observer_extension_trigger";
            // 
            // ObsExtensionTriggerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScroll = true;
            this.ConditionsTopLocation = 127;
            this.Controls.Add(this.pnlExtension);
            this.Controls.Add(this.advancedOptionsTriggerBase1);
            this.DescriptionTopLocation = 180;
            this.Name = "ObsExtensionTriggerPane";
            this.Size = new System.Drawing.Size(441, 222);
            this.Tag = "pn_obs_extension_trigger";
            this.Controls.SetChildIndex(this.m_oDescription, 0);
            this.Controls.SetChildIndex(this.m_lblNextState, 0);
            this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
            this.Controls.SetChildIndex(this.m_oConditions, 0);
            this.Controls.SetChildIndex(this.advancedOptionsTriggerBase1, 0);
            this.Controls.SetChildIndex(this.pnlExtension, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
