namespace GalmeTia.Wizard
{
    using System.ComponentModel;
    using System;
    using System.Windows.Forms;
    
    public class UCTmplMfSuccessScreen : UCTmplBaseMatchText
    {
        protected System.Windows.Forms.RadioButton radioButtonIdentify;
        protected System.Windows.Forms.RadioButton radioButtonContinue;
        protected System.Windows.Forms.Label labelDescr;
        protected System.Windows.Forms.Label label1;
		/// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UCTmplMfSuccessScreen()
        {
            InitializeComponent();
            radioButtonContinue.Checked = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfSuccessScreen));
            this.radioButtonIdentify = new System.Windows.Forms.RadioButton();
            this.radioButtonContinue = new System.Windows.Forms.RadioButton();
            this.labelDescr = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // radioButtonIdentify
            // 
            resources.ApplyResources(this.radioButtonIdentify, "radioButtonIdentify");
            this.radioButtonIdentify.Name = "radioButtonIdentify";
            this.radioButtonIdentify.CheckedChanged += new System.EventHandler(this.radioButtonIdentify_CheckedChanged);
            // 
            // radioButtonContinue
            // 
            resources.ApplyResources(this.radioButtonContinue, "radioButtonContinue");
            this.radioButtonContinue.Name = "radioButtonContinue";
            this.radioButtonContinue.CheckedChanged += new System.EventHandler(this.radioButtonContinue_CheckedChanged);
            // 
            // labelDescr
            // 
            resources.ApplyResources(this.labelDescr, "labelDescr");
            this.labelDescr.Name = "labelDescr";
            // 
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UCTmplMfSuccessScreen
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDescr);
            this.Controls.Add(this.radioButtonContinue);
            this.Controls.Add(this.radioButtonIdentify);
            this.Name = "UCTmplMfSuccessScreen";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.radioButtonIdentify, 0);
            this.Controls.SetChildIndex(this.radioButtonContinue, 0);
            this.Controls.SetChildIndex(this.labelDescr, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public override void ClearPane(WizardState ws)
        {
            base.ClearPane(ws);

            m_bUseExistingScreen = true;


            // Set default of continue, if action is change password, continue 
            // should never be checked
            if (ws.IsActionChangePw())
            {
                radioButtonContinue.Checked = radioButtonContinue.Enabled = false;
                radioButtonIdentify.Checked = true;
            }
            else
            {
                radioButtonContinue.Checked = radioButtonContinue.Enabled = true;
            }



            // If action is change password and none of the change password have a 
            // username substitution, don't need this pane at all.
            
            try
            {
                if (ws.IsActionChangePw())
                {
                    bool bFoundUsername = false;
                    if ((ws.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_windows) || 
                        (ws.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_web))
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens.Count; i++)
                        {
                            ChangePwdScreen scrn = (ChangePwdScreen)ws.CurrentSsoSite.WndWebScreens.ChangePwdScreens[i];
                            if (scrn.usernamePresent())
                            {
                                bFoundUsername = true;
                                break;
                            }
                        }
                    }
                    else if (ws.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_mainframe)
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens.Count; i++)
                        {
                            MFChangePwdScreen scrn = (MFChangePwdScreen)ws.CurrentSsoSite.MainFrameScreens.MfChangePwdScreens[i];
                            if (scrn.usernamePresent())
                            {
                                bFoundUsername = true;
                                break;
                            }
                        }
                    }
                    else if (ws.CurrentSsoSite.AppType == SsoSiteSimpleSupport.ApplicationType.at_terminal)
                    {
                        for (int i = 0; i < ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens.Count; i++)
                        {
                            TrmChangePwdScreen scrn = (TrmChangePwdScreen)ws.CurrentSsoSite.TerminalScreens.TrmChangePwdScreens[i];
                            if (scrn.usernamePresent())
                            {
                                bFoundUsername = true;
                                break;
                            }
                        }
                    }

                    if (bFoundUsername == false)
                    {
                        OnUserInputNotNeeded(null);
                    }
                    
                }
            }
            catch (System.Exception)
            {
            }

        }
        
        public override void ReflectPaneToState(WizardState ws)
        {
            MFHostBasedScreen scr = null;
            if (ws.CurrentSsoSite.IsAppTypeMf())
            {
                scr = GetCurrMFScreen(ws);
            }
            else if (ws.CurrentSsoSite.IsAppTypeHllapi())
            {
                scr = GetCurrHLLScreen(ws);
            }
            
            if (scr != null)
            {
                if (radioButtonContinue.Checked)
                {
                    scr.SuccessTextList.Clear();
                }
                else if (radioButtonIdentify.Checked)
                {
                    AddList(scr.SuccessTextList);
                }
            }
        }
        
        public override void RefreshPaneFromState(WizardState ws)
        {
            MFHostBasedScreen scr = null;
            if (ws.CurrentSsoSite.IsAppTypeMf())
            {
                scr = GetCurrMFScreen(ws);
            }
            else if (ws.CurrentSsoSite.IsAppTypeHllapi())
            {
                scr = GetCurrHLLScreen(ws);
            }

            if (scr != null)
            {
                if (scr.SuccessTextList.Count > 0)
                {
                    radioButtonIdentify.Checked = true;
                }
                else
                {
                    radioButtonContinue.Checked = true;
                }
                PopulateList(scr.SuccessTextList);

                ReportUserInput(null);

                listBox1.Refresh();
            }
        }
        
        public override void ReportUserInput(System.EventArgs e)
        {
            if (radioButtonContinue.Checked)
            {
                OnMinUserInputAvlbl(null);
            }
            else if (radioButtonIdentify.Checked)
            {
                base.ReportUserInput(e);
            }
        }

        private MFHostBasedScreen GetCurrMFScreen(WizardState ws)
        {
            System.Collections.ArrayList array = GetScreens(ws);
            MFHostBasedScreen scr=null;
            if(array.Count < 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low,"Screen not found when one was expected");
            }
            else
            {
                scr = (MFHostBasedScreen) array[array.Count - 1];
            }
            return scr;
        }
        
        private HllapiHostBasedScreen GetCurrHLLScreen(WizardState ws)
        {
            System.Collections.ArrayList array = GetScreens(ws);
            HllapiHostBasedScreen scr = null;
            if (array.Count < 1)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
            }
            else
            {
                scr = (HllapiHostBasedScreen)array[array.Count - 1];
            }
            return scr;
        }
        
        private void radioButtonIdentify_CheckedChanged(object sender, System.EventArgs e)
        {
            textBox1.Enabled = radioButtonIdentify.Checked;
            listBox1.Enabled = radioButtonIdentify.Checked;
            button1.Enabled = radioButtonIdentify.Checked && !textBox1.Text.Equals("");
            button2.Enabled = radioButtonIdentify.Checked;
            textBox1.Focus();
            ReportUserInput(null);
        }

        private void radioButtonContinue_CheckedChanged(object sender, System.EventArgs e)
        {
            textBox1.Enabled = radioButtonIdentify.Checked;
            listBox1.Enabled = radioButtonIdentify.Checked;
            button1.Enabled = radioButtonIdentify.Checked && !textBox1.Text.Equals("");
            button2.Enabled = radioButtonIdentify.Checked;
            ReportUserInput(null);
        }
    }
}
