using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Contents of the "General" tab of the real time log viewer: the studio's own messages
    /// (parse results, errors of the state engine editor, messages of the data provider), one
    /// row each, newest last. A message of type Empty continues the entry above it: it is shown
    /// without a type, in the colour of that entry.
    /// </summary>
    public class GeneralTabPane : BidiControl
    {
        private System.Windows.Forms.ListView m_lvMessages;
        private System.Windows.Forms.ColumnHeader m_chType;
        private System.Windows.Forms.ColumnHeader m_chMessage;

        private System.ComponentModel.ComponentResourceManager m_resources;
        private Color m_clrLastEntry = SystemColors.WindowText;

        public GeneralTabPane()
        {
            InitializeComponent();
            // the names of the message types are kept with the layout
            m_resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralTabPane));
        }

        /// <summary>
        /// Appends a message; errors show in red, warnings in orange.
        /// </summary>
        public void AppendMsg(string sText, RealTimeLogViewer.LogType eLogType)
        {
            string sType = "";
            if (eLogType != RealTimeLogViewer.LogType.Empty)
            {
                sType = m_resources.GetString("LogType." + eLogType.ToString());
                if (eLogType == RealTimeLogViewer.LogType.Error)
                {
                    m_clrLastEntry = Color.Red;
                }
                else if (eLogType == RealTimeLogViewer.LogType.Warning)
                {
                    m_clrLastEntry = Color.DarkOrange;
                }
                else
                {
                    m_clrLastEntry = SystemColors.WindowText;
                }
            }
            ListViewItem item = new ListViewItem(sType);
            item.SubItems.Add(sText);
            item.ForeColor = m_clrLastEntry;
            m_lvMessages.Items.Add(item);
            item.EnsureVisible();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralTabPane));
            this.m_lvMessages = new System.Windows.Forms.ListView();
            this.m_chType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_chMessage = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // m_lvMessages
            // 
            this.m_lvMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chType,
            this.m_chMessage});
            resources.ApplyResources(this.m_lvMessages, "m_lvMessages");
            this.m_lvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvMessages.FullRowSelect = true;
            this.m_lvMessages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvMessages.Name = "m_lvMessages";
            this.m_lvMessages.UseCompatibleStateImageBehavior = false;
            this.m_lvMessages.View = System.Windows.Forms.View.Details;
            // 
            // m_chType
            // 
            resources.ApplyResources(this.m_chType, "m_chType");
            // 
            // m_chMessage
            // 
            resources.ApplyResources(this.m_chMessage, "m_chMessage");
            // 
            // GeneralTabPane
            // 
            this.Controls.Add(this.m_lvMessages);
            this.Name = "GeneralTabPane";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
