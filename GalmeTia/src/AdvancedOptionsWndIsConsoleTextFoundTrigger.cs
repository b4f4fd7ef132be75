/*
 * Edits the polling options of a trigger held in XML: a poll count and a poll interval, both
 * stored as elements under the first child of the node given. Clear resets the boxes to count "0"
 * and interval "1", Load copies stored values in, and Save writes them back. Each of these then
 * calls the base class. The count is optional in the XML.
 */
namespace GalmeTia
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;

    public class AdvancedOptionsWndIsConsoleTextFoundTrigger : AdvancedOptionsTriggerBase
    {
        private Label m_lblPollingInterval;
        private TextBox txtInterval;
        private Label m_lblPollCount;
        private TextBox txtCount;
        private Label m_lblDefPollCount;
        private IContainer components = null;

        public AdvancedOptionsWndIsConsoleTextFoundTrigger()
        {
            InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            txtCount.Text = "0";
            txtInterval.Text = "1";
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            XmlNode xn;

            xn = xnIn.SelectSingleNode("./child::*/poll_count");

            if (xn != null)
            {
                // The count text is copied as it stands, with no number check. A missing element
                // leaves the box unchanged.
                txtCount.Text = xn.InnerText;
            }

            LoadDecimalTextBoxWithXmlNode(txtInterval, xnIn, "./child::*/poll_interval");

            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            string szCount;
            string szInterval;
            XmlNode root;
            XmlNode xn;

            szCount = txtCount.Text.Trim();
            szInterval = txtInterval.Text.Trim();

            root = xnIn.SelectSingleNode("./child::*");

            xn = xnIn.SelectSingleNode("./child::*/poll_count");

            // An empty or "0" count means no poll_count element, so an existing one is removed.
            // For example, "  " or "0" removes it, while " 5 " is trimmed and stored as "5".
            if (szCount.Length == 0 || szCount == "0")
            {
                if (xn != null)
                {
                    xn.ParentNode.RemoveChild(xn);
                }
            }

            if (szCount.Length > 0 && szCount != "0")
            {
                DataUtils.CheckAndAppendElement(root, "poll_count", out xn);
                xn.InnerText = szCount;
            }

            // The interval goes through the decimal helper with "1" passed, the same value Clear
            // puts in the box.
            SaveTextBoxWithDecimalXmlNode(txtInterval, xnIn, "./child::*", "poll_interval", "1");

            return base.SaveFormEditor(xnIn);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWndIsConsoleTextFoundTrigger));
            m_lblPollingInterval = new System.Windows.Forms.Label();
            txtInterval = new System.Windows.Forms.TextBox();
            m_lblPollCount = new System.Windows.Forms.Label();
            txtCount = new System.Windows.Forms.TextBox();
            m_lblDefPollCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // yesNoComboBox1
            // 
            resources.ApplyResources(yesNoComboBox1, "yesNoComboBox1");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(m_gbLine, "m_gbLine");
            // 
            // m_lblPollingInterval
            // 
            resources.ApplyResources(m_lblPollingInterval, "m_lblPollingInterval");
            m_lblPollingInterval.Name = "m_lblPollingInterval";
            // 
            // txtInterval
            // 
            resources.ApplyResources(txtInterval, "txtInterval");
            txtInterval.Name = "txtInterval";
            txtInterval.Tag = "ct_poll_interval";
            // 
            // m_lblPollCount
            // 
            resources.ApplyResources(m_lblPollCount, "m_lblPollCount");
            m_lblPollCount.Name = "m_lblPollCount";
            // 
            // txtCount
            // 
            resources.ApplyResources(txtCount, "txtCount");
            txtCount.Name = "txtCount";
            txtCount.Tag = "ct_poll_count";
            // 
            // m_lblDefPollCount
            // 
            resources.ApplyResources(m_lblDefPollCount, "m_lblDefPollCount");
            m_lblDefPollCount.Name = "m_lblDefPollCount";
            // 
            // AdvancedOptionsWndIsConsoleTextFoundTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(m_lblDefPollCount);
            this.Controls.Add(txtCount);
            this.Controls.Add(m_lblPollCount);
            this.Controls.Add(txtInterval);
            this.Controls.Add(m_lblPollingInterval);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWndIsConsoleTextFoundTrigger";
            this.Controls.SetChildIndex(yesNoComboBox1, 0);
            this.Controls.SetChildIndex(m_gbLine, 0);
            this.Controls.SetChildIndex(m_llTopTextLine, 0);
            this.Controls.SetChildIndex(m_pbCollapsed, 0);
            this.Controls.SetChildIndex(m_pbExpanded, 0);
            this.Controls.SetChildIndex(m_lblPollingInterval, 0);
            this.Controls.SetChildIndex(txtInterval, 0);
            this.Controls.SetChildIndex(m_lblPollCount, 0);
            this.Controls.SetChildIndex(txtCount, 0);
            this.Controls.SetChildIndex(m_lblDefPollCount, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
