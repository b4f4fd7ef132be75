/*
 * Extends the base trigger editor with one signature control, whose signature text and image are
 * read from and written to the trigger XML alongside the base fields. The constructor builds the
 * layout and then limits which signature types the control offers. Subclasses reach the control
 * through SignatureControl and can rename its XML elements by overriding the two node-name
 * properties. Check, load and save each handle the signature pair first and then call the base
 * class.
 */
namespace GalmeTia
{
    using System.ComponentModel;
    using System.Xml;

    /// <summary>
    /// Summary description for UC_base_trigger_with_signature.
    /// </summary>
    public class UC_base_trigger_with_signature : GalmeTia.UC_base_trigger
	{
        protected GalmeTia.SingleSignatureControl singleSignatureControl1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public UC_base_trigger_with_signature()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // This must follow InitializeComponent, which creates the control. A subclass
            // constructor runs after this one, so its own SetTypes call replaces this selection.
            this.singleSignatureControl1.SetTypes(false, false, false, true, false, false);
        }

        /// <summary>
        /// Exposes the control so derived editors can change its allowed types without reaching the
        /// protected field directly.
        /// </summary>
        public GalmeTia.SingleSignatureControl SignatureControl
        {
            get
            {
                return this.singleSignatureControl1;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalmeTia.UC_base_trigger_with_signature));
            this.singleSignatureControl1 = new GalmeTia.SingleSignatureControl();
            this.SuspendLayout();
            // 
            // statesSelAllCombBox1
            // 
            resources.ApplyResources(this.statesSelAllCombBox1, "statesSelAllCombBox1");
            // 
            // m_oConditions
            // 
            resources.ApplyResources(this.m_oConditions, "m_oConditions");
            // 
            // m_oDescription
            // 
            resources.ApplyResources(this.m_oDescription, "m_oDescription");
            // 
            // singleSignatureControl1
            // 
            this.singleSignatureControl1.ImageSignature = null;
            resources.ApplyResources(this.singleSignatureControl1, "singleSignatureControl1");
            this.singleSignatureControl1.Name = "singleSignatureControl1";
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.Tag = "ct_signature";
            // 
            // UC_base_trigger_with_signature
            // 
            resources.ApplyResources(this, "$this");
            this.ConditionsTopLocation = 289;
            this.Controls.Add(this.singleSignatureControl1);
            this.DescriptionTopLocation = 311;
            this.Name = "UC_base_trigger_with_signature";
            this.Tag = "pn_base_trigger";
            this.Controls.SetChildIndex(this.m_oDescription, 0);
            this.Controls.SetChildIndex(this.m_lblNextState, 0);
            this.Controls.SetChildIndex(this.statesSelAllCombBox1, 0);
            this.Controls.SetChildIndex(this.m_oConditions, 0);
            this.Controls.SetChildIndex(this.singleSignatureControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion


        /// <summary>
        /// Element name used for the signature by check, load and save alike, so overriding it
        /// changes all three together.
        /// </summary>
        protected virtual string SignatureNodeName
        {
            get
            {
                return "signature";
            }
        }

        protected virtual string ImageNodeName
        {
            get
            {
                return "image";
            }
        }

        #region ITriggerUC methods
        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            // SelectSingleNode returns just the first child element, so the signature element is
            // checked under the same node that load and save address with ./child::*[1].
            XmlNode oChildNode = xnIn.SelectSingleNode("./child::*");

            XmlNode xCheckElem;
            DataUtils.CheckAndAppendElement(oChildNode, SignatureNodeName, out xCheckElem);

            return base.CheckAndNormalizeXml(xnIn);
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            // Both values are emptied before the base clears its own fields, so no signature from
            // the previously edited trigger remains visible.
            this.singleSignatureControl1.Signature = "";
            this.singleSignatureControl1.ImageSignature = "";
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            LoadImageAndSignature(this.singleSignatureControl1, xnIn, "./child::*[1]", SignatureNodeName, ImageNodeName);
            return base.LoadFormEditor(xnIn);

        }

        public override int SaveFormEditor(XmlNode xnIn)
		{
            //Handle the image / signature pair
            SaveImageAndSignature(this.singleSignatureControl1, xnIn, "./child::*[1]", SignatureNodeName, ImageNodeName, null);

			return base.SaveFormEditor(xnIn);
		}
		#endregion
    }
}
