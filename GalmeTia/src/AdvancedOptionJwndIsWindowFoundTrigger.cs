/*
 * Edits the polling settings of a trigger: a poll count and a poll interval, each kept as a child
 * element under the first child element of the node passed in. Clear, Load and Save each handle
 * these two text boxes first and then call the base class, so the base class's queue-actions
 * setting is handled on the same node in the same call. A count of "0" or an empty count is stored
 * as no poll_count element at all.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Advenced options of the is-window-present trigger
    /// </summary>
    public class AdvancedOptionJwndIsWindowFoundTrigger : AdvancedOptionsTriggerBase
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblPollInterval;
        private Label m_lblMaxPollCount;
        private TextBox txtInterval;
        private TextBox txtCount;
        public AdvancedOptionJwndIsWindowFoundTrigger()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The count shows "0", which Save treats as "no element", and the interval shows "1", the
        /// same value Save passes to its helper.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            txtCount.Text = "0";
            txtInterval.Text = "1";
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            XmlNode xn;
            // Load poll_count
            if ((xn = xnIn.SelectSingleNode("./child::*/poll_count")) != null)
                txtCount.Text = xn.InnerText;

            LoadDecimalTextBoxWithXmlNode(txtInterval, xnIn, "./child::*/poll_interval");
            
            // The result is whatever the base class returns; the base version shown returns 1.
            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            XmlNode xnRoot;
            XmlNode xn;

            string val = txtCount.Text.Trim();
            xnRoot = xnIn.SelectSingleNode("./child::*");

            xn = xnIn.SelectSingleNode("./child::*/poll_count");
            // A count that is empty or exactly "0" after trimming removes any existing poll_count
            // element. For example, " 0 " trims to "0" and removes it, while "00" is not equal to
            // "0" and is saved as "00".
            if (val.Length == 0 || val == "0")
            {
                if (xn != null)
                {
                    xn.ParentNode.RemoveChild(xn);
                }
            }

            if (val.Length > 0 && val != "0")
            {
                // For any other count, the element is obtained through CheckAndAppendElement under
                // the first child and its text is set. For example, "5" produces poll_count with
                // the text 5.
                DataUtils.CheckAndAppendElement(xnRoot, "poll_count", out xn);
                xn.InnerText = val;
            }


            // The interval goes through the decimal helper with "1", the same value that Clear
            // puts in the box.
            SaveTextBoxWithDecimalXmlNode(txtInterval, xnIn, "./child::*", "poll_interval", "1");
            return base.SaveFormEditor(xnIn);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedOptionJwndIsWindowFoundTrigger));
            this.m_lblPollInterval = new System.Windows.Forms.Label();
            this.m_lblMaxPollCount = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.txtCount = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // yesNoComboBox1
            // 
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_lblPollInterval
            // 
            resources.ApplyResources(this.m_lblPollInterval, "m_lblPollInterval");
            this.m_lblPollInterval.Name = "m_lblPollInterval";
            // 
            // m_lblMaxPollCount
            // 
            resources.ApplyResources(this.m_lblMaxPollCount, "m_lblMaxPollCount");
            this.m_lblMaxPollCount.Name = "m_lblMaxPollCount";
            // 
            // txtInterval
            // 
            resources.ApplyResources(this.txtInterval, "txtInterval");
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Tag = "ct_poll_interval";
            // 
            // txtCount
            // 
            resources.ApplyResources(this.txtCount, "txtCount");
            this.txtCount.Name = "txtCount";
            this.txtCount.Tag = "ct_poll_count";
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lblPollInterval);
            this.Controls.Add(this.m_lblMaxPollCount);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.txtCount);
            this.Name = "AdvancedOptionJwndIsWindowFoundTrigger";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.txtCount, 0);
            this.Controls.SetChildIndex(this.txtInterval, 0);
            this.Controls.SetChildIndex(this.m_lblMaxPollCount, 0);
            this.Controls.SetChildIndex(this.m_lblPollInterval, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
