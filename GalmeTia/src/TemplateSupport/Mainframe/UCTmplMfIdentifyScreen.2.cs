/*
 * A wizard pane that identifies a mainframe screen in one of two ways: as a plain screen, through
 * a title signature captured with a crosshair, or as a Windows pop-up dialog, through the
 * inherited signature control. ClearPane sets up a new screen with defaults, RefreshPaneFromState
 * loads the last existing screen, and ReflectPaneToState writes the choice back to that screen and
 * to the site's shared MainFrameScreens. Advanced signatures from the advanced settings dialog are
 * held in m_strAdvSigTitle and m_strAdvSig. When not empty, they take priority over captured ones,
 * and the matching text boxes show ADVSIG and are disabled. GetCurrentScreenByAction reads
 * UseExistingScreen: when it is false, each call creates and appends a new screen.
 */
using System.Drawing;
using System.Collections;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using GalmeTia;
using TemplateSupport.Common;
using GalmeTia.Wizard;
using AS2;
using TemplateSupport.GenericApp;
using GalmeTia.Wizard.SsoSiteSimpleSupport;

namespace TemplateSupport.Mainframe
{
    public class UCTmplMfIdentifyScreen : UCTmplIdentifyScreen
    {
        /// <summary>
        /// Advanced top-level (title) signature; an empty string means none has been set.
        /// </summary>
        protected string m_strAdvSigTitle = "";
        private System.Windows.Forms.Label isPopupLabel;
        private System.Windows.Forms.RadioButton notPopupRadBut;
        private System.Windows.Forms.RadioButton yesPopupRadBut;
        private System.Windows.Forms.Label labelBlinkDrag;
        private System.Windows.Forms.Label scrTitleLbl;
        private System.Windows.Forms.GroupBox titleGroupBox;
        private UCWizardSigCrosshair ucScrTitleSigGen;
        private System.Windows.Forms.TextBox mainWndTitleTxtBox;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label label3;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UCTmplMfIdentifyScreen()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public override void ClearPane(WizardState ws)
        {
            m_strAdvSigTitle = "";
            m_strAdvSig = "";
            UseExistingScreen = false;
            this.mainWndTitleTxtBox.Enabled = false;
            this.linkLabel4.Enabled = false;
            this.linkLabel2.Enabled = false;

            // Each new screen starts with a fresh condition plug-in, which ReflectPaneToState
            // later stores on the screen.
            m_CondPlugin = new WizardAAPlugin();
            
            MFScreens msc = ws.CurrentSsoSite.MainFrameScreens;
            ArrayList screens = GetScreens(ws);
            // Stays empty for actions other than logoff or automation, so the name is just a
            // number. For example, with two existing screens a logoff screen is named "Logoff
            // screen 3".
            string sScreen = "";
            // create a name for the logoff screen
            if (ws.IsActionLogoff())
            {
                sScreen = "Logoff screen ";
            }
            // create a name for the automation screen
            else if (ws.IsActionAutomation())
            {
                sScreen = "Automation screen ";
            }
            // don't create a name for the wait screen, because it doesn't have one
            nameTextBox.Text = sScreen + (screens.Count + 1);

            // Defaults to non-pop-up mode: the title group is enabled and the pop-up group is
            // disabled.
            notPopupRadBut.Checked = true;
            titleGroupBox.Enabled = true;
            yesPopupRadBut.Checked = false;
            groupBox1.Enabled = false;

            // Define the defaults for the screen title signature
            ucScrTitleSigGen.Sig = msc.KbInputWndSig;
            // Preloads the title crosshair with the site-wide signatures, so the shared values are
            // the starting point.
            ucScrTitleSigGen.SigScreen = msc.TopLevelWndSig;
            wndTitleTextBox.Text = "";
            wndTitleTextBox.Enabled = false;

            mainWndTitleTxtBox.Text = "";
            mainWndTitleTxtBox.Enabled = false;

            // Define the defaults for the control text signature
            ctrlTextBox.Text = "";
            ctrlTextBox.Enabled = false;
            // Advanced settings stay off until a title signature change re-enables them in
            // ucScrTitleSigGen_SignatureChanged.
            OnDisableAdvSettings(null);
        }

