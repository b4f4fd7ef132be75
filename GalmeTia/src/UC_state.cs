/*
 * Edits one state element in the pane. CheckAndNormalizeXml makes sure a state_name child exists.
 * LoadFormEditor fills the name box and the pinnable drop list from the element, and
 * SaveFormEditor writes them back. ClearFormEditor resets both controls. The input parameters and
 * comment panels are child controls, and comment1 points at the same element through its
 * XPathToParent of ".".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// XML editor of a state: its name, whether it can be pinned by a widget, the input parameters
	/// a pinning widget hands in, and its comment.
	/// </summary>
	public class UC_state : BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label m_lblStateName;
		private System.Windows.Forms.TextBox m_tbStateName;
		private System.Windows.Forms.Label m_lblCanBePinned;
		private YesNoComboBox yesNoCanBePinned;
		private InputParams inputParams1;
		private Comment comment1;
		private System.ComponentModel.Container components = null;

		public UC_state()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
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
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_state));
            this.m_lblStateName = new System.Windows.Forms.Label();
            this.m_tbStateName = new System.Windows.Forms.TextBox();
            this.m_lblCanBePinned = new System.Windows.Forms.Label();
            this.yesNoCanBePinned = new GalmeTia.YesNoComboBox();
            this.inputParams1 = new GalmeTia.InputParams();
            this.comment1 = new GalmeTia.Comment();
            this.SuspendLayout();
            // 
            // m_lblStateName
            // 
            resources.ApplyResources(this.m_lblStateName, "m_lblStateName");
            this.m_lblStateName.ForeColor = System.Drawing.Color.Black;
            this.m_lblStateName.Name = "m_lblStateName";
            // 
            // m_tbStateName
            // 
            resources.ApplyResources(this.m_tbStateName, "m_tbStateName");
            this.m_tbStateName.Name = "m_tbStateName";
            this.m_tbStateName.Tag = "ct_state_id";
            // 
            // m_lblCanBePinned
            // 
            resources.ApplyResources(this.m_lblCanBePinned, "m_lblCanBePinned");
            this.m_lblCanBePinned.Name = "m_lblCanBePinned";
            // 
            // yesNoCanBePinned
            // 
            this.yesNoCanBePinned.DefaultItem = "0";
            resources.ApplyResources(this.yesNoCanBePinned, "yesNoCanBePinned");
            this.yesNoCanBePinned.Name = "yesNoCanBePinned";
            this.yesNoCanBePinned.SelectedIndex = -1;
            this.yesNoCanBePinned.SelectedItem = "";
            this.yesNoCanBePinned.Tag = "ct_can_be_pinned";
            // 
            // inputParams1
            // 
            this.inputParams1.BackColor = System.Drawing.SystemColors.Control;
            this.inputParams1.ChildItemCount = 0;
            resources.ApplyResources(this.inputParams1, "inputParams1");
            this.inputParams1.Name = "inputParams1";
            // 
            // comment1
            // 
            this.comment1.BackColor = System.Drawing.SystemColors.Control;
            this.comment1.ChildItemCount = 0;
            resources.ApplyResources(this.comment1, "comment1");
            this.comment1.MinimumSize = new System.Drawing.Size(285, 0);
            this.comment1.Name = "comment1";
            this.comment1.Tag = "pn_state";
            this.comment1.XPathToParent = ".";
            // 
            // UC_state
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comment1);
            this.Controls.Add(this.inputParams1);
            this.Controls.Add(this.yesNoCanBePinned);
            this.Controls.Add(this.m_lblCanBePinned);
            this.Controls.Add(this.m_tbStateName);
            this.Controls.Add(this.m_lblStateName);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "UC_state";
            this.Tag = "pn_state";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region BasePaneWithXMLEditUI Overrides
		/// <summary>
		/// Empties the name box and sets the pinnable choice back to "0", redrawing the drop list
		/// so the new default shows.
		/// </summary>
		public override void ClearFormEditor(XmlNode xn)
		{
			this.m_tbStateName.Clear();
			yesNoCanBePinned.DefaultItem = "0";
			yesNoCanBePinned.RefreshView();
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			// Like the other overrides, this logs a null node and returns 0; 1 means the step ran.
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			// The name is written trimmed; state_name is there once CheckAndNormalizeXml ran.
			XmlNode xnStateName = xnIn.SelectSingleNode("state_name");
			// Comparing first leaves an unchanged name's node untouched. For example, " Idle " in
			// the box is saved as "Idle".
			if (xnStateName.InnerText != this.m_tbStateName.Text.Trim())
				xnStateName.InnerText = this.m_tbStateName.Text.Trim();

			// "No", the default, leaves can_be_pinned out; only pinnable states carry it as "1".
			SaveBaseDropListWithXmlElem(yesNoCanBePinned, xnIn, ".", "can_be_pinned");
			return 1;
		}

		public override int LoadFormEditor(XmlNode xnState)
		{
			if (xnState == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			LoadTextBoxWithXmlNode(this.m_tbStateName, xnState, "state_name");
			// A state without a can_be_pinned element loads as "0".
			LoadBaseDropListWithXmlNode(yesNoCanBePinned, xnState, "can_be_pinned", "0");
			return 1;
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			XmlNode xnStateName;
			// Ensures state_name exists so the later load and save can select it without a null
			// check.
			DataUtils.CheckAndAppendElement(xnIn, "state_name", out xnStateName);
			return 1;
		}
		#endregion
	}
}
