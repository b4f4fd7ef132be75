/*
 * A WinForms control for building an ordered list of automation actions. Picking a task type in
 * the combo box runs EnableInput, which shows only the configuration pane mapped to that type in
 * htSpecActions and resets every input. A timer re-checks the inputs on each tick and enables Add
 * only when the chosen type has what it needs. Add builds a list item from the visible pane,
 * appends it, selects it and raises CountChanged. Plugin and audit-log actions are first staged by
 * modal editors in m_oCurPlugin and m_oCurAuditLogAction, and existing ones are reopened through
 * the View button.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace TemplateSupport.Common.TaskActionSelectorPanes
{
	using System.Drawing;

	using GalmeTia;
	using GalmeTia.Wizard;
    using GalmeTia.Wizard.SsoSiteSimpleSupport;

	public class UCTaskActionSelector : UserControl
	{
		private UCTasksComboBox ucAutomationTasksComboBox1;
		private System.Windows.Forms.GroupBox granularActionPane;
		private UCWizardSigPane ucWizardSigPane1;
		private UCTmplTxtBoxPane txtBoxPane;
		private UCTmplDelayBoxPane ucTmplDelayBoxPane1;
		private System.Windows.Forms.Label noneLabel;
		private UCOrderedListBoxWide actionsListBox;
		private System.Windows.Forms.Label selectedActionsLbl;
		private System.Windows.Forms.Button viewButton;
		private System.Windows.Forms.Button addItemButton;
		private UCPressKeyPanel keyPressPanel;
		private System.Windows.Forms.LinkLabel createPluginLink;
		private System.Windows.Forms.GroupBox actionsGroupBox;
		private UCTmplScriptEditor scriptEditPopup;
		/// <summary>
		/// Set only by SetApplicationType. EnableInput reads it to decide whether text entry also
		/// shows the signature pane, and Clear passes it back to the combo box.
		/// </summary>
		private ApplicationType applicationType;
		private UCMenuPathPane ucMenuPathPane1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Audit-log item staged by the editor opened from linkLabel1. When non-null, the timer
		/// enables Add for audit_log. It is dropped after being added, on a task change, or when
		/// the View button's visibility changes.
		/// </summary>
		private ASAuditLogActionItem m_oCurAuditLogAction;
		/// <summary>
		/// Plugin staged by CreateVbPlugin. It follows the same life cycle as m_oCurAuditLogAction
		/// but for run_plugin.
		/// </summary>
		private AsLbiAAPlugin m_oCurPlugin;
		/// <summary>
		/// Enabled in InitializeComponent with no Interval set, so it ticks at the WinForms default
		/// of 100 ms and drives timer1_Tick for the control's whole life.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Static map from application type to the label given to the signature generator. A type
		/// missing from it yields null from the Hashtable indexer.
		/// </summary>
		private static Hashtable appTypeMap;
		/// <summary>
		/// Task type to the one control EnableInput shows for it. Values repeat, because five
		/// control tasks share the signature pane.
		/// </summary>
		protected Hashtable htSpecActions = new Hashtable();

		public UCTaskActionSelector()
		{
			// Must run before the map is filled, because the map stores the control references
			// InitializeComponent creates and they are null until then.
			InitializeComponent();
			// Maps each task type to the control that configures it. Several control tasks share
			// the signature pane.
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.click_control] = ucWizardSigPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.disable_control] = ucWizardSigPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.disable_control_click] = ucWizardSigPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.enable_control] = ucWizardSigPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.hide_control] = ucWizardSigPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.enter_text] = txtBoxPane;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.pause] = ucTmplDelayBoxPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.press_key] = keyPressPanel;
			// run_plugin and audit_log map to link labels that open modal editors rather than
			// input panes, and close_screen maps to a label stating nothing is needed.
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.run_plugin] = createPluginLink;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.close_screen] = noneLabel;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.select_menu_item] = ucMenuPathPane1;
			htSpecActions[AsTaskComboBoxItem.AutomationTaskType.audit_log] = linkLabel1;
		}

		/// <summary>
		/// This is the live item collection. Changes made through it do not raise CountChanged,
		/// since only Add clicks and the list's RemoveClicked do.
		/// </summary>
		public ListBox.ObjectCollection ActionsList
		{
			get { return actionsListBox.Items; }
		}

		public void EnableControlsByAppType(ApplicationType at)
		{
			// Only forwards the type; it does not call EnableInput, so visible panes stay as they
			// are until the next task change or Clear.
			SetApplicationType(at);
		}

		/// Clean up any resources being used.

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The container owns timer1, so disposing it stops the ticks; child controls
					// are disposed by the base class.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.selectedActionsLbl = new System.Windows.Forms.Label();
			this.viewButton = new System.Windows.Forms.Button();
			this.addItemButton = new System.Windows.Forms.Button();
			this.createPluginLink = new System.Windows.Forms.LinkLabel();
			this.actionsGroupBox = new System.Windows.Forms.GroupBox();
			this.granularActionPane = new System.Windows.Forms.GroupBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.noneLabel = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ucWizardSigPane1 = new TemplateSupport.Common.TaskActionSelectorPanes.UCWizardSigPane();
			this.ucMenuPathPane1 = new TemplateSupport.Common.TaskActionSelectorPanes.UCMenuPathPane();
			this.txtBoxPane = new TemplateSupport.Common.TaskActionSelectorPanes.UCTmplTxtBoxPane();
			this.ucTmplDelayBoxPane1 = new TemplateSupport.Common.TaskActionSelectorPanes.UCTmplDelayBoxPane();
			this.keyPressPanel = new TemplateSupport.Common.TaskActionSelectorPanes.UCPressKeyPanel();
			this.ucAutomationTasksComboBox1 = new TemplateSupport.Common.TaskActionSelectorPanes.UCTasksComboBox();
			this.actionsListBox = new UCOrderedListBoxWide();
			this.actionsGroupBox.SuspendLayout();
			this.granularActionPane.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectedActionsLbl
			// 
			this.selectedActionsLbl.Location = new System.Drawing.Point(273, 0);
			this.selectedActionsLbl.Name = "selectedActionsLbl";
			this.selectedActionsLbl.Size = new System.Drawing.Size(105, 12);
			this.selectedActionsLbl.TabIndex = 1;
			this.selectedActionsLbl.Text = "Selected actions:";
			// 
			// viewButton
			// 
			this.viewButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.viewButton.Location = new System.Drawing.Point(377, 153);
			this.viewButton.Name = "viewButton";
			this.viewButton.Size = new System.Drawing.Size(54, 20);
			this.viewButton.TabIndex = 2;
			this.viewButton.Text = "View";
			this.viewButton.UseVisualStyleBackColor = true;
			this.viewButton.VisibleChanged += new System.EventHandler(this.viewButton_VisibleChanged);
			this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
			// 
			// addItemButton
			// 
			this.addItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addItemButton.Location = new System.Drawing.Point(202, 49);
			this.addItemButton.Name = "addItemButton";
			this.addItemButton.Size = new System.Drawing.Size(63, 23);
			this.addItemButton.TabIndex = 3;
			this.addItemButton.Text = "Add >>";
			this.addItemButton.UseVisualStyleBackColor = true;
			this.addItemButton.Click += new System.EventHandler(this.addItemButton_Click);
			// 
			// createPluginLink
			// 
			this.createPluginLink.AutoSize = true;
			this.createPluginLink.Location = new System.Drawing.Point(44, 70);
			this.createPluginLink.Name = "createPluginLink";
			this.createPluginLink.Size = new System.Drawing.Size(105, 13);
			this.createPluginLink.TabIndex = 13;
			this.createPluginLink.TabStop = true;
			this.createPluginLink.Text = "Specify plug-in script";
			this.createPluginLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.createPluginLink_LinkClicked);
			// 
			// actionsGroupBox
			// 
			this.actionsGroupBox.Controls.Add(this.ucAutomationTasksComboBox1);
			this.actionsGroupBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.actionsGroupBox.Location = new System.Drawing.Point(4, 2);
			this.actionsGroupBox.Name = "actionsGroupBox";
			this.actionsGroupBox.Size = new System.Drawing.Size(189, 47);
			this.actionsGroupBox.TabIndex = 15;
			this.actionsGroupBox.TabStop = false;
			this.actionsGroupBox.Text = "Available actions";
			// 
			// granularActionPane
			// 
			this.granularActionPane.Controls.Add(this.txtBoxPane);
			this.granularActionPane.Controls.Add(this.ucWizardSigPane1);
			this.granularActionPane.Controls.Add(this.ucMenuPathPane1);
			this.granularActionPane.Controls.Add(this.createPluginLink);
			this.granularActionPane.Controls.Add(this.ucTmplDelayBoxPane1);
			this.granularActionPane.Controls.Add(this.linkLabel1);
			this.granularActionPane.Controls.Add(this.noneLabel);
			this.granularActionPane.Controls.Add(this.keyPressPanel);
			this.granularActionPane.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.granularActionPane.Location = new System.Drawing.Point(4, 59);
			this.granularActionPane.Name = "granularActionPane";
			this.granularActionPane.Size = new System.Drawing.Size(189, 152);
			this.granularActionPane.TabIndex = 17;
			this.granularActionPane.TabStop = false;
			this.granularActionPane.Text = "Additional configuration";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(37, 48);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(108, 13);
			this.linkLabel1.TabIndex = 18;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Specify log properties";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// noneLabel
			// 
			this.noneLabel.AutoSize = true;
			this.noneLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.noneLabel.Location = new System.Drawing.Point(19, 70);
			this.noneLabel.Name = "noneLabel";
			this.noneLabel.Size = new System.Drawing.Size(150, 13);
			this.noneLabel.TabIndex = 21;
			this.noneLabel.Text = "No extra configuration needed";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ucWizardSigPane1
			// 
			this.ucWizardSigPane1.Location = new System.Drawing.Point(5, 30);
			this.ucWizardSigPane1.Name = "ucWizardSigPane1";
			this.ucWizardSigPane1.Size = new System.Drawing.Size(176, 67);
			this.ucWizardSigPane1.TabIndex = 18;
			this.ucWizardSigPane1.SignatureChanged += new System.EventHandler(this.ucSignGen_SignatureChanged);
			// 
			// ucMenuPathPane1
			// 
			this.ucMenuPathPane1.Location = new System.Drawing.Point(6, 103);
			this.ucMenuPathPane1.Name = "ucMenuPathPane1";
			this.ucMenuPathPane1.Size = new System.Drawing.Size(176, 30);
			this.ucMenuPathPane1.TabIndex = 22;
			// 
			// txtBoxPane
			// 
			this.txtBoxPane.Location = new System.Drawing.Point(8, 94);
			this.txtBoxPane.Name = "txtBoxPane";
			this.txtBoxPane.Size = new System.Drawing.Size(176, 30);
			this.txtBoxPane.TabIndex = 19;
			this.txtBoxPane.TxtBxClicked += new System.EventHandler(this.enterTextTextBox_Click);
			// 
			// ucTmplDelayBoxPane1
			// 
			this.ucTmplDelayBoxPane1.Location = new System.Drawing.Point(6, 64);
			this.ucTmplDelayBoxPane1.Name = "ucTmplDelayBoxPane1";
			this.ucTmplDelayBoxPane1.Size = new System.Drawing.Size(176, 30);
			this.ucTmplDelayBoxPane1.TabIndex = 20;
			this.ucTmplDelayBoxPane1.TxtBxClicked += new System.EventHandler(this.enterTextTextBox_Click);
			// 
			// keyPressPanel
			// 
			this.keyPressPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.keyPressPanel.Location = new System.Drawing.Point(7, 55);
			this.keyPressPanel.Name = "keyPressPanel";
			this.keyPressPanel.Size = new System.Drawing.Size(174, 42);
			this.keyPressPanel.TabIndex = 4;
			// 
			// ucAutomationTasksComboBox1
			// 
			this.ucAutomationTasksComboBox1.ApplicationType = GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown;
			this.ucAutomationTasksComboBox1.DefaultItem = "";
			this.ucAutomationTasksComboBox1.Location = new System.Drawing.Point(8, 19);
			this.ucAutomationTasksComboBox1.Name = "ucAutomationTasksComboBox1";
			this.ucAutomationTasksComboBox1.SelectedIndex = -1;
			this.ucAutomationTasksComboBox1.SelectedItem = "";
			this.ucAutomationTasksComboBox1.Size = new System.Drawing.Size(173, 21);
			this.ucAutomationTasksComboBox1.TabIndex = 16;
			this.ucAutomationTasksComboBox1.SelectedIndexChanged += new System.EventHandler(this.selectedIndex_changed);
			// 
			// actionsListBox
			// 
			this.actionsListBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.actionsListBox.DisplayMember = "DisplayString";
			this.actionsListBox.Location = new System.Drawing.Point(199, 14);
			this.actionsListBox.Name = "actionsListBox";
			this.actionsListBox.SelectedIndex = -1;
			this.actionsListBox.Size = new System.Drawing.Size(236, 136);
			this.actionsListBox.TabIndex = 0;
			this.actionsListBox.SelectedIndexChanged += new System.EventHandler(this.actionsListBox_SelectedIndexChanged);
			this.actionsListBox.RemoveClicked += new System.EventHandler(this.actionsListBox_RemoveClicked);
			// 
			// UCTaskActionSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.granularActionPane);
			this.Controls.Add(this.actionsGroupBox);
			this.Controls.Add(this.addItemButton);
			this.Controls.Add(this.viewButton);
			this.Controls.Add(this.selectedActionsLbl);
			this.Controls.Add(this.actionsListBox);
			this.Name = "UCTaskActionSelector";
			this.Size = new System.Drawing.Size(436, 214);
			this.actionsGroupBox.ResumeLayout(false);
			this.granularActionPane.ResumeLayout(false);
			this.granularActionPane.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region event handlers
		/// <summary>
		/// Builds one item from the selected type's pane. Most cases rely on timer1_Tick having
		/// enabled the button only when the input is complete. The selection update and
		/// CountChanged after the switch run even when a case added nothing, such as a failed pause
		/// parse.
		/// </summary>
		private void addItemButton_Click(object sender, EventArgs e)
		{
			switch (ucAutomationTasksComboBox1.SelectedItemType())
			{
				case AsTaskComboBoxItem.AutomationTaskType.click_control:
				{
					// All five control cases pass the signature generator's current signature;
					// only the item type differs.
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.ClickButtonLink, ucWizardSigPane1.SignGen.Sig));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.disable_control:
				{
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.DisableControl, ucWizardSigPane1.SignGen.Sig));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.disable_control_click:
				{
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.DisableClickOnControl, ucWizardSigPane1.SignGen.Sig));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.enable_control:
				{
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.EnableControl, ucWizardSigPane1.SignGen.Sig));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.hide_control:
				{
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.HideControl, ucWizardSigPane1.SignGen.Sig));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.enter_text:
				{
					string strText = txtBoxPane.genTextBox.Text;
					if (strText != null && strText.Length > 0)
					{ 
						// The text item also carries the current signature, which the user can set
						// only when EnableInput shows the signature pane, that is for web
						// applications.
						actionsListBox.Items.Add(new AsLbiSendText(txtBoxPane.genTextBox.Text, ucWizardSigPane1.SignGen.Sig));
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.pause:
				{
					try
					{
						// The parse only validates, using the current culture, and the item keeps
						// the raw text. "2.5" adds a Delay of "2.5", while "abc" turns the box red
						// with "Try again!", which the timer then treats as unparsable and keeps
						// Add disabled.
						float fltValue = float.Parse(ucTmplDelayBoxPane1.delayTextBox.Text);
						ucTmplDelayBoxPane1.delayTextBox.ForeColor = SystemColors.ControlText;
						actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay, ucTmplDelayBoxPane1.delayTextBox.Text));
					}
					catch (Exception)
					{
						ucTmplDelayBoxPane1.delayTextBox.ForeColor = Color.Red;
						ucTmplDelayBoxPane1.delayTextBox.Text = "Try again!";
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.press_key:
				{
					// The cast depends on the factory returning an AsLbiPressKey for PressKey. The
					// modifier flags are copied from the panel's check boxes.
					AsLbiPressKey item = (AsLbiPressKey) AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.PressKey, keyPressPanel.GetSelectedKey());
					item.PressAlt = keyPressPanel.IsAltChecked();
					item.PressShift = keyPressPanel.IsShiftChecked();
					item.PressCtrl = keyPressPanel.IsCtrlChecked();
					actionsListBox.Items.Add(item);
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.run_plugin:
				{
					if (m_oCurPlugin != null)
					{
						actionsListBox.Items.Add(m_oCurPlugin);
						// Resetting after adding means a further run_plugin needs a newly created
						// script.
						m_oCurPlugin = null;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.close_screen:
				{
					actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CloseScreen, ""));
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.select_menu_item:
				{
					// Combines the target signature from the signature pane, which EnableInput
					// shows alongside the menu pane, with the typed menu path.
					AsLbiSelectMenuItem item = (AsLbiSelectMenuItem)AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.SelectMenuItem, ucWizardSigPane1.SignGen.Sig);
					item.MenuPath = ucMenuPathPane1.genTextBox.Text;
					actionsListBox.Items.Add(item);
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.audit_log:
				{
					if (m_oCurAuditLogAction != null)
					{
						actionsListBox.Items.Add(m_oCurAuditLogAction);
						m_oCurAuditLogAction = null;
					}
					break;
				}
			}
			// Selects the newest item; on an empty list Count-1 is -1, which means no selection.
			// Setting it fires actionsListBox_SelectedIndexChanged, which updates the View button.
			actionsListBox.SelectedIndex = actionsListBox.Items.Count-1;
			OnCountChanged(e);
		}

		public event EventHandler CountChanged;

		protected virtual void OnCountChanged(EventArgs e)
		{
			if(CountChanged != null)
			{
				CountChanged(this, e);
			}
		}

		/// <summary>
		/// View appears only for plugin and audit-log items. GetSelectedItem returns a placeholder
		/// when nothing is selected, so these Type checks always have an item to read.
		/// </summary>
		private void actionsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(IsSelectedItemAAPlugin())
			{
				viewButton.Show();			
			}
			else if (GetSelectedItem().Type == AsListBoxItem.ItemType.AuditLog)
			{
				viewButton.Show();			
			}
            else
			{
				viewButton.Hide();						
			}
		}

		private void actionsListBox_RemoveClicked(object sender, EventArgs e)
		{
			OnCountChanged(e);
		}

		/// <summary>
		/// A task change wipes the signature, text and both staged items, and disables Add until
		/// the next tick re-evaluates it.
		/// </summary>
		private void selectedIndex_changed(object sender, EventArgs e)
		{
			ucWizardSigPane1.SignGen.Sig	= "";
			txtBoxPane.genTextBox.Clear();
			m_oCurAuditLogAction = null;
			m_oCurPlugin = null;
			addItemButton.Enabled = false;
			EnableInput();
		}

		private void enterTextTextBox_Click(object sender, EventArgs e)
		{

		}

		private void ucSignGen_SignatureChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// For a plugin, the editor's callback is EditVbPlugin, which writes into the selected
		/// item. For an audit log, OK replaces the selected item through OnAuditLogActionChanged.
		/// </summary>
		private void viewButton_Click(object sender, EventArgs e)
		{
			if (IsSelectedItemAAPlugin())
			{
				//open a plugin
				AsLbiAAPlugin plugin = (AsLbiAAPlugin) GetSelectedItem();
				// The editor is disposed after each use, so every opening gets the current
				// item's text and callback.
				if ((scriptEditPopup == null) || (scriptEditPopup.IsDisposed))
				{
					scriptEditPopup = new UCTmplScriptEditor(plugin.ValueString, plugin.ScriptLanguage, new UCTmplScriptEditor.PluginCallBack(EditVbPlugin));
				}		
				// ShowDialog blocks until the editor closes, so the callback has run before
				// Dispose.
				scriptEditPopup.ShowDialog();
				scriptEditPopup.Dispose();
			}
			else if (GetSelectedItem().Type == AsListBoxItem.ItemType.AuditLog)
			{
				UCTmplAuditLogItemEditor oEditor = new UCTmplAuditLogItemEditor();
				oEditor.LoadFromAction(((ASAuditLogActionItem)GetSelectedItem()));
				oEditor.OnOkClick    += new UCTmplAuditLogItemEditor.DelegateOnOk(OnAuditLogActionChanged);
				oEditor.OnCancelClick += new UCTmplAuditLogItemEditor.DelegateOnCancel(OnAuditLogActionCancel);
				oEditor.ShowDialog(this);	
			}
		}
		private void createPluginLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shares one editor field with viewButton_Click. The editor is disposed after each
			// use, so this path always creates one with CreateVbPlugin.
			if ((scriptEditPopup == null) || (scriptEditPopup.IsDisposed))
			{
				// If a plugin is already staged, its script and language are loaded, so saving
				// replaces the staged plugin instead of starting empty.
				if (m_oCurPlugin == null)
				{	
					scriptEditPopup = new UCTmplScriptEditor(new UCTmplScriptEditor.PluginCallBack(CreateVbPlugin));
				}
				else
				{
					scriptEditPopup = new UCTmplScriptEditor(m_oCurPlugin.ValueString, m_oCurPlugin.ScriptLanguage, new UCTmplScriptEditor.PluginCallBack(CreateVbPlugin));
				}
			}
			scriptEditPopup.ShowDialog();
			scriptEditPopup.Dispose();
		}

		private void CreateVbPlugin(string scriptText, string language)
		{
			// A null script leaves any staged plugin unchanged; otherwise a new one replaces it
			// and the timer enables Add.
			if (scriptText != null)
			{
				m_oCurPlugin = new AsLbiAAPlugin(scriptText, language);
			}
		}

		private void EditVbPlugin(string scriptText, string language)
		{
			// Edits the selected list item in place rather than replacing it in the list.
			if (scriptText != null)
			{
				GetSelectedItem().ValueString = scriptText ;
				((AsLbiAAPlugin) GetSelectedItem()).ScriptLanguage = language;
			}
		}
		
		private bool IsSelectedItemAAPlugin()
		{
			// The placeholder returned when nothing is selected makes this false.
			return (GetSelectedItem().Type == AsListBoxItem.ItemType.AAPlugin);
		}
		#endregion
			
		#region list operations
		private void SetSelectedItem(AsListBoxItem item)
		{
			int idx = actionsListBox.SelectedIndex;
			// With no selection the replacement is skipped, so the item from the editor is
			// discarded.
			if (idx != -1)
			{
				actionsListBox.Items[idx] = item as object;
			}
		}

		private AsListBoxItem GetSelectedItem()
		{
			int idx = actionsListBox.SelectedIndex;
			// Placeholder returned when nothing is selected, so callers can read Type without a
			// null check.
			AsListBoxItem item = new AsLbiWaitForPrompt("");

			if (idx != -1)
			{
				ArrayList actionsListArray = new ArrayList(actionsListBox.Items);
				item = (AsListBoxItem)actionsListArray[idx];
			}
			return item;
		}
		#endregion

		/// <summary>
		/// Clear selected actions and reset the action chooser
		/// </summary>
		public void Clear()
		{
			// Empties the list without raising CountChanged, then rebuilds the combo box's entries
			// and restores the stored application type.
			actionsListBox.Clear();
			ucAutomationTasksComboBox1.RefreshView();
			// Clear Item
			ucAutomationTasksComboBox1.SelectedIndex = 0;
			ucWizardSigPane1.Show();
			viewButton.Hide();
			ucAutomationTasksComboBox1.ApplicationType = applicationType;
			EnableInput();
		}

		/// <summary>
		/// Resets every pane's input and undoes the red colour left by a failed pause entry.
		/// </summary>
		protected void ClearControls()
		{
			keyPressPanel.Clear();
			txtBoxPane.genTextBox.Clear();
			ucTmplDelayBoxPane1.delayTextBox.Clear();
			ucMenuPathPane1.genTextBox.Clear();
			ucWizardSigPane1.SignGen.ClearSigs();
			ucTmplDelayBoxPane1.delayTextBox.ForeColor = SystemColors.ControlText;
		}

		protected virtual void EnableInput()
		{
			// Hide all dependant actions before we enable one of them.
			foreach (object o in htSpecActions.Values)
			{
				// Hides each mapped control. The shared signature pane is hidden once per task
				// that maps to it, which is harmless.
				try
				{
					((Control)o).Hide();
				}
				catch (Exception){}
			}

			// Enable only the selected action, and then the same action in the web
			// context
			AsTaskComboBoxItem.AutomationTaskType taskType;
			try
			{
				// If the selected type has no entry in the map, the lookup yields null and the
				// Show call throws. The catch then leaves every pane hidden, and ClearControls
				// still runs.
				taskType = ucAutomationTasksComboBox1.SelectedItemType();

				((Control)htSpecActions[taskType]).Show();
				// Web text entry also needs a target element, so it shows the signature pane; menu
				// selection always needs one.
				if ((taskType == AsTaskComboBoxItem.AutomationTaskType.enter_text) &&
					(applicationType == ApplicationType.at_web))
				{
					((Control)htSpecActions[AsTaskComboBoxItem.AutomationTaskType.click_control]).Show();
				}
				if (taskType == AsTaskComboBoxItem.AutomationTaskType.select_menu_item)
				{
					((Control)htSpecActions[AsTaskComboBoxItem.AutomationTaskType.click_control]).Show();
				}
			}
			catch (Exception)
			{
			}
			ClearControls();
		}

		static UCTaskActionSelector()
		{
			// 5 is only the initial capacity. at_unknown shares the "Window" label with
			// at_windows.
			appTypeMap = new Hashtable(5);
			appTypeMap.Add(ApplicationType.at_unknown, "Window");
			appTypeMap.Add(ApplicationType.at_windows, "Window");
			appTypeMap.Add(ApplicationType.at_web,     "Web element");
		}

		public void SetApplicationType(ApplicationType appType)
		{
			// A type missing from appTypeMap sets SignatureType to null.
			ucWizardSigPane1.SignGen.SignatureType  = (string)appTypeMap[appType];
			ucWizardSigPane1.SignGen.IncludeWinVisCheck = true;
			ucWizardSigPane1.SignGen.IncludeTitle = false;
			applicationType = appType;
		}

		private void OnAuditLogActionCreated (ASAuditLogActionItem item)
		{
			// Called by the editor opened from linkLabel1 when OK is pressed; it stages the item
			// for the next Add.
			m_oCurAuditLogAction = item;
		}
		private void OnAuditLogActionChanged (ASAuditLogActionItem item)
		{
			// Called by the editor opened from View; it swaps the edited item into the selected
			// slot.
			SetSelectedItem(item);
		}
		private void OnAuditLogActionCancel ()
		{
		}

		/// <summary>
		/// The editor is prefilled from any staged item, so reopening edits the pending action
		/// instead of starting anew.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{	
			//gather up the log properties and package it up
			UCTmplAuditLogItemEditor oEditor = new UCTmplAuditLogItemEditor();
			if (m_oCurAuditLogAction != null)
			{
				oEditor.LoadFromAction(m_oCurAuditLogAction);
			}
			oEditor.OnOkClick     += new UCTmplAuditLogItemEditor.DelegateOnOk(OnAuditLogActionCreated);
			oEditor.OnCancelClick += new UCTmplAuditLogItemEditor.DelegateOnCancel(OnAuditLogActionCancel);
			oEditor.ShowDialog();	
		}

		private void viewButton_VisibleChanged(object sender, EventArgs e)
		{
			// Any show or hide of View discards staged items. For example, selecting a plugin row
			// after staging an audit log, or calling Clear, drops it.
			m_oCurAuditLogAction = null;
			m_oCurPlugin = null;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// While the signature pane is editing, both the combo box and Add stay locked, so no
			// item can be added mid-capture.
			if (ucWizardSigPane1.IsEditing)
			{
				//user is in edit mode refering the UI to seize the screen
				//unable to add before done
				ucAutomationTasksComboBox1.Enabled = false;
				addItemButton.Enabled = false;
				return;
			}
			else
			{
				ucAutomationTasksComboBox1.Enabled = true;
			}
			// The switch below recomputes Add's state on every tick. Each case mirrors the input
			// that addItemButton_Click consumes for that type.
			AsTaskComboBoxItem.AutomationTaskType oType = ucAutomationTasksComboBox1.SelectedItemType();
			switch (oType)
			{
				case AsTaskComboBoxItem.AutomationTaskType.click_control:
				{
					if (ucWizardSigPane1.SignGen.Sig.Equals("") == false)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.disable_control:
				{
					if (ucWizardSigPane1.SignGen.Sig.Equals("") == false)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.disable_control_click:
				{
					if (ucWizardSigPane1.SignGen.Sig.Equals("") == false)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.enable_control:
				{
					if (!string.IsNullOrEmpty(ucWizardSigPane1.SignGen.Sig))
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.hide_control:
				{
					if (ucWizardSigPane1.SignGen.Sig.Equals("") == false)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.enter_text:
				{
					string strText = txtBoxPane.genTextBox.Text;
					if (strText != null && strText.Length > 0)
					{ 
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.pause:
				{
					try
					{
                        float fltValue = float.Parse(ucTmplDelayBoxPane1.delayTextBox.Text);
						// Only positive values enable Add: "1.5" enables it, while "0", "-1" and
						// the "Try again!" text leave it disabled.
						if (fltValue > 0)
						{
							addItemButton.Enabled = true;
						}
						else
						{
							addItemButton.Enabled = false;
						}
					}
					catch (Exception)
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.press_key:
				{
					// press_key and close_screen need no extra input, so Add is always enabled for
					// them.
					addItemButton.Enabled = true;
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.run_plugin:
				{
					if (m_oCurPlugin != null)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.close_screen:
				{
					addItemButton.Enabled = true;
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.select_menu_item:
				{
					// Menu selection needs both a target signature and a non-empty menu path.
					if (ucWizardSigPane1.SignGen.Sig.Equals("") == false && ucMenuPathPane1.genTextBox.Text.Equals("") == false)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
				case AsTaskComboBoxItem.AutomationTaskType.audit_log:
				{
					// Add stays disabled until the log editor's OK has staged an item through
					// OnAuditLogActionCreated.
					if (m_oCurAuditLogAction != null)
					{
						addItemButton.Enabled = true;
					}
					else
					{
						addItemButton.Enabled = false;
					}
					break;
				}
			}
		}
	}
}