        public override void ReflectPaneToState(WizardState ws)
        {
            // find our interested screen (create a new one if necessary)
            MFAutomationScreen curScr = GetCurrentScreenByAction(ws);

            // curScr is null only when an existing screen was expected but the list is empty; then
            // nothing is written.
            if (curScr != null)
            {
                // Insert the screen name into the screen object
                curScr.ScreenName = nameTextBox.Text;
                curScr.PopupShown = yesPopupRadBut.Checked;
                curScr.ConditionPlugin = m_CondPlugin;
                if (notPopupRadBut.Checked)
                {
                    // If either advanced value is set, IsAdvSig becomes true and each missing part
                    // falls back to the captured one. For example, with only an advanced title,
                    // TopLevelWndSig gets that title and KbInputWndSig gets ucScrTitleSigGen.Sig.
                    if (m_strAdvSigTitle.Length > 0 || m_strAdvSig.Length > 0)
                    {
                        MFScreens mf = ws.CurrentSsoSite.MainFrameScreens;
                        mf.IsAdvSig = true;

                        if (m_strAdvSigTitle.Length > 0)
                        {
                            mf.TopLevelWndSig = m_strAdvSigTitle;
                        }
                        else
                        {
                            mf.TopLevelWndSig = ucScrTitleSigGen.SigScreen;
                        }

                        if (m_strAdvSig.Length > 0)
                        {
                            mf.KbInputWndSig = m_strAdvSig;
                        }
                        else
                        {
                            mf.KbInputWndSig = ucScrTitleSigGen.Sig;
                        }
                    }
                    else
                    {
                        MFScreens mf = ws.CurrentSsoSite.MainFrameScreens;
                        mf.IsAdvSig = false;
                        mf.TopLevelWndSig = ucScrTitleSigGen.SigScreen;
                        mf.KbInputWndSig = ucScrTitleSigGen.Sig;
                    }
                    // Both non-pop-up branches end by adding the captured access point signature.
                    AppendAccPtSignature(ws, this.ucScrTitleSigGen.SigAccPt);
                }
                else if (yesPopupRadBut.Checked)
                {
                    // Pop-up mode writes the signature to both the screen's PopupSignature and the
                    // site's TopLevelWndSig; KbInputWndSig is not changed here.
                    if (m_strAdvSigTitle.Length > 0)
                    {
                        curScr.IsAdvSig = true;
                        curScr.PopupSignature = m_strAdvSigTitle;

                        MFScreens mf = ws.CurrentSsoSite.MainFrameScreens;
                        mf.IsAdvSig = true;
                        mf.TopLevelWndSig = m_strAdvSigTitle;
                    }
                    else
                    {
                        curScr.IsAdvSig = false;
                        curScr.PopupSignature = ucScrSignGen.Sig;

                        MFScreens mf = ws.CurrentSsoSite.MainFrameScreens;
                        mf.IsAdvSig = false;
                        mf.TopLevelWndSig = ucScrSignGen.Sig;
                    }
                    AppendAccPtSignature(ws, this.ucScrSignGen.SigAccPt);
                }
            }
        }

        public override void RefreshPaneFromState(WizardState ws)
        {
            // Must be set before GetCurrentScreenByAction, so that it returns the last existing
            // screen instead of appending a new one.
            this.UseExistingScreen = true;
            MFAutomationScreen curScr = GetCurrentScreenByAction(ws);
            // Assumes at least one screen exists; with none, curScr is null and this line throws.
            m_CondPlugin = curScr.ConditionPlugin;
            if (curScr.PopupShown)
            {
                yesPopupRadBut.Checked = true;
                notPopupRadBut.Checked = false;
                // An advanced pop-up signature is kept in m_strAdvSigTitle and only a placeholder
                // is shown, so ReflectPaneToState writes it back unchanged.
                if(curScr.IsAdvSig)
                {
                    wndTitleTextBox.Text = BasePaneSupport.ADVSIG;
                    ctrlTextBox.Text = BasePaneSupport.ADVSIG;
                    wndTitleTextBox.Enabled = false;
                    ctrlTextBox.Enabled = false;
                    m_strAdvSigTitle = curScr.PopupSignature;
                }
                else
                {
                    this.ucScrSignGen.Sig = curScr.PopupSignature;
                }
            }
            else
            {
                this.yesPopupRadBut.Checked = false;
                this.notPopupRadBut.Checked = true;
                // The non-pop-up advanced case restores both advanced fields from the site,
                // matching how ReflectPaneToState chose them.
                if (ws.CurrentSsoSite.MainFrameScreens.IsAdvSig)
                {
                    mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                    mainWndTitleTxtBox.Enabled = false;
                    m_strAdvSig = ws.CurrentSsoSite.MainFrameScreens.KbInputWndSig;
                    m_strAdvSigTitle = ws.CurrentSsoSite.MainFrameScreens.TopLevelWndSig;
                    this.ucScrTitleSigGen.Sig = m_strAdvSig;
                }
                else
                {
                this.ucScrTitleSigGen.Sig = ws.CurrentSsoSite.MainFrameScreens.KbInputWndSig;
                this.ucScrTitleSigGen.SigScreen = ws.CurrentSsoSite.MainFrameScreens.TopLevelWndSig;
                }

            }
        }

