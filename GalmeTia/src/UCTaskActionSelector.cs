using System;using System.Windows.Forms;using System.Collections;using System.Drawing;using System.ComponentModel;namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes{public class UCTaskActionSelector:BidiControl{protected Hashtable htSpecActions=new Hashtable();int m_nActionPaneCachedHeight;
#region Member Variables
/// <summary>
/// The two pending fields hold a plug-in or audit-log action built in its editor until Add puts it
/// in the list. A new task selection clears both.
/// </summary>
private UCTasksComboBox ucAutomationTasksComboBox1;private GroupBox granularActionPane;private UCWizardSigPane ucWizardSigPane1;private UCTmplTxtBoxPane txtBoxPane;private UCTmplDelayBoxPane ucTmplDelayBoxPane1;private Label noneLabel;private UCOrderedListBoxWide actionsListBox;private Label selectedActionsLbl;private Button viewButton;private Button addItemButton;private UCPressKeyPanel keyPressPanel;private LinkLabel createPluginLink;private GroupBox actionsGroupBox;private ScriptEditor scriptEditPopup;private GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType applicationType;private UCMenuPathPane ucMenuPathPane1;private LinkLabel linkLabel1;private ASAuditLogActionItem m_oCurAuditLogAction=null;private AsLbiAAPlugin m_oCurPlugin=null;private System.Windows.Forms.Timer timer1;private Label label1;private System.ComponentModel.IContainer components;
#endregion
#region UI Initialization
/// <summary>
/// The pane height is cached before EnableInput can double it, and every later size derives from
/// this original. Keys must be AutomationTaskType values and values must be controls inside
/// granularActionPane, since EnableInput casts each value to Control and places it there. The four
/// control tasks share ucWizardSigPane1, so they share one signature.
/// </summary>
public UCTaskActionSelector(){InitializeComponent();m_nActionPaneCachedHeight=granularActionPane.Height;
/************************************************************
* When you add a control, add it to the hashtable
* ************************************************************
* Caveat:
* ************
* For the key, add the item from the AsTaskComboBoxItem.AutomationTaskType
* enum!
* ********************************
* For the element, add the name of the control
* htSpecActions... stands for HashTable Specific Actions*/htSpecActions[AsTaskComboBoxItem.AutomationTaskType.click_control]=ucWizardSigPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.disable_control]=ucWizardSigPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.enable_control]=ucWizardSigPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.hide_control]=ucWizardSigPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.enter_text]=txtBoxPane;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.pause]=ucTmplDelayBoxPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.press_key]=keyPressPanel;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.run_plugin]=createPluginLink;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.close_screen]=noneLabel;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.select_menu_item]=ucMenuPathPane1;htSpecActions[AsTaskComboBoxItem.AutomationTaskType.audit_log]=linkLabel1;addItemButton.Text=">>";}
#endregion
#region Properties
/// <summary>
/// This is the live collection, so items added or removed through it do not raise CountChanged.
/// </summary>
public ListBox.ObjectCollection ActionsList{get{return actionsListBox.Items;}}
#endregion
#region Event Handlers
/// <summary>
/// Convenience routine for externals to call
/// </summary>
public void EnableControlsByAppType(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType at){SetApplicationType(at);if(at==GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_windows){return;}}
#endregion
#region Designer generated code
/// <summary>
/// Clean up any resources being used.
/// </summary>
protected override void Dispose( bool disposing ){if( disposing ){if (components != null) { components.Dispose(); } }base.Dispose( disposing );}
#region Component Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent() {
  this.components = new System.ComponentModel.Container();
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskActionSelector));
  this.selectedActionsLbl = new System.Windows.Forms.Label();
  this.viewButton = new System.Windows.Forms.Button();
  this.addItemButton = new System.Windows.Forms.Button();
  this.createPluginLink = new System.Windows.Forms.LinkLabel();
  this.actionsGroupBox = new System.Windows.Forms.GroupBox();
  this.granularActionPane = new System.Windows.Forms.GroupBox();
  this.linkLabel1 = new System.Windows.Forms.LinkLabel();
  this.noneLabel = new System.Windows.Forms.Label();
  this.timer1 = new System.Windows.Forms.Timer(this.components);
  this.label1 = new System.Windows.Forms.Label();
  this.txtBoxPane = new UCTmplTxtBoxPane();
  this.ucWizardSigPane1 = new UCWizardSigPane();
  this.ucMenuPathPane1 = new UCMenuPathPane();
  this.ucTmplDelayBoxPane1 = new UCTmplDelayBoxPane();
  this.keyPressPanel = new UCPressKeyPanel();
  this.ucAutomationTasksComboBox1 = new UCTasksComboBox();
  this.actionsListBox = new UCOrderedListBoxWide();
  this.actionsGroupBox.SuspendLayout();
  this.granularActionPane.SuspendLayout();
  this.SuspendLayout();
  //
  // selectedActionsLbl
  //
  resources.ApplyResources(this.selectedActionsLbl, "selectedActionsLbl");
  this.selectedActionsLbl.Name = "selectedActionsLbl";
  //
  // viewButton
  //
  resources.ApplyResources(this.viewButton, "viewButton");
  this.viewButton.Name = "viewButton";
  this.viewButton.UseVisualStyleBackColor = true;
  this.viewButton.VisibleChanged += new System.EventHandler(this.viewButton_VisibleChanged);
  this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
  //
  // addItemButton
  //
  resources.ApplyResources(this.addItemButton, "addItemButton");
  this.addItemButton.Name = "addItemButton";
  this.addItemButton.UseVisualStyleBackColor = true;
  this.addItemButton.Click += new System.EventHandler(this.addItemButton_Click);
  //
  // createPluginLink
  //
  resources.ApplyResources(this.createPluginLink, "createPluginLink");
  this.createPluginLink.Name = "createPluginLink";
  this.createPluginLink.TabStop = true;
  this.createPluginLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.createPluginLink_LinkClicked);
  //
  // actionsGroupBox
  //
  this.actionsGroupBox.Controls.Add(this.ucAutomationTasksComboBox1);
  this.actionsGroupBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
  resources.ApplyResources(this.actionsGroupBox, "actionsGroupBox");
  this.actionsGroupBox.Name = "actionsGroupBox";
  this.actionsGroupBox.TabStop = false;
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
  resources.ApplyResources(this.granularActionPane, "granularActionPane");
  this.granularActionPane.Name = "granularActionPane";
  this.granularActionPane.TabStop = false;
  //
  // linkLabel1
  //
  resources.ApplyResources(this.linkLabel1, "linkLabel1");
  this.linkLabel1.Name = "linkLabel1";
  this.linkLabel1.TabStop = true;
  this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
  //
  // noneLabel
  //
  this.noneLabel.ForeColor = System.Drawing.SystemColors.ControlText;
  resources.ApplyResources(this.noneLabel, "noneLabel");
  this.noneLabel.Name = "noneLabel";
  //
  // timer1
  //
  this.timer1.Enabled = true;
  this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
  //
  // label1
  //
  resources.ApplyResources(this.label1, "label1");
  this.label1.Name = "label1";
  //
  // txtBoxPane
  //
  resources.ApplyResources(this.txtBoxPane, "txtBoxPane");
  this.txtBoxPane.Name = "txtBoxPane";
  this.txtBoxPane.TxtBxClicked += new System.EventHandler(this.enterTextTextBox_Click);
  //
  // ucWizardSigPane1
  //
  resources.ApplyResources(this.ucWizardSigPane1, "ucWizardSigPane1");
  this.ucWizardSigPane1.Name = "ucWizardSigPane1";
  this.ucWizardSigPane1.SignatureChanged += new System.EventHandler(this.ucSignGen_SignatureChanged);
  //
  // ucMenuPathPane1
  //
  resources.ApplyResources(this.ucMenuPathPane1, "ucMenuPathPane1");
  this.ucMenuPathPane1.Name = "ucMenuPathPane1";
  //
  // ucTmplDelayBoxPane1
  //
  resources.ApplyResources(this.ucTmplDelayBoxPane1, "ucTmplDelayBoxPane1");
  this.ucTmplDelayBoxPane1.Name = "ucTmplDelayBoxPane1";
  this.ucTmplDelayBoxPane1.TxtBxClicked += new System.EventHandler(this.enterTextTextBox_Click);
  //
  // keyPressPanel
  //
  resources.ApplyResources(this.keyPressPanel, "keyPressPanel");
  this.keyPressPanel.ForeColor = System.Drawing.SystemColors.ControlText;
  this.keyPressPanel.Name = "keyPressPanel";
  //
  // ucAutomationTasksComboBox1
  //
  this.ucAutomationTasksComboBox1.ApplicationType = GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown;
  this.ucAutomationTasksComboBox1.DefaultItem = "";
  this.ucAutomationTasksComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
  resources.ApplyResources(this.ucAutomationTasksComboBox1, "ucAutomationTasksComboBox1");
  this.ucAutomationTasksComboBox1.Name = "ucAutomationTasksComboBox1";
  this.ucAutomationTasksComboBox1.SelectedItem = "";
  this.ucAutomationTasksComboBox1.SelectedIndexChanged += new System.EventHandler(this.selectedIndex_changed);
  //
  // actionsListBox
  //
  resources.ApplyResources(this.actionsListBox, "actionsListBox");
  this.actionsListBox.DisplayMember = "DisplayString";
  this.actionsListBox.Name = "actionsListBox";
  this.actionsListBox.SelectedIndex = -1;
  this.actionsListBox.RemoveClicked += new System.EventHandler(this.actionsListBox_RemoveClicked);
  this.actionsListBox.SelectedIndexChanged += new System.EventHandler(this.actionsListBox_SelectedIndexChanged);
  //
  // $this
  //
  resources.ApplyResources(this, "$this");
  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
  this.Controls.Add(this.label1);
  this.Controls.Add(this.granularActionPane);
  this.Controls.Add(this.actionsGroupBox);
  this.Controls.Add(this.addItemButton);
  this.Controls.Add(this.viewButton);
  this.Controls.Add(this.selectedActionsLbl);
  this.Controls.Add(this.actionsListBox);
  this.Name = "UCTaskActionSelector";
  this.actionsGroupBox.ResumeLayout(false);
  this.granularActionPane.ResumeLayout(false);
  this.granularActionPane.PerformLayout();
  this.ResumeLayout(false);

}
#endregion
/// <summary>
/// Add the item to the list.
/// 1. Guarantee the relevant info is stored in the item. Text, Menu Path,
///    Signature, etc.
/// 2. Display String is now correct (for the list box to use)
/// 3. Add the item to the list
/// </summary>
private void addItemButton_Click(object sender, EventArgs e){switch(ucAutomationTasksComboBox1.SelectedItemType()){case AsTaskComboBoxItem.AutomationTaskType.click_control:actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.ClickButtonLink,ucWizardSigPane1.SignGen.Sig));break;case AsTaskComboBoxItem.AutomationTaskType.disable_control:actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.DisableControl,ucWizardSigPane1.SignGen.Sig));break;case AsTaskComboBoxItem.AutomationTaskType.disable_control_click:actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.DisableClickOnControl,ucWizardSigPane1.SignGen.Sig));break;case AsTaskComboBoxItem.AutomationTaskType.enable_control:actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.EnableControl,ucWizardSigPane1.SignGen.Sig));break;case AsTaskComboBoxItem.AutomationTaskType.hide_control:actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.HideControl,ucWizardSigPane1.SignGen.Sig));break;case AsTaskComboBoxItem.AutomationTaskType.enter_text:{String x=txtBoxPane.genTextBox.Text;if(x!=null&&x.Length>0){actionsListBox.Items.Add(new AsLbiSendText(txtBoxPane.genTextBox.Text,ucWizardSigPane1.SignGen.Sig));}break;}case AsTaskComboBoxItem.AutomationTaskType.pause:{
//Validate input.
//Fields can't be empty
//They must be valid numbers
try{float nTest=float.Parse(ucTmplDelayBoxPane1.delayTextBox.Text);ucTmplDelayBoxPane1.delayTextBox.ForeColor=SystemColors.ControlText;actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay,ucTmplDelayBoxPane1.delayTextBox.Text));}catch(Exception){ucTmplDelayBoxPane1.delayTextBox.ForeColor=Color.Red;ucTmplDelayBoxPane1.delayTextBox.Text=ASResourceProvider.GetInstance().GetString("AS_RES_TryAgain");}break;}case AsTaskComboBoxItem.AutomationTaskType.press_key:AsLbiPressKey o=(AsLbiPressKey)AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.PressKey,keyPressPanel.GetSelectedKey());
///This is certainly a case where the GUI doesn't match the object.  I don't like the current
///way the data is stored, but that is legacy...
o.PressAlt=keyPressPanel.IsAltChecked();o.PressShift=keyPressPanel.IsShiftChecked();o.PressCtrl=keyPressPanel.IsCtrlChecked();actionsListBox.Items.Add(o);break;case AsTaskComboBoxItem.AutomationTaskType.run_plugin:if(m_oCurPlugin!=null){actionsListBox.Items.Add(m_oCurPlugin);m_oCurPlugin=null;}break;case AsTaskComboBoxItem.AutomationTaskType.close_screen:
/// Unusually talented, this one is - no data!
actionsListBox.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CloseScreen,""));break;case AsTaskComboBoxItem.AutomationTaskType.select_menu_item:
/*
* GUI has text box, signature (some conditions) this new item uses that
* Have the factory create, copy to derived type
* that has .MenuPath speciified.
* */AsLbiSelectMenuItem oMenuItem=(AsLbiSelectMenuItem)AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.SelectMenuItem,ucWizardSigPane1.SignGen.Sig);oMenuItem.MenuPath=ucMenuPathPane1.genTextBox.Text;actionsListBox.Items.Add(oMenuItem);break;case AsTaskComboBoxItem.AutomationTaskType.audit_log:if(m_oCurAuditLogAction!=null){actionsListBox.Items.Add(m_oCurAuditLogAction);m_oCurPlugin=null;}break;}actionsListBox.SelectedIndex=actionsListBox.Items.Count-1;OnCountChanged(e);}
#endregion
#region Handle Events
/// <summary>
/// This is a plugin event handler that is used to notify the parent when
/// the item count in the list box changes.  The parent can then decide
/// what to do with the information.
/// </summary>
public event EventHandler CountChanged;protected virtual void OnCountChanged(EventArgs e){if(CountChanged!=null){CountChanged(this,e);}}
/// <summary>
/// Update UI with plugin element
/// </summary>
private void actionsListBox_SelectedIndexChanged(object sender, EventArgs e){if(IsSelectedItemAAPlugin()){viewButton.Show();return;}if(GetSelectedItem().Type==AsListBoxItem.ItemType.AuditLog){viewButton.Show();return;}viewButton.Hide();}
/// <summary>
/// Use the base class routine AND raise the event for external callers
/// </summary>
private void actionsListBox_RemoveClicked(object sender, EventArgs e){OnCountChanged(e);}
/// <summary>
/// With different combo box selections, like to display different UI items.
/// </summary>
/// 
private void selectedIndex_changed(object sender, EventArgs e){
// always clear these when making a new selection
ucWizardSigPane1.SignGen.Sig="";txtBoxPane.genTextBox.Clear();m_oCurAuditLogAction=null;m_oCurPlugin=null;addItemButton.Enabled=false;EnableInput();}
/// <summary>
/// Similar to guard for the signature control - enable/disable controls
/// until the actiob is fully defined
/// </summary>
private void enterTextTextBox_Click(object sender, EventArgs e){}
/// <summary>
/// Both handlers are empty; Add is enabled or disabled by timer1_Tick polling instead.
/// </summary>
private void ucSignGen_SignatureChanged(object sender, EventArgs e){}
#endregion
#region MenuPathSupport
/// <summary>
/// Only a newly made editor is loaded from the selected plug-in and wired to EditVbPlugin, which
/// writes the script and language back into the selected list item in place. An existing undisposed
/// editor is shown with its current script and callback.
/// </summary>
private void viewButton_Click(object sender, EventArgs e){if(IsSelectedItemAAPlugin()){AsLbiAAPlugin thePlugin=(AsLbiAAPlugin)GetSelectedItem();if(scriptEditPopup==null||scriptEditPopup.IsDisposed){scriptEditPopup=new ScriptEditor();scriptEditPopup.Script=thePlugin.ValueString;scriptEditPopup.ScriptType=thePlugin.ScriptLanguage;scriptEditPopup.pCallBack=new ScriptEditor.PluginCallBack(this.EditVbPlugin);scriptEditPopup.SetUsedByWizardFlag(true);scriptEditPopup.Text=ASResourceProvider.GetInstance().GetString("AS_RES_PlugInEditor");}DialogResult result=scriptEditPopup.ShowDialog();scriptEditPopup.Dispose();return;}if(GetSelectedItem().Type==AsListBoxItem.ItemType.AuditLog){// it's an audit log item
// OK replaces the item at the current list index; Cancel changes nothing.
UCTmplAuditLogItemEditor editor=new UCTmplAuditLogItemEditor();editor.LoadFromAction((ASAuditLogActionItem)GetSelectedItem());editor.OnOkClick+=new UCTmplAuditLogItemEditor.DelegateOnOk(OnAuditLogActionChanged);editor.OnCancelClick+=new UCTmplAuditLogItemEditor.DelegateOnCancel(OnAuditLogActionCancel);editor.ShowDialog(this);}}private void createPluginLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){if(scriptEditPopup==null||scriptEditPopup.IsDisposed){// create a new script
// With no live editor, a new one is made whose callback builds the pending plug-in. A pending
// draft is reloaded so it can be reworked before Add; otherwise the language starts as VBScript.
// An open, undisposed editor is reused as it stands. Both callbacks ignore a null script, leaving
// the draft or the list item untouched.
if(m_oCurPlugin==null){scriptEditPopup=new ScriptEditor();scriptEditPopup.pCallBack=new ScriptEditor.PluginCallBack(this.CreateVbPlugin);scriptEditPopup.ScriptType="VBScript";}else{scriptEditPopup=new ScriptEditor();scriptEditPopup.pCallBack=new ScriptEditor.PluginCallBack(this.CreateVbPlugin);scriptEditPopup.Script=m_oCurPlugin.ValueString;scriptEditPopup.ScriptType=m_oCurPlugin.ScriptLanguage;
}}scriptEditPopup.SetUsedByWizardFlag(true);scriptEditPopup.Text=ASResourceProvider.GetInstance().GetString("AS_RES_PlugInEditor");DialogResult result=scriptEditPopup.ShowDialog();scriptEditPopup.Dispose();}private void CreateVbPlugin(string scriptText,string language){if(scriptText!=null){m_oCurPlugin=new AsLbiAAPlugin(scriptText,language);}}private void EditVbPlugin(string scriptText,string language){if(scriptText!=null){GetSelectedItem().ValueString=scriptText;((AsLbiAAPlugin)GetSelectedItem()).ScriptLanguage=language;}}private bool IsSelectedItemAAPlugin(){return(GetSelectedItem().Type==AsListBoxItem.ItemType.AAPlugin);}private void SetSelectedItem(AsListBoxItem item){int curIndex=actionsListBox.SelectedIndex;if(curIndex!=-1){actionsListBox.Items[curIndex]=item;}}private AsListBoxItem GetSelectedItem(){int curIndex=actionsListBox.SelectedIndex;// Default return value will cause an crash, but at least there is a non-null value
// With no selection a placeholder item is returned, so callers read Type without a null check.
// SetSelectedItem does nothing when there is no selection.
AsListBoxItem theItem=new AsLbiWaitForPrompt("");if(curIndex!=-1){ArrayList newItems=new ArrayList(this.actionsListBox.Items);theItem=(AsListBoxItem)newItems[curIndex];}return theItem;}
#endregion
#region Helpers
/// <summary>
/// Useful when we initialize[1] ourselves with a lot of data, or how about when we're reused, such
/// as with Wizard Pro.
/// [1] If ever initialized by something like a parent form we might want to save/restore settings...
/// </summary>
public void Clear(){actionsListBox.Clear();ucAutomationTasksComboBox1.RefreshView();ucAutomationTasksComboBox1.SelectedIndex=0;ucWizardSigPane1.Show();viewButton.Hide();ucAutomationTasksComboBox1.ApplicationType=applicationType;EnableInput();}/// <summary>
/// Used by on selection change to reset the controls
/// </summary>
protected void ClearControls(){keyPressPanel.Clear();txtBoxPane.genTextBox.Clear();ucTmplDelayBoxPane1.delayTextBox.Clear();ucMenuPathPane1.genTextBox.Clear();ucWizardSigPane1.SignGen.ClearSigs();ucTmplDelayBoxPane1.delayTextBox.ForeColor=SystemColors.ControlText;}/// <summary>
/// Enable and disable input areas as needed for the task selected.
/// This can get complicated because the app type selected can change
/// which controls to enable / disable as well.
/// 
/// This routine should probably be overridable by derived class to put
/// in his special case, which we can avoid fragging up the logic
/// here.
/// </summary>
protected virtual void EnableInput(){/// Just hide them all
// Every mapped control is hidden first; the signature pane is listed under four keys, so it is
// hidden more than once. A task type with no entry, or any other exception, leaves every pane
// hidden and the height unchanged. ClearControls still runs either way, so switching tasks always
// wipes typed text, delay, menu path, key choice and signatures.
foreach(object ctlObj in htSpecActions.Values){try{((Control)ctlObj).Hide();}catch(Exception){}
// package this up in a try block for now...
}{
/// Unhide the one corresponding to the action type
{AsTaskComboBoxItem.AutomationTaskType eType;Control theControl;try{eType=ucAutomationTasksComboBox1.SelectedItemType();((Control)htSpecActions[eType]).Location=new Point(10,10);((Control)htSpecActions[eType]).Size=new Size(granularActionPane.Size.Width-20,(m_nActionPaneCachedHeight-20));((Control)htSpecActions[eType]).Show();if(
eType==AsTaskComboBoxItem.AutomationTaskType.enter_text&&applicationType==GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_web ||eType==AsTaskComboBoxItem.AutomationTaskType.select_menu_item){// change size of panel, click a button needs 2 lines
// For web enter_text and for select_menu_item, the signature pane, stored under click_control, is
// stacked below the specific pane and the group box doubles in height. With a cached height of 120
// and a width of 300, the specific pane is 280x100 at (10,10), the signature pane is 280x100 at
// (10,110), and the group box is 240 high. Unknown and windows map to the same signature type, and
// both Java types to the Java window type. SetApplicationType does not update
// the task combo box; Clear does.
theControl=htSpecActions[AsTaskComboBoxItem.AutomationTaskType.click_control] as Control;theControl.Size=new Size(granularActionPane.Size.Width-20,(m_nActionPaneCachedHeight-20));theControl.Location=new Point(10,((Control)htSpecActions[eType]).Bottom);granularActionPane.Height=m_nActionPaneCachedHeight*2;theControl.Show();}else{granularActionPane.Height=m_nActionPaneCachedHeight;}}catch(Exception){}ClearControls();}}}static UCTaskActionSelector(){appTypeMap=new Hashtable(5);appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_unknown,"Window");appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_windows,"Window");appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_web,"Web element - Internet Explorer");appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_wnd,"Java window");appTypeMap.Add(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType.at_java_web,"Java window");}// Hashtable to provide mapping between the type of the application and
// sso type of the signature that will be generated
private static Hashtable appTypeMap=null;public void SetApplicationType(GalmeTia.Wizard.SsoSiteSimpleSupport.ApplicationType appType){ucWizardSigPane1.SignGen.SignatureType=(string)appTypeMap[appType];ucWizardSigPane1.SignGen.IncludeWinVisCheck=true;ucWizardSigPane1.SignGen.IncludeTitle=false;applicationType=appType;}private void OnAuditLogActionCreated(ASAuditLogActionItem item){m_oCurAuditLogAction=item;}private void OnAuditLogActionChanged(ASAuditLogActionItem item){SetSelectedItem((AsListBoxItem)item);}private void OnAuditLogActionCancel(){}private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e){UCTmplAuditLogItemEditor editor=new UCTmplAuditLogItemEditor();if(m_oCurAuditLogAction!=null){editor.LoadFromAction(m_oCurAuditLogAction);}editor.OnOkClick+=new UCTmplAuditLogItemEditor.DelegateOnOk(OnAuditLogActionCreated);editor.OnCancelClick+=new UCTmplAuditLogItemEditor.DelegateOnCancel(OnAuditLogActionCancel); 
// OK stores the edited entry as the pending audit-log action, which is reloaded on the next click;
// it reaches the list only through Add.
editor.ShowDialog();}
#endregion
#region Test Methods
/// <summary>
/// Showing or hiding the View button discards any pending plug-in or audit-log draft, so moving the
/// list selection between a plug-in or audit-log item and any other item loses an unsaved draft.
/// timer1 polls the inputs. While the signature pane is editing, both the task combo box and Add
/// are disabled. Otherwise Add is enabled only when the selected task has its input; for example,
/// pause needs a number above zero, so "0" or "-1" keeps Add disabled.
/// </summary>
private void viewButton_VisibleChanged(object sender, EventArgs e){m_oCurAuditLogAction=null;m_oCurPlugin=null;}private void timer1_Tick(object sender, EventArgs e){if(ucWizardSigPane1.IsEditing){ucAutomationTasksComboBox1.Enabled=false;addItemButton.Enabled=false;return;}ucAutomationTasksComboBox1.Enabled=true;switch(ucAutomationTasksComboBox1.SelectedItemType()){case AsTaskComboBoxItem.AutomationTaskType.click_control:
if(!ucWizardSigPane1.SignGen.Sig.Equals("")){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.disable_control:
if(!ucWizardSigPane1.SignGen.Sig.Equals("")){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.disable_control_click:
if(!ucWizardSigPane1.SignGen.Sig.Equals("")){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.enable_control:
if(!String.IsNullOrEmpty(ucWizardSigPane1.SignGen.Sig)){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.hide_control:
if(!ucWizardSigPane1.SignGen.Sig.Equals("")){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.enter_text:{String x=txtBoxPane.genTextBox.Text;if(x!=null&&x.Length>0){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;}case AsTaskComboBoxItem.AutomationTaskType.pause:{try{float nTest=float.Parse(ucTmplDelayBoxPane1.delayTextBox.Text);if(nTest>0){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}}catch(Exception){addItemButton.Enabled=false;}break;}case AsTaskComboBoxItem.AutomationTaskType.press_key:addItemButton.Enabled=true;break;case AsTaskComboBoxItem.AutomationTaskType.run_plugin:if(m_oCurPlugin!=null){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.close_screen:addItemButton.Enabled=true;break;case AsTaskComboBoxItem.AutomationTaskType.select_menu_item:if(!ucWizardSigPane1.SignGen.Sig.Equals("")&&!ucMenuPathPane1.genTextBox.Text.Equals("")){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;case AsTaskComboBoxItem.AutomationTaskType.audit_log:if(m_oCurAuditLogAction!=null){addItemButton.Enabled=true;}else{addItemButton.Enabled=false;}break;}}private void UCTaskActionSelector_Load(object sender, EventArgs e){
}
#endregion
}}
