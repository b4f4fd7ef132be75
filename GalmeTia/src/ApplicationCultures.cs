/*
 * Gives the application pane a culture section that shows only its localized title; checking,
 * loading and saving each return 1 without reading or writing the XML.
 */
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Culture section of the application pane. The application record keeps no culture data in
	/// the profile, so the section has its title line only.
	/// </summary>
	public class ApplicationCultures : CollapsibleControl
	{
		public ApplicationCultures()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Culture"));
		}

		/// <summary>
		/// None of the three overrides touches xnIn, so any node, even null, gives the same result
		/// 1.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationCultures));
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
			// ApplicationCultures
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "ApplicationCultures";
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
