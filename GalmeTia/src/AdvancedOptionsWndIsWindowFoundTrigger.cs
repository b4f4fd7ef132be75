/*
 * Edits how a trigger polls for a window in XML: poll count, poll interval and whether the window
 * must be in the foreground, all kept as elements under the first child of the node given. Clear
 * resets these to count "0", interval "1" and foreground default "0". Load and Save move values
 * between the XML and the controls before the base class does its part. As in the console variant,
 * poll_count exists in the XML only while the count is non-zero.
 */
namespace GalmeTia
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Xml;

    public class AdvancedOptionsWndIsWindowFoundTrigger : AdvancedOptionsTriggerBase
    {
        private Label m_lblPollingInterval;
        private TextBox txtInterval;
        private Label m_lblMaxPollCount;
        private Label m_lblMaxPollCountDef;
        private TextBox txtCount;
        private Label m_lblWindowForeground;
        private YesNoComboBox yesNoComboBox2;
        private IContainer components = null;

        public AdvancedOptionsWndIsWindowFoundTrigger()
        {
            InitializeComponent();
        }

        public override void ClearFormEditor(XmlNode xn)
        {
            yesNoComboBox2.DefaultItem = "0";
            yesNoComboBox2.RefreshView();

            txtCount.Text = "0";
            txtInterval.Text = "1";
            base.ClearFormEditor(xn);
        }

        public override int LoadFormEditor(XmlNode xnIn)
        {
            XmlNode xn;

            // The count node is looked up before the other loads but applied only after them. If
            // it is missing, the box keeps its current text.
            xn = xnIn.SelectSingleNode("./child::*/poll_count");

            LoadBaseDropListWithXmlNode(yesNoComboBox2, xnIn, "./child::*/foreground_wnd", "0");
            LoadDecimalTextBoxWithXmlNode(txtInterval, xnIn, "./child::*/poll_interval");

            if (xn != null)
            {
                txtCount.Text = xn.InnerText;
            }

            return base.LoadFormEditor(xnIn);
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            string szCount;
            XmlNode root;
            XmlNode xn;

            szCount = txtCount.Text.Trim();

            root = xnIn.SelectSingleNode("./child::*");

            xn = xnIn.SelectSingleNode("./child::*/poll_count");

            // A trimmed empty or "0" count drops the element. For example, "10" creates or updates
            // poll_count with the text "10".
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

            SaveTextBoxWithDecimalXmlNode(txtInterval, xnIn, "./child::*", "poll_interval", "1");
            SaveBaseDropListWithXmlElem(yesNoComboBox2, xnIn, "./child::*", "foreground_wnd");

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWndIsWindowFoundTrigger));
            m_lblPollingInterval = new System.Windows.Forms.Label();
            txtInterval = new System.Windows.Forms.TextBox();
            m_lblMaxPollCount = new System.Windows.Forms.Label();
            m_lblMaxPollCountDef = new System.Windows.Forms.Label();
            txtCount = new System.Windows.Forms.TextBox();
            m_lblWindowForeground = new System.Windows.Forms.Label();
            yesNoComboBox2 = new YesNoComboBox();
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
            // m_lblMaxPollCount
            // 
            resources.ApplyResources(m_lblMaxPollCount, "m_lblMaxPollCount");
            m_lblMaxPollCount.Name = "m_lblMaxPollCount";
            // 
            // m_lblMaxPollCountDef
            // 
            resources.ApplyResources(m_lblMaxPollCountDef, "m_lblMaxPollCountDef");
            m_lblMaxPollCountDef.Name = "m_lblMaxPollCountDef";
            // 
            // txtCount
            // 
            resources.ApplyResources(txtCount, "txtCount");
            txtCount.Name = "txtCount";
            txtCount.Tag = "ct_poll_count";
            // 
            // m_lblWindowForeground
            // 
            resources.ApplyResources(m_lblWindowForeground, "m_lblWindowForeground");
            m_lblWindowForeground.Name = "m_lblWindowForeground";
            // 
            // yesNoComboBox2
            // 
            yesNoComboBox2.DefaultItem = "";
            resources.ApplyResources(yesNoComboBox2, "yesNoComboBox2");
            yesNoComboBox2.Name = "yesNoComboBox2";
            yesNoComboBox2.SelectedIndex = -1;
            yesNoComboBox2.SelectedItem = "";
            yesNoComboBox2.Tag = "ct_window_in_foreground";
            // 
            // AdvancedOptionsWndIsWindowFoundTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(yesNoComboBox2);
            this.Controls.Add(m_lblWindowForeground);
            this.Controls.Add(txtCount);
            this.Controls.Add(m_lblMaxPollCountDef);
            this.Controls.Add(m_lblMaxPollCount);
            this.Controls.Add(txtInterval);
            this.Controls.Add(m_lblPollingInterval);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWndIsWindowFoundTrigger";
            this.Controls.SetChildIndex(yesNoComboBox1, 0);
            this.Controls.SetChildIndex(m_gbLine, 0);
            this.Controls.SetChildIndex(m_llTopTextLine, 0);
            this.Controls.SetChildIndex(m_pbCollapsed, 0);
            this.Controls.SetChildIndex(m_pbExpanded, 0);
            this.Controls.SetChildIndex(m_lblPollingInterval, 0);
            this.Controls.SetChildIndex(txtInterval, 0);
            this.Controls.SetChildIndex(m_lblMaxPollCount, 0);
            this.Controls.SetChildIndex(m_lblMaxPollCountDef, 0);
            this.Controls.SetChildIndex(txtCount, 0);
            this.Controls.SetChildIndex(m_lblWindowForeground, 0);
            this.Controls.SetChildIndex(yesNoComboBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
