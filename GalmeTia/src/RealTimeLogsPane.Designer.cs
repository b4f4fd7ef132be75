using System.Windows.Forms;

namespace GalmeTia
{
    partial class RealTimeLogsPane 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealTimeLogsPane));
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_llClose = new System.Windows.Forms.LinkLabel();
            this.m_llCloseAll = new System.Windows.Forms.LinkLabel();
            this.m_llClear = new System.Windows.Forms.LinkLabel();
            this.m_llCopyToClipboard = new System.Windows.Forms.LinkLabel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.comboBox2 = new GalmeTia.AutoSizeComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new GalmeTia.AutoSizeComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.m_flpLogs = new System.Windows.Forms.FlowLayoutPanel();
            this.m_scContainer = new System.Windows.Forms.SplitContainer();
            this.m_lvNameValue = new System.Windows.Forms.ListView();
            this.m_chName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_chValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.m_scContainer.Panel1.SuspendLayout();
            this.m_scContainer.Panel2.SuspendLayout();
            this.m_scContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel2);
            this.panel1.Controls.Add(this.linkLabel4);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.m_llClose);
            this.flowLayoutPanel2.Controls.Add(this.m_llCloseAll);
            this.flowLayoutPanel2.Controls.Add(this.m_llClear);
            this.flowLayoutPanel2.Controls.Add(this.m_llCopyToClipboard);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // m_llClose
            // 
            resources.ApplyResources(this.m_llClose, "m_llClose");
            this.m_llClose.Name = "m_llClose";
            this.m_llClose.TabStop = true;
            this.m_llClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // m_llCloseAll
            // 
            resources.ApplyResources(this.m_llCloseAll, "m_llCloseAll");
            this.m_llCloseAll.Name = "m_llCloseAll";
            this.m_llCloseAll.TabStop = true;
            this.m_llCloseAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // m_llClear
            // 
            resources.ApplyResources(this.m_llClear, "m_llClear");
            this.m_llClear.Name = "m_llClear";
            this.m_llClear.TabStop = true;
            this.m_llClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // m_llCopyToClipboard
            // 
            resources.ApplyResources(this.m_llCopyToClipboard, "m_llCopyToClipboard");
            this.m_llCopyToClipboard.Name = "m_llCopyToClipboard";
            this.m_llCopyToClipboard.TabStop = true;
            this.m_llCopyToClipboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.DropDownHeight = 200;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label2.Name = "label2";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownHeight = 200;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Name = "label1";
            // 
            // m_flpLogs
            // 
            resources.ApplyResources(this.m_flpLogs, "m_flpLogs");
            this.m_flpLogs.BackColor = System.Drawing.Color.White;
            this.m_flpLogs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_flpLogs.Name = "m_flpLogs";
            this.m_flpLogs.TabStop = true;
            this.m_flpLogs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFlowLayoutMouseUp);
            // 
            // m_scContainer
            // 
            resources.ApplyResources(this.m_scContainer, "m_scContainer");
            this.m_scContainer.Name = "m_scContainer";
            // 
            // m_scContainer.Panel1
            // 
            this.m_scContainer.Panel1.Controls.Add(this.m_flpLogs);
            // 
            // m_scContainer.Panel2
            // 
            this.m_scContainer.Panel2.Controls.Add(this.m_lvNameValue);
            // 
            // m_lvNameValue
            // 
            this.m_lvNameValue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chName,
            this.m_chValue});
            resources.ApplyResources(this.m_lvNameValue, "m_lvNameValue");
            this.m_lvNameValue.FullRowSelect = true;
            this.m_lvNameValue.GridLines = true;
            this.m_lvNameValue.Name = "m_lvNameValue";
            this.m_lvNameValue.UseCompatibleStateImageBehavior = false;
            this.m_lvNameValue.View = System.Windows.Forms.View.Details;
            // 
            // m_chName
            // 
            resources.ApplyResources(this.m_chName, "m_chName");
            // 
            // m_chValue
            // 
            resources.ApplyResources(this.m_chValue, "m_chValue");
            // 
            // RealTimeLogsPane
            // 
            this.Controls.Add(this.m_scContainer);
            this.Controls.Add(this.panel1);
            this.Name = "RealTimeLogsPane";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.m_scContainer.Panel1.ResumeLayout(false);
            this.m_scContainer.Panel2.ResumeLayout(false);
            this.m_scContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel m_llClose;
        private System.Windows.Forms.LinkLabel m_llCloseAll;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.FlowLayoutPanel m_flpLogs;
        private System.Windows.Forms.LinkLabel m_llClear;
        private System.Windows.Forms.Label label1;
        private GalmeTia.AutoSizeComboBox comboBox1;
        private GalmeTia.AutoSizeComboBox comboBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl m_tbcParent;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel m_llCopyToClipboard;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.SplitContainer m_scContainer;
        private System.Windows.Forms.ListView m_lvNameValue;
        private ColumnHeader m_chName;
        private ColumnHeader m_chValue;
    }
}
