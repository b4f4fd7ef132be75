/*
 * Hosts one designer-built tab container in a form shared through GetInstance. The constructor's
 * InitializeComponent creates the tab container, tags it and adds it to the form's controls, so
 * InnerTabContainerSSOSite returns a control already placed in this form.
 */
namespace GalmeTia.MdiWindowSSOSite.TabContainer
{
    internal partial class AsObsTabContainerSSOSiteContainer : AsFormWithDocHandling
    {
        #region Static field definition(s)

        private static AsObsTabContainerSSOSiteContainer m_sInst = null;

        #endregion

        #region Member field declaration(s)

        private AsObsTabContainerSSOSite m_asTabContainerSSOSite;

        #endregion

        #region Constructor(s)

        public AsObsTabContainerSSOSiteContainer()
        {
            InitializeComponent();
        }

        #endregion

        #region Static method(s)

        public static AsObsTabContainerSSOSiteContainer GetInstance()
        {
            // Null only before the first call; later calls skip creation and reuse the stored
            // form.
            if (null == AsObsTabContainerSSOSiteContainer.m_sInst)
            {
                AsObsTabContainerSSOSiteContainer.m_sInst = new AsObsTabContainerSSOSiteContainer();
            }

            return AsObsTabContainerSSOSiteContainer.m_sInst;
        }

        #endregion

        #region Instance method(s)

        public AsObsTabContainerSSOSite InnerTabContainerSSOSite
        {
            get { return this.m_asTabContainerSSOSite; }
        }

        #endregion
    }
}
