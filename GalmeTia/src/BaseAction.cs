/*
 * A pane control that holds one Comment control for editing a description, with a localized
 * caption and a settable vertical position. Loading and saving pass through the base pane, which
 * hands the XML node to this pane and then to each child control implementing IUIForXMLEdit.
 */
namespace GalmeTia
{
    using System;
    using System.Windows.Forms;
    using core.ApplicationService;

    /// <summary>
    /// Control supports viewing and modifying parameter node for an action object
    /// </summary>
    public class BaseAction : BasePaneWithSubjectAndXMLEditUI
    {
        #region Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseAction()
            : base()
        {
            // This call is required by the designer.
            InitializeComponent();

            // This runs after InitializeComponent, so it replaces the designer's "." and points
            // the description editor at the first child element of the edited node instead of at
            // the node itself.
            this.m_oDescription.XPathToParent = "child::*[1]";
        }

        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();
            // The caption is read from the AS_RES_Description resource string after the base
            // resources have loaded.
            m_oDescription.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Description"));
        }

        #endregion

        #region Properties

        public Int32 DescriptionTopLocation
        {
            get { return this.m_oDescription.Top; }
            // Top is in pixels within this pane's client area, so setting it moves only the
            // description control.
            set { this.m_oDescription.Top = value; }
        }

        #endregion

        #region Visual Studio Generated

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base call runs whether or not disposing is true; only the designer container is
            // released here.
            base.Dispose( disposing );
        }

        private GalmeTia.Comment m_oDescription;
        private System.ComponentModel.Container components;

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseAction));
            this.m_oDescription = new GalmeTia.Comment();
            this.SuspendLayout();
            // 
            // m_oDescription
            // 
            this.m_oDescription.ChildItemCount = 0;
            resources.ApplyResources(this.m_oDescription, "m_oDescription");
            this.m_oDescription.Name = "m_oDescription";
            this.m_oDescription.Tag = "pn_base_action";
            this.m_oDescription.XPathToParent = ".";
            // 
            // BaseAction
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_oDescription);
            this.Name = "BaseAction";
            this.Tag = "pn_base_action_with_autologon_check";
            this.ResumeLayout(false);

		}
		#endregion
        #endregion
    }
}
