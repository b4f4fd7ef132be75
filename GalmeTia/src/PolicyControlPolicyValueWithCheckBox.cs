/*
 * Policy control that shows a boolean policy as one check box, stored with value type BooleanBit
 * as "1" for checked and "0" for unchecked. Init sets up the base policy fields and the label;
 * LoadPolicyValue, reached through BasePolicyControl.LoadFormEditor, parses the stored string, and
 * GetPolicyValueFromControl supplies SaveFormEditor. Each change of the box's checked state, by
 * the user or by code, raises CheckBoxChanged with the new state.
 */
#region Imported Types
using LogUtils;
using System;
using System.ComponentModel;
using System.Xml;
#endregion


namespace GalmeTia
{
    /// <summary>
    /// Summary description for PolicyControlPolicyValueWithCheckBox.
    /// </summary>
    public class PolicyControlPolicyValueWithCheckBox : BasePolicyControl
    {
        /// <summary>
        /// State the box returns to when ClearFormEditor runs.
        /// </summary>
        private bool m_bDefaultValue;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox m_chkPolicy;

        #region events
        public delegate void CheckBoxChangedHandler(bool bChecked);
        public event CheckBoxChangedHandler CheckBoxChanged;
        #endregion

        public PolicyControlPolicyValueWithCheckBox ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This overload is the one to use for this control: it fixes the value type to BooleanBit
        /// and sets the label text.
        /// </summary>
        public void Init(PolicyDataUtils.PolicyType pt, string sPolicyId, bool bDefValue, string sCheckBoxLabel)
        {
            Init(pt, PolicyDataUtils.PolicyValueType.BooleanBit, sPolicyId);

            m_bDefaultValue = bDefValue;

            m_chkPolicy.Text = sCheckBoxLabel;
        }

        /// <summary>
        /// Only resets the box to the default; the passed node is not read.
        /// </summary>
        public void ClearFormEditor(XmlNode xn)
        {
            if (m_bDefaultValue)
            {
                m_chkPolicy.Checked = true;
            }
            else
            {
                m_chkPolicy.Checked = false;
            }
        }

        /// <summary>
        /// Always returns 1. It raises CheckBoxChanged only if the checked state actually changes.
        /// </summary>
        public int CheckItem(bool bCheck)
        {
			m_chkPolicy.Checked = bCheck;
			return 1;
        }

        /// <summary>
        /// Returns 0 for null, empty or non-numeric input and leaves the box unchanged.
        /// </summary>
        public override int LoadPolicyValue(string sValue)
        {
            if (sValue == null || sValue.Length == 0)
            {
                Log.Write(Log.ll_low, "Passed value is empty or null");

                return 0;
            }

            try
            {
                int nVal = Convert.ToInt32(sValue);

                // Only exactly 1 checks the box. "1" checks it, while "0" or "2" clears it, and
                // "abc" throws in the conversion above and returns 0.
                return CheckItem(nVal == 1 ? true : false);
            }
            catch (System.Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception ex = " + ex.ToString());

                return 0;
            }
        }

        /// <summary>
        /// Never fails, so SaveFormEditor always goes on to write "1" or "0".
        /// </summary>
        public override int GetPolicyValueFromControl(out string sVal)
        {
            if (m_chkPolicy.Checked)
            {
                sVal = "1";
            }
            else
            {
                sVal = "0";
            }

            return 1;
        }

        public bool IsCheckBoxChecked
        {
            get { return m_chkPolicy.Checked; }
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Event is raised only when a handler is attached.
            if (CheckBoxChanged!= null)
            {
                CheckBoxChanged(m_chkPolicy.Checked);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyControlPolicyValueWithCheckBox));
            this.m_chkPolicy = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // m_chkPolicy
            // 
            resources.ApplyResources(this.m_chkPolicy, "m_chkPolicy");
            this.m_chkPolicy.Name = "m_chkPolicy";
            this.m_chkPolicy.UseVisualStyleBackColor = true;
            this.m_chkPolicy.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // PolicyControlPolicyValueWithCheckBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_chkPolicy);
            this.Name = "PolicyControlPolicyValueWithCheckBox";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
