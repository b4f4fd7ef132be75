/*
 * A user control shows which tasks have screens recorded under an XML node, and lists the names of
 * those screens for the selected task. Refresh stores the node and the application type.
 * GetTaskItems then tests each known screen suffix, joined to a per-application-type prefix taken
 * from AsObsAccProfileOverview, to build the task list. Selecting a task runs SetScreens, which
 * fills the non-selectable screens list. The Add, Edit and Delete buttons do not change the XML
 * themselves; they raise ButtonClicked with an OverviewEventArgs naming the action. SetButtonState
 * and the current selection decide which buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Collections;
using GalmeTia;
using GalmeTia.Wizard.SsoSiteSimpleSupport;


namespace TemplateSupport {
    /// <summary>
    /// User control to facilitate the 'Overview' tab to be completed for the
    ///  PS application type
    /// </summary>
    public class UCOvrVwListBox : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the last non-null node passed to Refresh; neither Refresh(null) nor ClearLists
        /// resets it.
        /// </summary>
        private System.Xml.XmlNode                                            m_xnScreens;
        /// <summary>
        /// Refers to the shared table that maps ApplicationType to an element-name prefix. A
        /// missing type gives null, which string concatenation treats as empty.
        /// </summary>
        private System.Collections.Hashtable                                  htAppTypeToNodePrefix = AsObsAccProfileOverview.htAppTypeToNodePrefix;
        /// <summary>
        /// Set by Refresh and read by GetNodeName, so SetScreens uses the application type from the
        /// latest non-null Refresh.
        /// </summary>
        private GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType m_atCur = ApplicationType.at_unknown;

        private static System.Collections.Hashtable htScreenSuffixToTaskType;
        private static System.Collections.Hashtable htTaskTypeToScreenSuffix;
        private static System.Collections.Hashtable htTaskDisplayName;
        /// <summary>
        /// Builds the lookup tables. The two suffix tables are inverses of each other and must be
        /// edited together, and every TaskType that can be produced needs a display name, or its
        /// item text is null.
        /// </summary>
        static UCOvrVwListBox() {
            htScreenSuffixToTaskType = new System.Collections.Hashtable(10);
            htTaskTypeToScreenSuffix = new System.Collections.Hashtable(10);
            htTaskDisplayName        = new System.Collections.Hashtable(10);

            htScreenSuffixToTaskType.Add("login_screen" ,       TaskType.logon);
            htScreenSuffixToTaskType.Add("change_pwd_screen",   TaskType.change_password);
            htScreenSuffixToTaskType.Add("automation_screen",   TaskType.automation);
            htScreenSuffixToTaskType.Add("logoff_screen",       TaskType.logoff);

            htTaskTypeToScreenSuffix.Add(TaskType.logon,            "login_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.change_password, "change_pwd_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.automation,       "automation_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.logoff,           "logoff_screen");

            htTaskDisplayName.Add(TaskType.logon,           "Logon");
            htTaskDisplayName.Add(TaskType.change_password,"Change password");
            htTaskDisplayName.Add(TaskType.logoff,          "Logoff");
            htTaskDisplayName.Add(TaskType.automation,      "Other tasks");
        }

        /// <summary>
        /// The list boxes bind DisplayMember to DisplayString and ValueMember to ValueObject. The
        /// base item uses its display text as its value, which is what screen entries rely on.
        /// </summary>
        private class ListBoxItem {
            protected string                              m_display;
            public string    DisplayString {
                get { return m_display; }
            }
            public object    ValueObject {
                get { return GetValueObject(); }
            }
            protected virtual object GetValueObject() {
                return DisplayString;
            }
            public ListBoxItem(string strDisplay) {
                m_display = strDisplay;
            }
            public ListBoxItem() {
                m_display = "";
            }
        }//private class ListBoxItem

        /// <summary>
        /// For example, TaskType.automation becomes an item whose value is the enum and whose text
        /// is "Other tasks".
        /// </summary>
        private class TaskListBoxItem : ListBoxItem {
            private TaskType m_value;
            protected override object GetValueObject() {
                return m_value;
            }
            public TaskListBoxItem(TaskType tt) {
                m_value   = tt;
                m_display = (string)htTaskDisplayName[tt];
            }
        }//private class ListBoxItem

        /// <summary>
        /// The TaskType value for the currently selected item in listBoxTasks.
        /// </summary>
        /// <seealso cref="GalmeTia.TaskType"/>
        public TaskType SelectedTaskType {
            // Precondition: a task must be selected, because index -1 makes the Items indexer
            // throw; listBoxTasks_SelectedIndexChanged checks this before reading.
            get {
                return (TaskType)( (TaskListBoxItem)listBoxTasks.Items[listBoxTasks.SelectedIndex]).ValueObject;
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBoxTasks;
        private System.Windows.Forms.ListBox listBoxScreens;
        private System.Windows.Forms.Label   tasksLabel;
        private System.Windows.Forms.Label   screensLabel;
        private System.Windows.Forms.Button  addBtn;
        private System.Windows.Forms.Button  delBtn;
        private System.Windows.Forms.Button  editBtn;
        public UCOvrVwListBox() {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the overview, showing the application tasks the customer has noted
        ///  with the screens
        /// </summary>
        /// <param name="xnScreens">The UserDefined|Screens node.  Pass NULL
        ///  to clear the list.</param>
        /// <param name="at">The Application type</param>
        /// <seealso cref="TaskType"/>
        public void Refresh(XmlNode xnScreens, ApplicationType at) {
            // Both lists are cleared first, so passing null empties the display but leaves the
            // stored node and type unchanged.
            listBoxScreens.Items.Clear();
            listBoxTasks.Items.Clear();
            if (null == xnScreens) {
                return;
            }
            m_atCur    = at;
            m_xnScreens = xnScreens;

            ArrayList alItems = GetTaskItems(xnScreens, at);
            foreach (ListBoxItem lbi in alItems) {
                listBoxTasks.Items.Add(lbi);
            }

            // Setting SelectedIndex may not raise SelectedIndexChanged, for example when an empty
            // list stays at -1. The direct call below makes sure the screens list and the buttons
            // are always updated.
            if (listBoxTasks.Items.Count > 0) {
                listBoxTasks.SelectedIndex = 0;
            } else {
                listBoxTasks.SelectedIndex = -1;
            }
            listBoxTasks_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Clears the contents of the list boxes
        /// </summary>
        public void ClearLists() {
            listBoxScreens.Items.Clear();
            listBoxTasks.Items.Clear();
        }
        /// <summary>
        /// Indicates whether this control is available for editing by the user.
        /// The add button enabled state indicates this.
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetButtonState(bool bEnable) {
            addBtn.Enabled = bEnable;
            SetEditAndDelBtns();
        }
        /// <summary>
        /// Builds an element name as prefix plus suffix: with prefix P, logon becomes "P" +
        /// "login_screen".
        /// </summary>
        private string GetNodeName(TaskType tt) {
            return htAppTypeToNodePrefix[m_atCur] + (string)htTaskTypeToScreenSuffix[tt];
        }
        private System.Collections.ArrayList GetTaskItems(XmlNode xnScreens, ApplicationType at){
            System.Collections.ArrayList alTaskItems = new System.Collections.ArrayList();
            // Tasks appear in the Hashtable's key enumeration order, not in the order they were
            // added. The XPath matches only grandchildren of xnScreens, while SetScreens searches
            // descendants at any depth.
            foreach (string strXmlName in htScreenSuffixToTaskType.Keys) {
                if (ContainsNode(xnScreens, "./child::*/child::" + htAppTypeToNodePrefix[at] + strXmlName)) {
                    alTaskItems.Add(new TaskListBoxItem((TaskType)htScreenSuffixToTaskType[strXmlName]));
                }
            }
            return alTaskItems;
        }
        private void SetScreens(TaskType tt) {
            listBoxScreens.Items.Clear();
            if (null == m_xnScreens) {
                return;
            }
            string         strNodeName = GetNodeName(tt);
            XmlNodeList    oSubScreens = m_xnScreens.SelectNodes("./descendant::" + strNodeName);
            XmlNode        oTmp;
            string         strName;

            foreach (XmlNode xn in oSubScreens) {
                // Each screen is shown by its name attribute; an element without one is listed as
                // "Name not given".
                oTmp  = xn.Attributes.GetNamedItem("name");
                if (null == oTmp) {
                    strName = "Name not given";
                } else {
                    strName = oTmp.Value;
                }
                listBoxScreens.Items.Add(new ListBoxItem(strName));
            }
        }
        /// <summary>
        /// Returns false for a null node or path; otherwise returns true when the XPath matches at
        /// least one node.
        /// </summary>
        private bool ContainsNode(XmlNode xnParent, string strChildXPath) {
            if (null == xnParent || null == strChildXPath) {
                return false;
            }
            return !( null == xnParent.SelectSingleNode(strChildXPath));
        }
        /// <summary>
        /// Edit and Delete are enabled only when Add is enabled, the task list is not empty and an
        /// item is selected, so SetButtonState(false) disables all three.
        /// </summary>
        private void SetEditAndDelBtns() {
            delBtn.Enabled  = (   addBtn.Enabled
                               && listBoxTasks.Items.Count > 0
                               && ( listBoxTasks.SelectedIndex != -1) );
            editBtn.Enabled = delBtn.Enabled;
        }



        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                if (components != null) {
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
        private void InitializeComponent() {
            this.listBoxTasks = new System.Windows.Forms.ListBox();
            this.listBoxScreens = new System.Windows.Forms.ListBox();
            this.tasksLabel = new System.Windows.Forms.Label();
            this.screensLabel = new System.Windows.Forms.Label();
            this.addBtn = new System.Windows.Forms.Button();
            this.delBtn = new System.Windows.Forms.Button();
            this.editBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxTasks
            // 
            this.listBoxTasks.DisplayMember = "DisplayString";
            this.listBoxTasks.FormattingEnabled = true;
            this.listBoxTasks.Location = new System.Drawing.Point(22, 21);
            this.listBoxTasks.Name = "listBoxTasks";
            this.listBoxTasks.Size = new System.Drawing.Size(175, 95);
            this.listBoxTasks.TabIndex = 0;
            this.listBoxTasks.ValueMember = "ValueObject";
            this.listBoxTasks.SelectedIndexChanged += new System.EventHandler(this.listBoxTasks_SelectedIndexChanged);
            // 
            // listBoxScreens
            // 
            this.listBoxScreens.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.listBoxScreens.DisplayMember = "DisplayString";
            this.listBoxScreens.FormattingEnabled = true;
            this.listBoxScreens.HorizontalScrollbar = true;
            this.listBoxScreens.Location = new System.Drawing.Point(203, 21);
            this.listBoxScreens.Name = "listBoxScreens";
            this.listBoxScreens.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxScreens.Size = new System.Drawing.Size(175, 95);
            this.listBoxScreens.TabIndex = 1;
            this.listBoxScreens.ValueMember = "ValueObject";
            // 
            // tasksLabel
            // 
            this.tasksLabel.AutoSize = true;
            this.tasksLabel.Location = new System.Drawing.Point(19, 5);
            this.tasksLabel.Name = "tasksLabel";
            this.tasksLabel.Size = new System.Drawing.Size(84, 13);
            this.tasksLabel.TabIndex = 2;
            this.tasksLabel.Text = "Tasks captured:";
            // 
            // screensLabel
            // 
            this.screensLabel.AutoSize = true;
            this.screensLabel.Location = new System.Drawing.Point(200, 5);
            this.screensLabel.Name = "screensLabel";
            this.screensLabel.Size = new System.Drawing.Size(94, 13);
            this.screensLabel.TabIndex = 3;
            this.screensLabel.Text = "Screens identified:";
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(22, 122);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(55, 23);
            this.addBtn.TabIndex = 4;
            this.addBtn.Text = "Add";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // delBtn
            // 
            this.delBtn.Location = new System.Drawing.Point(83, 122);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new System.Drawing.Size(55, 23);
            this.delBtn.TabIndex = 5;
            this.delBtn.Text = "Delete";
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_Click);
            // 
            // editBtn
            // 
            this.editBtn.Location = new System.Drawing.Point(142, 122);
            this.editBtn.Name = "editBtn";
            this.editBtn.Size = new System.Drawing.Size(55, 23);
            this.editBtn.TabIndex = 6;
            this.editBtn.Text = "Edit";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // UCOvrVwListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editBtn);
            this.Controls.Add(this.listBoxTasks);
            this.Controls.Add(this.listBoxScreens);
            this.Controls.Add(this.delBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.screensLabel);
            this.Controls.Add(this.tasksLabel);
            this.Name = "UCOvrVwListBox";
            this.Size = new System.Drawing.Size(400, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        /// <summary>
        /// Also called directly by Refresh with null arguments; the empty and no-selection case
        /// clears the screens list before SelectedTaskType can be read.
        /// </summary>
        private void listBoxTasks_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (0 == listBoxTasks.Items.Count || -1 == listBoxTasks.SelectedIndex) {
                listBoxScreens.Items.Clear();
                SetEditAndDelBtns();
                return;
            }
            SetScreens(SelectedTaskType);
            SetEditAndDelBtns();
        }
        /// <summary>
        /// Backing delegate for ButtonClicked, maintained by the custom add and remove accessors.
        /// </summary>
        private EventHandler ce;
        /// <summary>
        /// The buttons only report the requested action. The consumer decides what to do, typically
        /// by reading ActType and SelectedTaskType.
        /// </summary>
        private void addBtn_Click(object sender, System.EventArgs e) {
            OnButtonClicked(new OverviewEventArgs(ActionType.add));
        }



        private void editBtn_Click(object sender, System.EventArgs e) {
            OnButtonClicked(new OverviewEventArgs(ActionType.edit));
        }

        private void delBtn_Click(object sender, System.EventArgs e) {
            OnButtonClicked(new OverviewEventArgs(ActionType.delete));
        }
        /// <summary>
        /// Fired when the Add, Modify and Delete buttons are clicked
        /// </summary>
        public event EventHandler ButtonClicked {
            add { ce = (EventHandler)Delegate.Combine(ce, value); }
            remove { ce = (EventHandler)Delegate.Remove(ce, value); }
        }
        /// <summary>
        /// Indicates when one of the buttons in this control has
        ///  been clicked
        /// </summary>
        /// <param name="e"></param>
        protected void OnButtonClicked(OverviewEventArgs e) {
            if (ce != null) {
                ce(this, e); // Notify Consumers
            }
        }
    }/// <summary>
     /// Describes the class of the control used for displaying application tasks and
     ///  screens identified, with buttons that allow for user interaction.
     /// </summary>
}//namespace TemplateSupport
