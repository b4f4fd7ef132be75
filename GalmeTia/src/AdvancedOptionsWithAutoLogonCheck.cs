/*
 * Edits one yes/no choice, the check_for_relogin element under the action's child element, through
 * a single combo box. Loading falls back to "0", clearing resets to "0" and saving writes the
 * element back, with every XML method reporting 1.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Collapsible advanced-options section of an action with the check-for-re-logon choice.
	/// </summary>
	public class AdvancedOptionsWithAutoLogonCheck : CollapsibleControl
	{
		/// <summary>
		/// InitializeComponent never assigns components, so it stays null and Dispose only runs the
		/// base cleanup.
		/// </summary>
		private IContainer components;

		private System.Windows.Forms.Label m_lblCheckForRelogin;
		private YesNoComboBox m_ynCheckForRelogin;

		public AdvancedOptionsWithAutoLogonCheck()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AdvancedOptions"));
		}

		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// "0" (no) is the value an action without check_for_relogin has.
			m_ynCheckForRelogin.DefaultItem = "0";
			m_ynCheckForRelogin.RefreshView();
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			// The value is the text of the check_for_relogin element itself, not an attribute,
			// found under any child of the action node.
			LoadBaseDropListWithXmlNode(m_ynCheckForRelogin, xnIn, "./child::*/check_for_relogin", "0");
			return 1;
		}

		/// <summary>
		/// The element is written under the action's first child only while it differs from "0".
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveBaseDropListWithXmlElem(m_ynCheckForRelogin, xnIn, "./child::*", "check_for_relogin");
			return 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWithAutoLogonCheck));
			this.m_lblCheckForRelogin = new System.Windows.Forms.Label();
			this.m_ynCheckForRelogin = new GalmeTia.YesNoComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbLine
			// 
			resources.ApplyResources(this.m_gbLine, "m_gbLine");
			// 
			// m_llTopTextLine
			// 
			resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
			// 
			// m_lblCheckForRelogin
			// 
			resources.ApplyResources(this.m_lblCheckForRelogin, "m_lblCheckForRelogin");
			this.m_lblCheckForRelogin.Name = "m_lblCheckForRelogin";
			// 
			// m_ynCheckForRelogin
			// 
			this.m_ynCheckForRelogin.DefaultItem = "";
			resources.ApplyResources(this.m_ynCheckForRelogin, "m_ynCheckForRelogin");
			this.m_ynCheckForRelogin.Name = "m_ynCheckForRelogin";
			this.m_ynCheckForRelogin.SelectedIndex = -1;
			this.m_ynCheckForRelogin.SelectedItem = "";
			this.m_ynCheckForRelogin.Tag = "ct_check_for_relogin";
			// 
			// AdvancedOptionsWithAutoLogonCheck
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_ynCheckForRelogin);
			this.Controls.Add(this.m_lblCheckForRelogin);
			resources.ApplyResources(this, "$this");
			this.Name = "AdvancedOptionsWithAutoLogonCheck";
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			this.Controls.SetChildIndex(this.m_lblCheckForRelogin, 0);
			this.Controls.SetChildIndex(this.m_ynCheckForRelogin, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
