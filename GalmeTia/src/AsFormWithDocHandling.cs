using System.Windows.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;

namespace GalmeTia
{
    /// <summary>
    /// Provides AS form with support for docking manager and InputTextBox autocomplete event handling.
    //  All forms should be derived from this class
    /// </summary>
    public class AsFormWithDocHandling : FormWithCloseHandling
    {
        private DockingManager m_dmManger = null;

        public AsFormWithDocHandling()
        {
        }
       
        public DockingManager AttachedDockingManger
        {
            get { return m_dmManger; }
            set { m_dmManger = value; }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsFormWithDocHandling));
            this.SuspendLayout();
            // 
            // AsFormWithDocHandling
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "AsFormWithDocHandling";
            this.ResumeLayout(false);

        }
    }
}
