/*
 * Base user control for editing one policy value stored in an XML policy document. Init records
 * the policy type, value type and policy id, and ExtractAndSetItemId can add an item id read from
 * an XML node. LoadFormEditor finds the matching policy object in the input node's owner document
 * through PolicyDataUtils.PolicyOverrider, reads its value as a string and passes it to the
 * virtual LoadPolicyValue. SaveFormEditor works the other way: it asks the virtual
 * GetPolicyValueFromControl for a string and writes it back with SetPolicyObject. Derived controls
 * override those two virtuals, because the base versions return 0 and so make both paths fail.
 * Methods report success as 1 and failure as 0.
 */
#region Imported Types
using LogUtils;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
#endregion


namespace GalmeTia
{
    /// <summary>
    /// Summary description for UserControl1.
    /// </summary>
    public class BasePolicyControl : BidiControl
    {
        /// <summary>
        /// Value and policy types are set only through Init and are passed to every PolicyOverrider
        /// lookup and write.
        /// </summary>
        private PolicyDataUtils.PolicyValueType m_pvtValue;
        private PolicyDataUtils.PolicyType m_ptValue;
        private string m_sPolicyId = null;
        /// <summary>
        /// Optional item id, set directly or by ExtractAndSetItemId; it is passed along with the
        /// policy id to select the policy object, and stays null until one of those sets it.
        /// </summary>
        private string m_sItemId;

        private System.ComponentModel.IContainer components = null;

        public BasePolicyControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before LoadFormEditor or SaveFormEditor, since both read these fields to find
        /// the policy object.
        /// </summary>
        public void Init(PolicyDataUtils.PolicyType pt, PolicyDataUtils.PolicyValueType pvt, string sPolicyId)
        {
            m_ptValue = pt;
            m_pvtValue = pvt;
            m_sPolicyId = sPolicyId;
        }

        public PolicyDataUtils.PolicyValueType CurPolicyValueType
        {
            get { return m_pvtValue; }
        }

        public PolicyDataUtils.PolicyType CurPolicyType
        {
            get { return m_ptValue; }
        }

        public string PolicyId
        {
            get { return m_sPolicyId; }
        }

        public string ItemId
        {
            get { return m_sItemId; }
            set { m_sItemId = value; }
        }

        /// <summary>
        /// Returns 0 and leaves ItemId unchanged when the node is null, the XPath matches nothing
        /// or the matched node has empty text; otherwise it stores that text and returns 1.
        /// </summary>
        public virtual int ExtractAndSetItemId(XmlNode xnIn, string sXPath)
        {
            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode is null");

                return 0;
            }

            XmlNode xnId = xnIn.SelectSingleNode(sXPath);

            if (xnId == null)
            {
                Log.Write(Log.ll_low, "Didn't find the item with xpath = " + sXPath);

                return 0;
            }

            // InnerText joins the text of every descendant, so an element with nested children
            // yields their text run together.
            string sId = xnId.InnerText;

            if (sId == null || sId.Length == 0)
            {
                Log.Write(Log.ll_low, "Id is missing");

                return 0;
            }

            ItemId = sId;
            
            return 1;
        }

        /// <summary>
        /// Base version always returns 0; derived classes decide what it loads.
        /// </summary>
        public virtual int LoadPolicyValueFromXml(XmlNode xnIn )
        {
            return 0;
        }

        /// <summary>
        /// Returns 1 when no policy object exists yet, so an editor that has never been saved still
        /// opens without error.
        /// </summary>
        public int LoadFormEditor(XmlNode xnIn )
        {
            // We may need to take differnet actions dependeding on where the enforce policy comes from
            // and where the value is stored
            //
            // Hence, first get the PolicyNode and find out where the enforce policy comes from and where the value is stored

            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode is null");

                return 0;
            }

            if (xnIn.OwnerDocument == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode's parent document is null");
                return 0;
            }

            // The lookup searches the whole owner document, not only the passed node, keyed by
            // type, policy id and item id.
            XmlNode xnPolicy = PolicyDataUtils.PolicyOverrider.GetPolicyObject(xnIn.OwnerDocument, this.CurPolicyType, this.PolicyId, this.ItemId );
            int nRet = 0;
            if (xnPolicy == null)
            {
                Log.Write(Log.ll_high, "Did not find any policy-object for policy-id = " + this.PolicyId);

                // its not an error; because the policy-object may not exist the first time
                return 1;
            }

            string sValue;

            // Only a return of exactly 1 counts as success here; any other value makes
            // LoadFormEditor fail.
            nRet =  PolicyDataUtils.PolicyOverrider.GetPolicyObjectValue(xnPolicy, 
                                                                        this.CurPolicyType,
                                                                        this.PolicyId,
                                                                        this.ItemId,
                                                                        CurPolicyValueType,
                                                                        out sValue);

            if (nRet != 1)
            {
                Log.Write(Log.ll_low, "Failed to retrieve the policy value, even though the policy-object existed for policy-id = " + this.PolicyId);
                return 0;
            }

            //
            // Set the value in the UI
            //
            nRet = LoadPolicyValue(sValue);
            // Failure here usually means a derived LoadPolicyValue rejected the string, or the
            // base version was not overridden.
            if (nRet != 1)
            {
                Log.Write(Log.ll_low, "Failed to set the value = " + sValue);
                return 0;
            }

            return nRet;
        }

        /// <summary>
        /// Base version returns 0, so LoadFormEditor fails on any policy object it finds unless a
        /// derived class overrides this.
        /// </summary>
        public virtual int LoadPolicyValue(string sValue)
        {
            return 0;
        }

        /// <summary>
        /// Base version returns an empty string and 0, which makes SaveFormEditor stop before
        /// writing.
        /// </summary>
        public virtual int GetPolicyValueFromControl(out string sVal)
        {
            sVal = "";
            return 0;
        }

        /// <summary>
        /// Returns 0 for a null node, a node without an owner document or a control that cannot
        /// produce a value; otherwise it returns whatever SetPolicyObject returns.
        /// </summary>
        public int SaveFormEditor(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode is null");

                return 0;
            }

            if (xnIn.OwnerDocument == null)
            {
                Log.Write(Log.ll_low, "Passed XmlNode's parent document is null");
                return 0;
            }

            string sValue;
            int nRet = GetPolicyValueFromControl(out sValue);

            // Unlike the load path, any nonzero result counts as success here.
            if (nRet == 0)
            {
                Log.Write(Log.ll_low, "GetPolicyValueFromControl returned error");
                return 0;
            }

            // The value is written into the owner document of the passed node, not into the node
            // itself.
            nRet = PolicyDataUtils.PolicyOverrider.SetPolicyObject(xnIn.OwnerDocument, this.CurPolicyType, this.PolicyId, this.ItemId, this.CurPolicyValueType, sValue);

            return nRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(416, 150);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
