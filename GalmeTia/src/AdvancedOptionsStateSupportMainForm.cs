using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Collapsible advanced-options section of the general properties of an advanced (state engine) access profile. The profile keeps
	/// no advanced settings of its own beside the ones the pane shows, so the section has its title
	/// line only.
	/// </summary>
	public class AdvancedOptionsStateSupportMainForm : CollapsibleControl
	{
		public AdvancedOptionsStateSupportMainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Vertical position of the section's title line in the pane, which is where the section
		/// starts.
		/// </summary>
		public int TopLineLocation
		{
			get { return this.Top; }
			set { this.Top = value; }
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

		public override int LoadFormEditor(XmlNode xnIn)
		{
			return 1;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			return 1;
		}

		#region Generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsStateSupportMainForm));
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
			// AdvancedOptionsStateSupportMainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "AdvancedOptionsStateSupportMainForm";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