        public override void ReportUserInput(EventArgs e)
        {
            // The minimum input is a non-empty signature in either crosshair control.
            if (string.IsNullOrEmpty(this.ucScrTitleSigGen.Sig) && string.IsNullOrEmpty(this.ucScrSignGen.Sig))
            {
                OnMinUserInputNotAvlbl(e);
            }
            else
            {
                OnMinUserInputAvlbl(e);
            }
        }

        public override AdvSettingsBean GetAdvSettingsBean(WizardState ws)
        {
            AdvSettingsBean abean = new AdvSettingsBean();
            // ScrSig is the advanced title when one is set, otherwise the captured signature for
            // the mode that is checked.
            if (this.notPopupRadBut.Checked == true)
            {
                if (m_strAdvSigTitle.Length > 0)
                {
                    abean.ScrSig = m_strAdvSigTitle;
                }
                else
                {
                    abean.ScrSig = this.ucScrTitleSigGen.SigScreen;
                }
            }
            else
            {
                // Pop-up mode prefers the advanced title and falls back to the captured pop-up
                // signature.
                if (m_strAdvSigTitle.Length > 0)
                {
                    abean.ScrSig = m_strAdvSigTitle;
                }
                else
                {
                    abean.ScrSig = this.ucScrSignGen.Sig;
                }
            }

            // The condition plug-in goes to the dialog in both modes and comes back in
            // UpdateAdvSettings.
            abean.AAPlugin = m_CondPlugin;
            return abean;
        }

        public override void UpdateAdvSettings(AdvSettingsBean abean)
        {
            if (this.notPopupRadBut.Checked == true)
            {
                // Only a value that differs from the captured signature is taken as advanced. An
                // unchanged value leaves m_strAdvSigTitle as it was.
                if (!abean.ScrSig.Equals(ucScrTitleSigGen.SigScreen))
                {
                    m_strAdvSigTitle = abean.ScrSig;
                    mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                    mainWndTitleTxtBox.Enabled = false;
                }
            }
            else
            {
                if (!abean.ScrSig.Equals(ucScrSignGen.Sig))
                {
                    m_strAdvSigTitle = abean.ScrSig;
                    wndTitleTextBox.Text = BasePaneSupport.ADVSIG;
                    ctrlTextBox.Text = BasePaneSupport.ADVSIG;
                    wndTitleTextBox.Enabled = false;
                    ctrlTextBox.Enabled = false;
                    // In pop-up mode, an advanced signature also hides linkLabel2.
                    this.linkLabel2.Hide();
                }
                
            }

            // The plug-in is taken from the dialog whether or not the signature changed.
            m_CondPlugin = abean.AAPlugin;
        }

        private MFAutomationScreen GetCurrentScreenByAction(WizardState ws)
        {
            ArrayList cur_screens = GetScreens(ws);
            MFAutomationScreen curScr = null;


            // If we are trying to edit an existing screen then do that
            if (UseExistingScreen)
            {
                // Logs and returns null; ReflectPaneToState then skips its writes, while
                // RefreshPaneFromState would fail on the null.
                if (cur_screens.Count < 1)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Screen not found when one was expected");
                }
                else
                {
                    // The last screen in the list is treated as the one being edited.
                    curScr = (MFAutomationScreen)cur_screens[cur_screens.Count - 1];
                }
            }
            else
            {
                // A logoff action gets an MFLogoffScreen; every other action gets an
                // MFAutomationScreen.
                curScr = ws.IsActionLogoff() ? new MFLogoffScreen() : new MFAutomationScreen();
                cur_screens.Add(curScr);
            }
            return curScr;

        }

