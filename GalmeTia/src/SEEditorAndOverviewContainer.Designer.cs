namespace GalmeTia
{
    partial class SEEditorAndOverviewContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_dmSEEd != null))
            {
                m_dmSEEd.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEEditorAndOverviewContainer));
            this.m_tcChild = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_oSimpleSupportMainForm = new SimpleSupportMainForm();
            this.m_oStateSupportMainForm = new StateSupportMainForm();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_oSEEWithToolbar = new StateEngineEditorWithToolbar();
            this.m_tcChild.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tcChild
            // 
            this.m_tcChild.AccessibleDescription = null;
            this.m_tcChild.AccessibleName = null;
            resources.ApplyResources(this.m_tcChild, "m_tcChild");
            this.m_tcChild.BackgroundImage = null;
            this.m_tcChild.Controls.Add(this.tabPage1);
            this.m_tcChild.Controls.Add(this.tabPage2);
            this.m_tcChild.Font = null;
            this.m_tcChild.Name = "m_tcChild";
            this.m_tcChild.SelectedIndex = 0;
            this.m_tcChild.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OnSelecting);
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.m_oSimpleSupportMainForm);
            this.tabPage1.Controls.Add(this.m_oStateSupportMainForm);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_oSimpleSupportMainForm
            // 
            this.m_oSimpleSupportMainForm.AccessibleDescription = null;
            this.m_oSimpleSupportMainForm.AccessibleName = null;
            resources.ApplyResources(this.m_oSimpleSupportMainForm, "m_oSimpleSupportMainForm");
            this.m_oSimpleSupportMainForm.BackgroundImage = null;
            this.m_oSimpleSupportMainForm.Font = null;
            this.m_oSimpleSupportMainForm.Name = "m_oSimpleSupportMainForm";
            this.m_oSimpleSupportMainForm.Tag = "pn_sso_site";
            // 
            // m_oStateSupportMainForm
            // 
            this.m_oStateSupportMainForm.AccessibleDescription = null;
            this.m_oStateSupportMainForm.AccessibleName = null;
            resources.ApplyResources(this.m_oStateSupportMainForm, "m_oStateSupportMainForm");
            this.m_oStateSupportMainForm.BackgroundImage = null;
            this.m_oStateSupportMainForm.Font = null;
            this.m_oStateSupportMainForm.Name = "m_oStateSupportMainForm";
            this.m_oStateSupportMainForm.Tag = "pn_sso_site";
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.m_oSEEWithToolbar);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_oSEEWithToolbar
            // 
            this.m_oSEEWithToolbar.AccessibleDescription = null;
            this.m_oSEEWithToolbar.AccessibleName = null;
            resources.ApplyResources(this.m_oSEEWithToolbar, "m_oSEEWithToolbar");
            this.m_oSEEWithToolbar.BackgroundImage = null;
            this.m_oSEEWithToolbar.Font = null;
            this.m_oSEEWithToolbar.Name = "m_oSEEWithToolbar";
            // 
            // SEEditorAndOverviewContainer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_tcChild);
            this.Font = null;
            this.Name = "SEEditorAndOverviewContainer";
            this.m_tcChild.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tcChild;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private StateEngineEditorWithToolbar m_oSEEWithToolbar;
        private StateSupportMainForm m_oStateSupportMainForm;
        private SimpleSupportMainForm m_oSimpleSupportMainForm;
    }
}
