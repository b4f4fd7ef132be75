/*
 * Collects an event code, a return code and a list of name/value pairs, then packs them into an
 * ASAuditLogActionItem when OK is clicked. The pairs live only as items of pairsListBox, from
 * LoadFromAction or the Add button, until OK copies them out. EnableButtons recomputes the state
 * of Add, Remove and OK after every change that could affect them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.TemplateSupport.Common.TaskActionSelectorPanes
{
	/// <summary>
	/// Dialog that builds the custom audit log action of a wizard task: the event code, the
	/// return code, and the name/value pairs logged with it, each value taken directly, from a
	/// property or from a control. OK hands the action to the OnOkClick listeners.
	/// </summary>
	public class UCTmplAuditLogItemEditor : BidiForm
	{
		public delegate void DelegateOnOk(ASAuditLogActionItem item);
		public delegate void DelegateOnCancel();

		public event DelegateOnOk OnOkClick;
		public event DelegateOnCancel OnCancelClick;

		private System.Windows.Forms.Label eventCodeLabel;
		private CustomEventCodeComboBox eventCodeComboBox;
		private System.Windows.Forms.Label returnCodeLabel;
		private ResultCodeComboBox returnCodeComboBox;
		private System.Windows.Forms.GroupBox pairsGroupBox;
		private System.Windows.Forms.ListBox pairsListBox;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.RadioButton directRadioButton;
		private System.Windows.Forms.RadioButton propertyRadioButton;
		private System.Windows.Forms.RadioButton controlRadioButton;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.TextBox valueTextBox;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		public UCTmplAuditLogItemEditor()
		{
			InitializeComponent();
			// Both lists are refreshed before the first EnableButtons call, which reads the event
			// code selection.
			eventCodeComboBox.RefreshView();
			returnCodeComboBox.RefreshView();
			// Direct is the default value kind, so Add builds a DirectValueAuditLogItem unless
			// another kind is picked.
			directRadioButton.Checked = true;
			EnableButtons();
		}

		/// <summary>
		/// Shows the codes and pairs of an existing action.
		/// </summary>
		public void LoadFromAction(ASAuditLogActionItem item)
		{
			eventCodeComboBox.SelectedItem = item.EvtCode;
			returnCodeComboBox.SelectedItem = item.RetCode;
			// Cleared first so a second load replaces the pairs instead of appending; null NVPairs
			// leaves the list empty.
			pairsListBox.Items.Clear();
			if (item.NVPairs != null)
			{
				// The cast in foreach throws InvalidCastException if an element is not an
				// AsLbiAAAuditLogItem.
				foreach (AsLbiAAAuditLogItem pair in item.NVPairs)
				{
					pairsListBox.Items.Add(pair);
				}
			}
			EnableButtons();
		}

		/// <summary>
		/// Adds a pair of the typed name and the value of the chosen kind.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			IAuditLogValueItem oValue;
			// Property wins over control, and direct is the fallback; the value text is kept
			// untrimmed.
			if (propertyRadioButton.Checked)
				oValue = new PropertyValueAuditLogItem(valueTextBox.Text, true);
			else if (controlRadioButton.Checked)
				oValue = new ControlValueAuditLogItem(valueTextBox.Text);
			else
				oValue = new DirectValueAuditLogItem(valueTextBox.Text);
			// Only the name is trimmed, so a name typed as "  user " is stored as "user".
			pairsListBox.Items.Add(new AsLbiAAAuditLogItem(nameTextBox.Text.Trim(), oValue));
			// Selecting the new pair lets the EnableButtons call below turn Remove on.
			pairsListBox.SelectedIndex = pairsListBox.Items.Count - 1;
			// Clearing the name fires TextChanged, so Add stays off until a new name is typed.
			nameTextBox.Clear();
			valueTextBox.Clear();
			nameTextBox.Focus();
			EnableButtons();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and RemoveAt(-1) would throw.
			if (pairsListBox.SelectedIndex >= 0)
			{
				pairsListBox.Items.RemoveAt(pairsListBox.SelectedIndex);
			}
			EnableButtons();
		}

		/// <summary>
		/// An action needs an event code; a pair needs a name.
		/// </summary>
		private void EnableButtons()
		{
			addButton.Enabled = nameTextBox.Text.Trim().Length > 0;
			removeButton.Enabled = pairsListBox.SelectedIndex >= 0;
			// OK needs a non-empty event code; the return code and the pair count are not checked.
			okButton.Enabled = eventCodeComboBox.SelectedItem.Length > 0;
		}

		/// <summary>
		/// Wired to the event code selection, the pair selection and the name text; return code and
		/// value changes do not touch the buttons.
		/// </summary>
		private void Input_Changed(object sender, EventArgs e)
		{
			EnableButtons();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The ArrayList constructor copies the item references, so the action keeps its own
			// list, not the list box collection.
			ArrayList arlPairs = new ArrayList(pairsListBox.Items);
			ASAuditLogActionItem item = new ASAuditLogActionItem(eventCodeComboBox.SelectedItem, returnCodeComboBox.SelectedItem, arlPairs);
			// Set before listeners run and before Close, so a ShowDialog caller sees OK.
			DialogResult = DialogResult.OK;
			if (OnOkClick != null)
			{
				OnOkClick(item);
			}
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			if (OnCancelClick != null)
			{
				OnCancelClick();
			}
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The list box shows each pair through its SimpleDisplayString member; the radio buttons
		/// and the return code box have no handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplAuditLogItemEditor));
			this.eventCodeLabel = new System.Windows.Forms.Label();
			this.eventCodeComboBox = new GalmeTia.CustomEventCodeComboBox();
			this.returnCodeLabel = new System.Windows.Forms.Label();
			this.returnCodeComboBox = new GalmeTia.ResultCodeComboBox();
			this.pairsGroupBox = new System.Windows.Forms.GroupBox();
			this.pairsListBox = new System.Windows.Forms.ListBox();
			this.removeButton = new System.Windows.Forms.Button();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.directRadioButton = new System.Windows.Forms.RadioButton();
			this.propertyRadioButton = new System.Windows.Forms.RadioButton();
			this.controlRadioButton = new System.Windows.Forms.RadioButton();
			this.valueLabel = new System.Windows.Forms.Label();
			this.valueTextBox = new System.Windows.Forms.TextBox();
			this.addButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.pairsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// eventCodeLabel
			// 
			resources.ApplyResources(this.eventCodeLabel, "eventCodeLabel");
			this.eventCodeLabel.Name = "eventCodeLabel";
			// 
			// eventCodeComboBox
			// 
			resources.ApplyResources(this.eventCodeComboBox, "eventCodeComboBox");
			this.eventCodeComboBox.Name = "eventCodeComboBox";
			this.eventCodeComboBox.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
			// 
			// returnCodeLabel
			// 
			resources.ApplyResources(this.returnCodeLabel, "returnCodeLabel");
			this.returnCodeLabel.Name = "returnCodeLabel";
			// 
			// returnCodeComboBox
			// 
			resources.ApplyResources(this.returnCodeComboBox, "returnCodeComboBox");
			this.returnCodeComboBox.Name = "returnCodeComboBox";
			// 
			// pairsGroupBox
			// 
			this.pairsGroupBox.Controls.Add(this.pairsListBox);
			this.pairsGroupBox.Controls.Add(this.removeButton);
			this.pairsGroupBox.Controls.Add(this.nameLabel);
			this.pairsGroupBox.Controls.Add(this.nameTextBox);
			this.pairsGroupBox.Controls.Add(this.directRadioButton);
			this.pairsGroupBox.Controls.Add(this.propertyRadioButton);
			this.pairsGroupBox.Controls.Add(this.controlRadioButton);
			this.pairsGroupBox.Controls.Add(this.valueLabel);
			this.pairsGroupBox.Controls.Add(this.valueTextBox);
			this.pairsGroupBox.Controls.Add(this.addButton);
			resources.ApplyResources(this.pairsGroupBox, "pairsGroupBox");
			this.pairsGroupBox.Name = "pairsGroupBox";
			this.pairsGroupBox.TabStop = false;
			// 
			// pairsListBox
			// 
			this.pairsListBox.DisplayMember = "SimpleDisplayString";
			resources.ApplyResources(this.pairsListBox, "pairsListBox");
			this.pairsListBox.Name = "pairsListBox";
			this.pairsListBox.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.Name = "nameLabel";
			// 
			// nameTextBox
			// 
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.TextChanged += new System.EventHandler(this.Input_Changed);
			// 
			// directRadioButton
			// 
			resources.ApplyResources(this.directRadioButton, "directRadioButton");
			this.directRadioButton.Name = "directRadioButton";
			// 
			// propertyRadioButton
			// 
			resources.ApplyResources(this.propertyRadioButton, "propertyRadioButton");
			this.propertyRadioButton.Name = "propertyRadioButton";
			// 
			// controlRadioButton
			// 
			resources.ApplyResources(this.controlRadioButton, "controlRadioButton");
			this.controlRadioButton.Name = "controlRadioButton";
			// 
			// valueLabel
			// 
			resources.ApplyResources(this.valueLabel, "valueLabel");
			this.valueLabel.Name = "valueLabel";
			// 
			// valueTextBox
			// 
			resources.ApplyResources(this.valueTextBox, "valueTextBox");
			this.valueTextBox.Name = "valueTextBox";
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// UCTmplAuditLogItemEditor
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.eventCodeLabel);
			this.Controls.Add(this.eventCodeComboBox);
			this.Controls.Add(this.returnCodeLabel);
			this.Controls.Add(this.returnCodeComboBox);
			this.Controls.Add(this.pairsGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UCTmplAuditLogItemEditor";
			this.ShowInTaskbar = false;
			this.pairsGroupBox.ResumeLayout(false);
			this.pairsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