        private void notPopupRadBut_CheckedChanged(object sender, EventArgs e)
        {
            if (m_strAdvSigTitle.Length > 0)
            {
                mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                mainWndTitleTxtBox.Enabled = false;
            }
            // Runs on both check and uncheck. The title group follows this button's state, and the
            // pop-up group is always turned off here; the yes handler turns it back on.
            this.titleGroupBox.Enabled = this.notPopupRadBut.Checked;
            this.groupBox1.Enabled = false;
        }

        private void yesPopupRadBut_CheckedChanged(object sender, EventArgs e)
        {
            if (m_strAdvSigTitle.Length > 0)
            {
                wndTitleTextBox.Text = BasePaneSupport.ADVSIG;
                wndTitleTextBox.Enabled = false;
                ctrlTextBox.Text = BasePaneSupport.ADVSIG;
                ctrlTextBox.Enabled = false;
            }
            // Mirror of the no handler: the pop-up group follows this button, and the title group
            // is turned off.
            this.groupBox1.Enabled = this.yesPopupRadBut.Checked;
            this.titleGroupBox.Enabled = false;
        }

        private void ucScrTitleSigGen_SignatureChanged(object sender, EventArgs e)
        {
            // Only SigChangedEventArgs carries IsAdvEdited. An edit made in the advanced editor is
            // stored as m_strAdvSig so that it wins in ReflectPaneToState.
            if(e is UCWizardSigCrosshair.SigChangedEventArgs)
            {
                UCWizardSigCrosshair.SigChangedEventArgs args = (UCWizardSigCrosshair.SigChangedEventArgs)e;
                if(args.IsAdvEdited)
                {
                    m_strAdvSig = ucScrTitleSigGen.Sig;
                    mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                    mainWndTitleTxtBox.Enabled = false;
                }
            }

            // The captured window title is shown and editable only while no advanced title is set.
            if (m_strAdvSigTitle.Length <= 0)
            {
                mainWndTitleTxtBox.Text = this.ucScrTitleSigGen.WindowTitle;
                mainWndTitleTxtBox.Enabled = true;
            }
            else
            {
                mainWndTitleTxtBox.Text = BasePaneSupport.ADVSIG;
                mainWndTitleTxtBox.Enabled = false;
            }
            // The clear link is usable only while there is a signature to clear.
            if (ucScrTitleSigGen.Sig.Length > 0)
            {
                this.linkLabel4.Enabled = true;
            }
            else
            {
                this.linkLabel4.Enabled = false;
            }
            // Each signature change turns advanced settings back on and checks the minimum input
            // again.
            OnEnableAdvSettings(e);
            ReportUserInput(e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit Dispose; the base call runs in
            // both cases.
            if (disposing)
            {
                // Dispose the components
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Auto Generated Component Designer Code
        /// <summary>
        /// Designer layout. It repositions the inherited pop-up controls, places them below the new
        /// title group, and wires the radio, link, text box and signature events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.isPopupLabel = new System.Windows.Forms.Label();
            this.notPopupRadBut = new System.Windows.Forms.RadioButton();
            this.yesPopupRadBut = new System.Windows.Forms.RadioButton();
            this.labelBlinkDrag = new System.Windows.Forms.Label();
            this.scrTitleLbl = new System.Windows.Forms.Label();
            this.titleGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.mainWndTitleTxtBox = new System.Windows.Forms.TextBox();
            this.ucScrTitleSigGen = new GalmeTia.UCWizardSigCrosshair();
            this.groupBox1.SuspendLayout();
            this.titleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // wndTitleTextBox
            // 
            this.wndTitleTextBox.Location = new System.Drawing.Point(80, 97);
            this.wndTitleTextBox.Size = new System.Drawing.Size(254, 20);
            // 
            // ucScrSignGen
            // 
            this.ucScrSignGen.Location = new System.Drawing.Point(80, 42);
            // 
            // linkLabel2
            // 
            this.linkLabel2.Location = new System.Drawing.Point(126, 55);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 68);
            this.label2.Size = new System.Drawing.Size(360, 26);
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(67, 3);
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(157, 3);
            // 
            // labelDragC
            // 
            this.labelDragC.Location = new System.Drawing.Point(6, 13);
            this.labelDragC.Size = new System.Drawing.Size(365, 30);
            this.labelDragC.Text = "Drag the crosshair onto a text string, field or button on the pop up dialog scree" +
                "n that can uniquely identify the screen and the screen title.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 100);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(56, 149);
            this.groupBox1.Size = new System.Drawing.Size(377, 145);
            // 
            // textLabel
            // 
            this.textLabel.Location = new System.Drawing.Point(11, 123);
            // 
            // ctrlTextBox
            // 
            this.ctrlTextBox.Location = new System.Drawing.Point(80, 120);
            this.ctrlTextBox.Size = new System.Drawing.Size(254, 20);
            // 
            // isPopupLabel
            // 
            this.isPopupLabel.AutoSize = true;
            this.isPopupLabel.Location = new System.Drawing.Point(7, 23);
            this.isPopupLabel.Name = "isPopupLabel";
            this.isPopupLabel.Size = new System.Drawing.Size(197, 13);
            this.isPopupLabel.TabIndex = 50;
            this.isPopupLabel.Text = "Is the screen a Windows pop up dialog?";
            // 
            // notPopupRadBut
            // 
            this.notPopupRadBut.AutoSize = true;
            this.notPopupRadBut.Location = new System.Drawing.Point(10, 39);
            this.notPopupRadBut.Name = "notPopupRadBut";
            this.notPopupRadBut.Size = new System.Drawing.Size(39, 17);
            this.notPopupRadBut.TabIndex = 51;
            this.notPopupRadBut.TabStop = true;
            this.notPopupRadBut.Text = "No";
            this.notPopupRadBut.UseVisualStyleBackColor = true;
            this.notPopupRadBut.CheckedChanged += new System.EventHandler(this.notPopupRadBut_CheckedChanged);
            // 
            // yesPopupRadBut
            // 
            this.yesPopupRadBut.AutoSize = true;
            this.yesPopupRadBut.Location = new System.Drawing.Point(10, 149);
            this.yesPopupRadBut.Name = "yesPopupRadBut";
            this.yesPopupRadBut.Size = new System.Drawing.Size(43, 17);
            this.yesPopupRadBut.TabIndex = 52;
            this.yesPopupRadBut.TabStop = true;
            this.yesPopupRadBut.Text = "Yes";
            this.yesPopupRadBut.UseVisualStyleBackColor = true;
            this.yesPopupRadBut.CheckedChanged += new System.EventHandler(this.yesPopupRadBut_CheckedChanged);
            // 
            // labelBlinkDrag
            // 
            this.labelBlinkDrag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelBlinkDrag.Location = new System.Drawing.Point(11, 13);
            this.labelBlinkDrag.Name = "labelBlinkDrag";
            this.labelBlinkDrag.Size = new System.Drawing.Size(331, 12);
            this.labelBlinkDrag.TabIndex = 54;
            this.labelBlinkDrag.Text = "Drag the crosshair onto the window area with a blinking cursor.";
            // 
            // scrTitleLbl
            // 
            this.scrTitleLbl.AutoSize = true;
            this.scrTitleLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.scrTitleLbl.Location = new System.Drawing.Point(11, 88);
            this.scrTitleLbl.Name = "scrTitleLbl";
            this.scrTitleLbl.Size = new System.Drawing.Size(63, 13);
            this.scrTitleLbl.TabIndex = 55;
            this.scrTitleLbl.Text = "Screen title:";
            // 
            // titleGroupBox
            // 
            this.titleGroupBox.Controls.Add(this.label3);
            this.titleGroupBox.Controls.Add(this.linkLabel4);
            this.titleGroupBox.Controls.Add(this.linkLabel3);
            this.titleGroupBox.Controls.Add(this.mainWndTitleTxtBox);
            this.titleGroupBox.Controls.Add(this.scrTitleLbl);
            this.titleGroupBox.Controls.Add(this.labelBlinkDrag);
            this.titleGroupBox.Controls.Add(this.ucScrTitleSigGen);
            this.titleGroupBox.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.titleGroupBox.Location = new System.Drawing.Point(56, 39);
            this.titleGroupBox.Name = "titleGroupBox";
            this.titleGroupBox.Size = new System.Drawing.Size(377, 111);
            this.titleGroupBox.TabIndex = 56;
            this.titleGroupBox.TabStop = false;
            this.titleGroupBox.Text = "Screen title for identification";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(11, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(360, 28);
            this.label3.TabIndex = 58;
            this.label3.Text = "Edit the title to make it generic and consistent by replacing the variable text w" +
                "ith an asterisk (*). The variable text is case-sensitive.";
            // 
            // linkLabel4
            // 
            this.linkLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel4.Location = new System.Drawing.Point(226, 38);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(88, 16);
            this.linkLabel4.TabIndex = 56;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Clear signature";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // linkLabel3
            // 
            this.linkLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel3.Location = new System.Drawing.Point(129, 38);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(74, 16);
            this.linkLabel3.TabIndex = 56;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Edit signature";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // mainWndTitleTxtBox
            // 
            this.mainWndTitleTxtBox.Enabled = false;
            this.mainWndTitleTxtBox.Location = new System.Drawing.Point(80, 85);
            this.mainWndTitleTxtBox.Name = "mainWndTitleTxtBox";
            this.mainWndTitleTxtBox.Size = new System.Drawing.Size(234, 20);
            this.mainWndTitleTxtBox.TabIndex = 57;
            this.mainWndTitleTxtBox.Leave += new System.EventHandler(this.mainWndTitleTxtBox_Leave);
            // 
            // ucScrTitleSigGen
            // 
            this.ucScrTitleSigGen.ElementText = "";
            this.ucScrTitleSigGen.IncludeTitle = true;
            this.ucScrTitleSigGen.IncludeWinVisCheck = false;
            this.ucScrTitleSigGen.Location = new System.Drawing.Point(80, 28);
            this.ucScrTitleSigGen.MinimumSize = new System.Drawing.Size(26, 26);
            this.ucScrTitleSigGen.Name = "ucScrTitleSigGen";
            this.ucScrTitleSigGen.Sig = "";
            this.ucScrTitleSigGen.SigAccPt = "";
            this.ucScrTitleSigGen.SignatureType = "Window plus";
            this.ucScrTitleSigGen.SigScreen = "";
            this.ucScrTitleSigGen.SigWithTitle = "";
            this.ucScrTitleSigGen.Size = new System.Drawing.Size(26, 26);
            this.ucScrTitleSigGen.TabIndex = 56;
            this.ucScrTitleSigGen.WindowTitle = "";
            this.ucScrTitleSigGen.SignatureChanged += new System.EventHandler(this.ucScrTitleSigGen_SignatureChanged);
            // 
            // UCTmplMfIdentifyScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.titleGroupBox);
            this.Controls.Add(this.isPopupLabel);
            this.Controls.Add(this.notPopupRadBut);
            this.Controls.Add(this.yesPopupRadBut);
            this.Name = "UCTmplMfIdentifyScreen";
            this.Size = new System.Drawing.Size(436, 297);
            this.Controls.SetChildIndex(this.yesPopupRadBut, 0);
            this.Controls.SetChildIndex(this.nameTextBox, 0);
            this.Controls.SetChildIndex(this.notPopupRadBut, 0);
            this.Controls.SetChildIndex(this.isPopupLabel, 0);
            this.Controls.SetChildIndex(this.titleGroupBox, 0);
            this.Controls.SetChildIndex(this.nameLabel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.titleGroupBox.ResumeLayout(false);
            this.titleGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the title signature control's own editor.
            ucScrTitleSigGen.ShowEditorPopup();
        }

        private void linkLabel4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Empties the captured keyboard-input signature and disables the controls that need
            // one. m_strAdvSig and m_strAdvSigTitle are kept, so an advanced signature still
            // applies in ReflectPaneToState.
            ucScrTitleSigGen.Sig = "";
            this.linkLabel4.Enabled = false;
            this.mainWndTitleTxtBox.Enabled = false;
        }

        private void mainWndTitleTxtBox_Leave(object sender, EventArgs e)
        {
            this.mainWndTitleTxtBox.Enabled = true;
            // When focus leaves the box, the edited title is pushed into the crosshair's
            // WindowTitle; the title is then made generic with asterisks.
            string text = this.mainWndTitleTxtBox.Text;
            ucScrTitleSigGen.WindowTitle = text;
        }

    }
}
