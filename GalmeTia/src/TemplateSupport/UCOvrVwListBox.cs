/*
 * A user control that lists which task kinds are present in an application's screen XML and, for
 * the selected task, the names of its screens, with add, delete and edit buttons that raise one
 * shared event. Refresh stores the screens node and application type, builds the task list from
 * the static suffix tables combined with a per-type name prefix, and selects the first task. Each
 * selection change then rebuilds the screen list and recomputes the edit and delete buttons.
 * Button clicks reach ButtonClicked as OverviewEventArgs carrying add, delete or edit, and any
 * change to the XML is left to subscribers.
 */
namespace GalmeTia.TemplateSupport
{
    using GalmeTia;
    using GalmeTia.TemplateSupport;
    using static GalmeTia.Wizard.SsoSiteSimpleSupport;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public class UCOvrVwListBox : BidiControl
    {
        private FlowLayoutPanel flowLayoutPanel1;
        private IContainer components;
        private ListBox listBoxTasks;
        private ListBox listBoxScreens;
        private Label tasksLabel;
        private Label screensLabel;
        private Button addBtn;
        private Button delBtn;
        private Button editBtn;
        private EventHandler buttonClickedHandler;
        /// <summary>
        /// Set only by Refresh when it gets a non-null node; SetScreens reads it, so the screen
        /// list stays empty until that has happened.
        /// </summary>
        private XmlNode m_xnScreens;
        /// <summary>
        /// Starts as at_unknown; GetNodeName looks this value up in the prefix table, and a missing
        /// entry gives null, so concatenation then uses the suffix alone.
        /// </summary>
        private ApplicationType m_atCur;
        private static Hashtable htScreenSuffixToTaskType;
        private static Hashtable htTaskTypeToScreenSuffix;
        private static Hashtable htTaskDisplayName;
        private Hashtable htAppTypeToNodePrefix;

        /// <summary>
        /// Subscribers get every button click through this one event and tell the buttons apart by
        /// the ActionType in OverviewEventArgs.
        /// </summary>
        public event EventHandler ButtonClicked
        {
            add
            {
                EventHandler handler2;
                EventHandler current = this.buttonClickedHandler;
                do
                {
                    handler2 = current;
                    // Lock-free add: if another thread swapped the delegate between the read and
                    // the exchange, CompareExchange returns the newer value and the loop retries
                    // against it.
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler2, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.buttonClickedHandler, handler3, handler2);
                }
                while (current != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler current = this.buttonClickedHandler;
                do
                {
                    handler2 = current;
                    // Same retry loop as add, so a concurrent add or remove is never lost.
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler2, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.buttonClickedHandler, handler3, handler2);
                }
                while (current != handler2);
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so the display names below are fetched from the
        /// resource provider a single time and shared by all instances. Hashtable.Add throws on a
        /// duplicate key, so each suffix and each task type may appear only once per table.
        /// </summary>
        static UCOvrVwListBox()
        {
            htScreenSuffixToTaskType = new Hashtable(10);
            htTaskTypeToScreenSuffix = new Hashtable(10);
            htTaskDisplayName = new Hashtable(10);
            // These two tables must stay exact inverses; GetTaskItems reads the first and
            // GetNodeName reads the second.
            htScreenSuffixToTaskType.Add("login_screen", TaskType.logon);
            htScreenSuffixToTaskType.Add("change_pwd_screen", TaskType.change_password);
            htScreenSuffixToTaskType.Add("automation_screen", TaskType.automation);
            htScreenSuffixToTaskType.Add("logoff_screen", TaskType.logoff);
            htTaskTypeToScreenSuffix.Add(TaskType.logon, "login_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.change_password, "change_pwd_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.automation, "automation_screen");
            htTaskTypeToScreenSuffix.Add(TaskType.logoff, "logoff_screen");
            htTaskDisplayName.Add(TaskType.logon, ASResourceProvider.GetInstance().GetString("AS_RES_Logon"));
            htTaskDisplayName.Add(TaskType.change_password, ASResourceProvider.GetInstance().GetString("AS_RES_ChangePassword"));
            htTaskDisplayName.Add(TaskType.logoff, ASResourceProvider.GetInstance().GetString("AS_RES_Logoff"));
            htTaskDisplayName.Add(TaskType.automation, ASResourceProvider.GetInstance().GetString("AS_RES_OtherTasks"));
        }

        public UCOvrVwListBox()
        {
            this.m_atCur = ApplicationType.at_unknown;
            // Holds the same table object as SimpleSupportMainForm (the access profile overview), so
            // both see the same prefix for each application type.
            this.htAppTypeToNodePrefix = SimpleSupportMainForm.htAppTypeToNodePrefix;
            this.InitializeComponent();
        }

        /// <summary>
        /// The three click handlers only forward an action type; the control itself never edits the
        /// XML.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            this.OnButtonClicked(new OverviewEventArgs(ActionType.add));
        }

        /// <summary>
        /// Returns false for a null parent or a null path instead of throwing.
        /// </summary>
        private bool ContainsNode(XmlNode xnParent, string strChildXPath)
        {
            return ((((xnParent != null) && (null != strChildXPath)) && (null != xnParent.SelectSingleNode(strChildXPath))));
        }

        private void delBtn_Click(object sender, EventArgs e)
        {
            this.OnButtonClicked(new OverviewEventArgs(ActionType.delete));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void editBtn_Click(object sender, EventArgs e)
        {
            this.OnButtonClicked(new OverviewEventArgs(ActionType.edit));
        }

        /// <summary>
        /// Adds one TaskListBoxItem per known suffix for which at least one matching element
        /// exists, so a task appears at most once however many screens it has. Example: if the
        /// prefix for at is P and xnScreens has a grandchild element named P + "logoff_screen", the
        /// list gets a single logoff item. If at has no prefix entry, the lookup gives null and the
        /// path tests the bare suffix.
        /// </summary>
        private ArrayList GetTaskItems(XmlNode xnScreens, ApplicationType at)
        {
            ArrayList list = new ArrayList();
            foreach (string str in htScreenSuffixToTaskType.Keys)
            {
                // Checks only grandchildren of xnScreens. With prefix P this tests for an element
                // named P + "login_screen". Items come in Hashtable key order, not the order added
                // above.
                if (this.ContainsNode(xnScreens, "./child::*/child::" + ((string) this.htAppTypeToNodePrefix[at]) + str))
                {
                    list.Add(new TaskListBoxItem((TaskType) htScreenSuffixToTaskType[str]));
                }
            }
            return list;
        }

        private string GetNodeName(TaskType tt)
        {
            // Uses m_atCur, so it depends on the type stored by the last Refresh with a non-null
            // node.
            return (((string) this.htAppTypeToNodePrefix[this.m_atCur]) + ((string) htTaskTypeToScreenSuffix[tt]));
        }

        /// <summary>
        /// Layout, text and positions come from the resource file through ApplyResources. Both
        /// lists bind DisplayMember and ValueMember to the ListBoxItem properties, and the screen
        /// list has SelectionMode.None, so the user cannot select anything in it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCOvrVwListBox));
            this.listBoxTasks = new ListBox();
            this.listBoxScreens = new ListBox();
            this.tasksLabel = new Label();
            this.screensLabel = new Label();
            this.addBtn = new Button();
            this.delBtn = new Button();
            this.editBtn = new Button();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.listBoxTasks.DisplayMember = "DisplayString";
            this.listBoxTasks.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxTasks, "listBoxTasks");
            this.listBoxTasks.Name = "listBoxTasks";
            this.listBoxTasks.ValueMember = "ValueObject";
            this.listBoxTasks.SelectedIndexChanged += new EventHandler(this.listBoxTasks_SelectedIndexChanged);
            this.listBoxScreens.BackColor = SystemColors.InactiveBorder;
            this.listBoxScreens.DisplayMember = "DisplayString";
            this.listBoxScreens.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxScreens, "listBoxScreens");
            this.listBoxScreens.Name = "listBoxScreens";
            this.listBoxScreens.SelectionMode = SelectionMode.None;
            this.listBoxScreens.ValueMember = "ValueObject";
            resources.ApplyResources(this.tasksLabel, "tasksLabel");
            this.tasksLabel.Name = "tasksLabel";
            resources.ApplyResources(this.screensLabel, "screensLabel");
            this.screensLabel.Name = "screensLabel";
            resources.ApplyResources(this.addBtn, "addBtn");
            this.addBtn.Name = "addBtn";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new EventHandler(this.addBtn_Click);
            resources.ApplyResources(this.delBtn, "delBtn");
            this.delBtn.Name = "delBtn";
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new EventHandler(this.delBtn_Click);
            resources.ApplyResources(this.editBtn, "editBtn");
            this.editBtn.Name = "editBtn";
            this.editBtn.UseVisualStyleBackColor = true;
            this.editBtn.Click += new EventHandler(this.editBtn_Click);
            this.flowLayoutPanel1.Controls.Add(this.addBtn);
            this.flowLayoutPanel1.Controls.Add(this.delBtn);
            this.flowLayoutPanel1.Controls.Add(this.editBtn);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.flowLayoutPanel1);
            base.Controls.Add(this.listBoxTasks);
            base.Controls.Add(this.listBoxScreens);
            base.Controls.Add(this.screensLabel);
            base.Controls.Add(this.tasksLabel);
            base.Name = "UCOvrVwListBox";
            resources.ApplyResources(this, "$this");
            base.Load += new EventHandler(this.UCOvrVwListBox_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Refresh also calls this directly with null arguments, which are never read. The empty or
        /// unselected check has to come first because SelectedTaskType throws when the index is -1.
        /// </summary>
        private void listBoxTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.listBoxTasks.Items.Count == 0) || (this.listBoxTasks.SelectedIndex == -1))
            {
                this.listBoxScreens.Items.Clear();
                this.SetEditAndDelBtns();
            }
            else
            {
                this.SetScreens(this.SelectedTaskType);
                this.SetEditAndDelBtns();
            }
        }

        /// <summary>
        /// Invokes every attached handler with this control as sender; when no handler is attached,
        /// a click has no effect.
        /// </summary>
        protected void OnButtonClicked(OverviewEventArgs e)
        {
            if (this.buttonClickedHandler != null)
            {
                this.buttonClickedHandler(this, e);
            }
        }

        /// <summary>
        /// Both lists are cleared before anything else, so a node that holds no known screen
        /// elements leaves the task list empty and, through the handler call below, the edit and
        /// delete buttons disabled.
        /// </summary>
        public void Refresh(XmlNode xnScreens, ApplicationType at)
        {
            this.listBoxScreens.Items.Clear();
            this.listBoxTasks.Items.Clear();
            // With a null node, both lists are emptied but the stored node and application type
            // keep their earlier values.
            if (xnScreens != null)
            {
                this.m_atCur = at;
                this.m_xnScreens = xnScreens;
                foreach (ListBoxItem item in this.GetTaskItems(xnScreens, at))
                {
                    this.listBoxTasks.Items.Add(item);
                }
                if (this.listBoxTasks.Items.Count > 0)
                {
                    this.listBoxTasks.SelectedIndex = 0;
                }
                else
                {
                    this.listBoxTasks.SelectedIndex = -1;
                }
                // Setting SelectedIndex to -1 when it is already -1 raises no event, so this call
                // makes sure the screens and buttons are updated. When index 0 is set, the handler
                // runs twice, which is harmless.
                this.listBoxTasks_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Unlike Refresh, this keeps the stored node and application type and does not itself
        /// recompute the edit and delete buttons.
        /// </summary>
        public void ClearLists()
        {
            this.listBoxScreens.Items.Clear();
            this.listBoxTasks.Items.Clear();
        }

        /// <summary>
        /// Add follows bEnable directly; edit and delete are then recomputed from add, so passing
        /// false disables all three buttons whatever task is selected.
        /// </summary>
        public void SetButtonState(bool bEnable)
        {
            this.addBtn.Enabled = bEnable;
            this.SetEditAndDelBtns();
        }

        private void SetEditAndDelBtns()
        {
            // Edit and delete are enabled only while add is enabled and a task is selected.
            this.delBtn.Enabled = ((this.addBtn.Enabled && (this.listBoxTasks.Items.Count > 0)) && (this.listBoxTasks.SelectedIndex != -1));
            this.editBtn.Enabled = this.delBtn.Enabled;
        }

        /// <summary>
        /// Rebuilds the screen list for one task type from the node kept by the last Refresh.
        /// Example: for logon the element name is the current prefix + "login_screen", and each
        /// matching element adds the value of its name attribute as a plain ListBoxItem.
        /// </summary>
        private void SetScreens(TaskType tt)
        {
            this.listBoxScreens.Items.Clear();
            if (this.m_xnScreens != null)
            {
                string nodeName = this.GetNodeName(tt);
                // Unlike GetTaskItems, this matches elements at any depth below m_xnScreens.
                foreach (XmlNode node in this.m_xnScreens.SelectNodes("./descendant::" + nodeName))
                {
                    string str2;
                    XmlNode namedItem = node.Attributes.GetNamedItem("name");
                    // A screen with no name attribute is shown with a localized placeholder.
                    if (namedItem == null)
                    {
                        str2 = ASResourceProvider.GetInstance().GetString("AS_RES_NameNotGiven");
                    }
                    else
                    {
                        str2 = namedItem.Value;
                    }
                    this.listBoxScreens.Items.Add(new ListBoxItem(str2));
                }
            }
        }

        private void UCOvrVwListBox_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the value back through ValueObject, which TaskListBoxItem overrides to return the
        /// TaskType enum value instead of the display string.
        /// </summary>
        public TaskType SelectedTaskType
        {
            get
            {
                // Throws if no task is selected (SelectedIndex is -1). Callers must check for a
                // selection first.
                return (TaskType) ((TaskListBoxItem) this.listBoxTasks.Items[this.listBoxTasks.SelectedIndex]).ValueObject;
            }
        }

        /// <summary>
        /// The DisplayString and ValueObject names must match the DisplayMember and ValueMember
        /// strings set on both list boxes. Renaming either breaks the binding.
        /// </summary>
        private class ListBoxItem
        {
            /// <summary>
            /// Protected so that TaskListBoxItem can set it after calling the parameterless base
            /// constructor.
            /// </summary>
            protected string m_display;

            public ListBoxItem()
            {
                this.m_display = "";
            }

            public ListBoxItem(string strDisplay)
            {
                this.m_display = strDisplay;
            }

            /// <summary>
            /// The base value is the display text itself, so for the plain items in the screen list
            /// ValueObject is the screen name string.
            /// </summary>
            protected virtual object GetValueObject()
            {
                return this.DisplayString;
            }

            public string DisplayString
            {
                get
                {
                    return this.m_display;
                }
            }

            public object ValueObject
            {
                get
                {
                    return this.GetValueObject();
                }
            }
        }

        /// <summary>
        /// Carries a TaskType as its value and takes its display text from the static name table.
        /// </summary>
        private class TaskListBoxItem : UCOvrVwListBox.ListBoxItem
        {
            private TaskType m_value;

            public TaskListBoxItem(TaskType tt) : base()
            {
                this.m_value = tt;
                // A TaskType with no entry in htTaskDisplayName gets a null display string.
                base.m_display = (string) UCOvrVwListBox.htTaskDisplayName[tt];
            }

            protected override object GetValueObject()
            {
                return this.m_value;
            }
        }
    }
}
