namespace GalmeTia.Wizard
{
    using System.ComponentModel;
    
    public class UCTmplMfChPwdInjItemSelector : UCTmplMfInjItemSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UCTmplMfChPwdInjItemSelector()
        {
            InitializeComponent();
            listBoxSrc.Items.Add(AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.RndAditID,"aditi_cspwd"));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfChPwdInjItemSelector));
            this.SuspendLayout();
            resources.ApplyResources(this.button1, "button1");
            resources.ApplyResources(this.listBoxSrc, "listBoxSrc");
            resources.ApplyResources(this.ucTmplOrderedListBox1, "ucTmplOrderedListBox1");
            this.Name = "UCTmplMfChPwdInjItemSelector";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
