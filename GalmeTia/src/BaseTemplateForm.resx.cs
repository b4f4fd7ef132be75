/*
 * Builds the wizard form's controls: every pane user control is created inside paneArea, and the
 * buttons, title panel and banner are laid out from resources. Each pane's events are wired to
 * this form's handlers. MinUserInputAvlbl and MinUserInputNotAvlbl toggle Next. UserInputNeeded
 * and UserInputNotNeeded relabel it Next or Finish. The Edit and Add events re-enter
 * btnNext_Click. The constructor in the other partial runs InitializeComponent before filling the
 * pane table, so these fields must exist by then.
 */
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia
{
	partial class BaseTemplateForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// disposing is true only for an explicit Dispose call, so managed components are not
			// touched from a finalizer.
			if (disposing)
			{
				// InitializeComponent never assigns components, so it stays null unless set
				// elsewhere.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base call always runs, releasing the form and its child controls, including
			// every pane.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.

		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTemplateForm));
            this.paneArea = new System.Windows.Forms.Panel();
            this.ucTmplGracefulLogoff1 = new GalmeTia.TemplateSupport.Common.UCTmplGracefulLogoff();
            this.ucTmplHllapiInfo1 = new GalmeTia.TemplateSupport.Mainframe.UCTmplHllapiInfo();
            this.ucTmplWebOdScreen1 = new GalmeTia.TemplateSupport.OwnerDrawn.UCTmplWebOdScreen();
            this.ucMfLogonChangepwIdentScr = new GalmeTia.Wizard.UCTmplMfTxtOutScreen();
            this.ucLgoffAtmnIdentScr = new GalmeTia.TemplateSupport.Mainframe.UCTmplMfIdentifyScreen();
            this.ucTmplWndMultiLogoff1 = new GalmeTia.TemplateSupport.WndWeb.UCTmplWndMultiLogoff();
            this.ucTaskAction1 = new GalmeTia.TemplateSupport.Common.UCTaskActions();
            this.ucTmplIdentifyScreen1 = new GalmeTia.TemplateSupport.Common.UCTmplIdentifyScreen();
            this.ucTmplCommonLogoffScreen1 = new GalmeTia.TemplateSupport.Common.UCTmplLogoffMethodScreen();
            this.ucTmplWndMultiScreen1 = new GalmeTia.TemplateSupport.WndWeb.UCTmplWndMultiScreen();
            this.ucTmplODInjecionItems1 = new GalmeTia.Wizard.UCTmplODInjecionItems();
            this.ucTmplTrmChPwdInjecionItems1 = new GalmeTia.Wizard.UCTmplTrmChPwdInjecionItems();
            this.ucTmplMfChPwdSuccessScreen1 = new GalmeTia.Wizard.UCTmplMfChPwdSuccessScreen();
            this.ucTmplMfChPwdInjecionItems1 = new GalmeTia.Wizard.UCTmplMfChPwdInjecionItems();
            this.ucTmplTrmInjecionItems1 = new GalmeTia.Wizard.UCTmplTrmInjecionItems();
            this.ucTmplTrmSuccessScreen1 = new GalmeTia.Wizard.UCTmplTrmSuccessScreen();
            this.ucTmplTrmTxtOutScreen1 = new GalmeTia.Wizard.UCTmplTrmTxtOutScreen();
            this.ucTmplWndChangePwdScreen1 = new GalmeTia.UCTmplWndChangePwdScreen();
            this.ucTmplMfSuccessScreen1 = new GalmeTia.Wizard.UCTmplMfSuccessScreen();
            this.ucTmplMfMatchText1 = new GalmeTia.Wizard.UCTmplMfMatchText();
            this.ucTmplMfInjecionItems1 = new GalmeTia.Wizard.UCTmplMfInjecionItems();
            this.ucTmplValidationScreen1 = new GalmeTia.TemplateSupport.UCTmplValidationScreen();
            this.ucTmplAuthenticationService1 = new GalmeTia.UCTmplAuthSvcScreen();
            this.ucTmplWndLoginScreenContents1 = new GalmeTia.UCTmplWndLoginScreen();
            this.ucTmplScreens1 = new GalmeTia.UCTmplScreens();
            this.ucTmplApplicationName1 = new GalmeTia.UCTmplApplicationName();
            this.ucTmplStartPage1 = new GalmeTia.UCTmplStartPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.paneTitlePanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.advSettingsBtn = new System.Windows.Forms.Button();
            this.bannerPicBox = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.paneArea.SuspendLayout();
            this.paneTitlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bannerPicBox)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneArea
            // 
            this.paneArea.Controls.Add(this.ucTmplGracefulLogoff1);
            this.paneArea.Controls.Add(this.ucTmplHllapiInfo1);
            this.paneArea.Controls.Add(this.ucTmplWebOdScreen1);
            this.paneArea.Controls.Add(this.ucMfLogonChangepwIdentScr);
            this.paneArea.Controls.Add(this.ucLgoffAtmnIdentScr);
            this.paneArea.Controls.Add(this.ucTmplWndMultiLogoff1);
            this.paneArea.Controls.Add(this.ucTaskAction1);
            this.paneArea.Controls.Add(this.ucTmplIdentifyScreen1);
            this.paneArea.Controls.Add(this.ucTmplCommonLogoffScreen1);
            this.paneArea.Controls.Add(this.ucTmplWndMultiScreen1);
            this.paneArea.Controls.Add(this.ucTmplODInjecionItems1);
            this.paneArea.Controls.Add(this.ucTmplTrmChPwdInjecionItems1);
            this.paneArea.Controls.Add(this.ucTmplMfChPwdSuccessScreen1);
            this.paneArea.Controls.Add(this.ucTmplMfChPwdInjecionItems1);
            this.paneArea.Controls.Add(this.ucTmplTrmInjecionItems1);
            this.paneArea.Controls.Add(this.ucTmplTrmSuccessScreen1);
            this.paneArea.Controls.Add(this.ucTmplTrmTxtOutScreen1);
            this.paneArea.Controls.Add(this.ucTmplWndChangePwdScreen1);
            this.paneArea.Controls.Add(this.ucTmplMfSuccessScreen1);
            this.paneArea.Controls.Add(this.ucTmplMfMatchText1);
            this.paneArea.Controls.Add(this.ucTmplMfInjecionItems1);
            this.paneArea.Controls.Add(this.ucTmplValidationScreen1);
            this.paneArea.Controls.Add(this.ucTmplAuthenticationService1);
            this.paneArea.Controls.Add(this.ucTmplWndLoginScreenContents1);
            this.paneArea.Controls.Add(this.ucTmplScreens1);
            this.paneArea.Controls.Add(this.ucTmplApplicationName1);
            this.paneArea.Controls.Add(this.ucTmplStartPage1);
            resources.ApplyResources(this.paneArea, "paneArea");
            this.paneArea.Name = "paneArea";
            this.paneArea.TabStop = true;
            // 
            // ucTmplGracefulLogoff1
            // 
            this.ucTmplGracefulLogoff1.FlipForBidi = true;
            this.ucTmplGracefulLogoff1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplGracefulLogoff1, "ucTmplGracefulLogoff1");
            this.ucTmplGracefulLogoff1.Name = "ucTmplGracefulLogoff1";
            this.ucTmplGracefulLogoff1.UseExistingScreen = false;
            // 
            // ucTmplHllapiInfo1
            // 
            this.ucTmplHllapiInfo1.FlipForBidi = true;
            this.ucTmplHllapiInfo1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplHllapiInfo1, "ucTmplHllapiInfo1");
            this.ucTmplHllapiInfo1.Name = "ucTmplHllapiInfo1";
            this.ucTmplHllapiInfo1.UseExistingScreen = false;
            this.ucTmplHllapiInfo1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplHllapiInfo1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplWebOdScreen1
            // 
            this.ucTmplWebOdScreen1.FlipForBidi = true;
            this.ucTmplWebOdScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplWebOdScreen1, "ucTmplWebOdScreen1");
            this.ucTmplWebOdScreen1.Name = "ucTmplWebOdScreen1";
            this.ucTmplWebOdScreen1.UseExistingScreen = false;
            this.ucTmplWebOdScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplWebOdScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucMfLogonChangepwIdentScr
            // 
            this.ucMfLogonChangepwIdentScr.FlipForBidi = true;
            this.ucMfLogonChangepwIdentScr.HasBeenFlipped = false;
            resources.ApplyResources(this.ucMfLogonChangepwIdentScr, "ucMfLogonChangepwIdentScr");
            this.ucMfLogonChangepwIdentScr.Name = "ucMfLogonChangepwIdentScr";
            this.ucMfLogonChangepwIdentScr.UseExistingScreen = false;
            this.ucMfLogonChangepwIdentScr.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucMfLogonChangepwIdentScr.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucMfLogonChangepwIdentScr.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucMfLogonChangepwIdentScr.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucLgoffAtmnIdentScr
            // 
            this.ucLgoffAtmnIdentScr.AllowDrop = true;
            resources.ApplyResources(this.ucLgoffAtmnIdentScr, "ucLgoffAtmnIdentScr");
            this.ucLgoffAtmnIdentScr.FlipForBidi = true;
            this.ucLgoffAtmnIdentScr.HasBeenFlipped = false;
            this.ucLgoffAtmnIdentScr.Name = "ucLgoffAtmnIdentScr";
            this.ucLgoffAtmnIdentScr.UseExistingScreen = false;
            this.ucLgoffAtmnIdentScr.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucLgoffAtmnIdentScr.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucLgoffAtmnIdentScr.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucLgoffAtmnIdentScr.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucTmplWndMultiLogoff1
            // 
            this.ucTmplWndMultiLogoff1.FlipForBidi = true;
            this.ucTmplWndMultiLogoff1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplWndMultiLogoff1, "ucTmplWndMultiLogoff1");
            this.ucTmplWndMultiLogoff1.Name = "ucTmplWndMultiLogoff1";
            this.ucTmplWndMultiLogoff1.UseExistingScreen = false;
            this.ucTmplWndMultiLogoff1.OnEditClicked += new System.EventHandler(this.LogoffScreenEdit);
            this.ucTmplWndMultiLogoff1.OnAddClicked += new System.EventHandler(this.ScreenAdd);
            this.ucTmplWndMultiLogoff1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplWndMultiLogoff1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplWndMultiLogoff1.UserInputNotNeeded += new System.EventHandler(this.ButNextToFinish);
            this.ucTmplWndMultiLogoff1.UserInputNeeded += new System.EventHandler(this.ButFinishToNext);
            // 
            // ucTaskAction1
            // 
            this.ucTaskAction1.AllowDrop = true;
            this.ucTaskAction1.FlipForBidi = true;
            this.ucTaskAction1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTaskAction1, "ucTaskAction1");
            this.ucTaskAction1.Name = "ucTaskAction1";
            this.ucTaskAction1.UseExistingScreen = false;
            this.ucTaskAction1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTaskAction1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplIdentifyScreen1
            // 
            this.ucTmplIdentifyScreen1.AllowDrop = true;
            resources.ApplyResources(this.ucTmplIdentifyScreen1, "ucTmplIdentifyScreen1");
            this.ucTmplIdentifyScreen1.FlipForBidi = true;
            this.ucTmplIdentifyScreen1.HasBeenFlipped = false;
            this.ucTmplIdentifyScreen1.Name = "ucTmplIdentifyScreen1";
            this.ucTmplIdentifyScreen1.UseExistingScreen = false;
            this.ucTmplIdentifyScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplIdentifyScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplIdentifyScreen1.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucTmplIdentifyScreen1.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucTmplCommonLogoffScreen1
            // 
            this.ucTmplCommonLogoffScreen1.FlipForBidi = true;
            this.ucTmplCommonLogoffScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplCommonLogoffScreen1, "ucTmplCommonLogoffScreen1");
            this.ucTmplCommonLogoffScreen1.Name = "ucTmplCommonLogoffScreen1";
            this.ucTmplCommonLogoffScreen1.UseExistingScreen = false;
            this.ucTmplCommonLogoffScreen1.UserInputNotNeeded += new System.EventHandler(this.ButNextToFinish);
            this.ucTmplCommonLogoffScreen1.UserInputNeeded += new System.EventHandler(this.ButFinishToNext);
            // 
            // ucTmplWndMultiScreen1
            // 
            this.ucTmplWndMultiScreen1.FlipForBidi = true;
            this.ucTmplWndMultiScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplWndMultiScreen1, "ucTmplWndMultiScreen1");
            this.ucTmplWndMultiScreen1.Name = "ucTmplWndMultiScreen1";
            this.ucTmplWndMultiScreen1.UseExistingScreen = false;
            this.ucTmplWndMultiScreen1.OnEditButtonClick += new System.EventHandler(this.WndMultiScreenEdit);
            this.ucTmplWndMultiScreen1.OnAddBtnClick += new System.EventHandler(this.ScreenAdd);
            this.ucTmplWndMultiScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplWndMultiScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplODInjecionItems1
            // 
            this.ucTmplODInjecionItems1.FlipForBidi = true;
            this.ucTmplODInjecionItems1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplODInjecionItems1, "ucTmplODInjecionItems1");
            this.ucTmplODInjecionItems1.Name = "ucTmplODInjecionItems1";
            this.ucTmplODInjecionItems1.UseExistingScreen = false;
            this.ucTmplODInjecionItems1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplODInjecionItems1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplTrmChPwdInjecionItems1
            // 
            this.ucTmplTrmChPwdInjecionItems1.FlipForBidi = true;
            this.ucTmplTrmChPwdInjecionItems1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplTrmChPwdInjecionItems1, "ucTmplTrmChPwdInjecionItems1");
            this.ucTmplTrmChPwdInjecionItems1.Name = "ucTmplTrmChPwdInjecionItems1";
            this.ucTmplTrmChPwdInjecionItems1.UseExistingScreen = false;
            this.ucTmplTrmChPwdInjecionItems1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplTrmChPwdInjecionItems1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplMfChPwdSuccessScreen1
            // 
            this.ucTmplMfChPwdSuccessScreen1.FlipForBidi = true;
            this.ucTmplMfChPwdSuccessScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplMfChPwdSuccessScreen1, "ucTmplMfChPwdSuccessScreen1");
            this.ucTmplMfChPwdSuccessScreen1.Name = "ucTmplMfChPwdSuccessScreen1";
            this.ucTmplMfChPwdSuccessScreen1.UseExistingScreen = false;
            this.ucTmplMfChPwdSuccessScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplMfChPwdSuccessScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplMfChPwdSuccessScreen1.UserInputNotNeeded += new System.EventHandler(this.ButNextToFinish);
            this.ucTmplMfChPwdSuccessScreen1.UserInputNeeded += new System.EventHandler(this.ButFinishToNext);
            // 
            // ucTmplMfChPwdInjecionItems1
            // 
            this.ucTmplMfChPwdInjecionItems1.FlipForBidi = true;
            this.ucTmplMfChPwdInjecionItems1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplMfChPwdInjecionItems1, "ucTmplMfChPwdInjecionItems1");
            this.ucTmplMfChPwdInjecionItems1.Name = "ucTmplMfChPwdInjecionItems1";
            this.ucTmplMfChPwdInjecionItems1.UseExistingScreen = false;
            this.ucTmplMfChPwdInjecionItems1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplMfChPwdInjecionItems1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplTrmInjecionItems1
            // 
            this.ucTmplTrmInjecionItems1.FlipForBidi = true;
            this.ucTmplTrmInjecionItems1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplTrmInjecionItems1, "ucTmplTrmInjecionItems1");
            this.ucTmplTrmInjecionItems1.Name = "ucTmplTrmInjecionItems1";
            this.ucTmplTrmInjecionItems1.UseExistingScreen = false;
            this.ucTmplTrmInjecionItems1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplTrmInjecionItems1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplTrmSuccessScreen1
            // 
            this.ucTmplTrmSuccessScreen1.FlipForBidi = true;
            this.ucTmplTrmSuccessScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplTrmSuccessScreen1, "ucTmplTrmSuccessScreen1");
            this.ucTmplTrmSuccessScreen1.Name = "ucTmplTrmSuccessScreen1";
            this.ucTmplTrmSuccessScreen1.UseExistingScreen = false;
            this.ucTmplTrmSuccessScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplTrmSuccessScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplTrmSuccessScreen1.UserInputNotNeeded += new System.EventHandler(this.ButNextToFinish);
            this.ucTmplTrmSuccessScreen1.UserInputNeeded += new System.EventHandler(this.ButFinishToNext);
            // 
            // ucTmplTrmTxtOutScreen1
            // 
            this.ucTmplTrmTxtOutScreen1.FlipForBidi = true;
            this.ucTmplTrmTxtOutScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplTrmTxtOutScreen1, "ucTmplTrmTxtOutScreen1");
            this.ucTmplTrmTxtOutScreen1.Name = "ucTmplTrmTxtOutScreen1";
            this.ucTmplTrmTxtOutScreen1.UseExistingScreen = false;
            this.ucTmplTrmTxtOutScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplTrmTxtOutScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplWndChangePwdScreen1
            // 
            this.ucTmplWndChangePwdScreen1.FlipForBidi = true;
            this.ucTmplWndChangePwdScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplWndChangePwdScreen1, "ucTmplWndChangePwdScreen1");
            this.ucTmplWndChangePwdScreen1.Name = "ucTmplWndChangePwdScreen1";
            this.ucTmplWndChangePwdScreen1.UseExistingScreen = false;
            this.ucTmplWndChangePwdScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplWndChangePwdScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplWndChangePwdScreen1.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucTmplWndChangePwdScreen1.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucTmplMfSuccessScreen1
            // 
            this.ucTmplMfSuccessScreen1.FlipForBidi = true;
            this.ucTmplMfSuccessScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplMfSuccessScreen1, "ucTmplMfSuccessScreen1");
            this.ucTmplMfSuccessScreen1.Name = "ucTmplMfSuccessScreen1";
            this.ucTmplMfSuccessScreen1.UseExistingScreen = false;
            this.ucTmplMfSuccessScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplMfSuccessScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplMfMatchText1
            // 
            this.ucTmplMfMatchText1.FlipForBidi = true;
            this.ucTmplMfMatchText1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplMfMatchText1, "ucTmplMfMatchText1");
            this.ucTmplMfMatchText1.Name = "ucTmplMfMatchText1";
            this.ucTmplMfMatchText1.UseExistingScreen = false;
            this.ucTmplMfMatchText1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplMfMatchText1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplMfInjecionItems1
            // 
            this.ucTmplMfInjecionItems1.FlipForBidi = true;
            this.ucTmplMfInjecionItems1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplMfInjecionItems1, "ucTmplMfInjecionItems1");
            this.ucTmplMfInjecionItems1.Name = "ucTmplMfInjecionItems1";
            this.ucTmplMfInjecionItems1.UseExistingScreen = false;
            this.ucTmplMfInjecionItems1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplMfInjecionItems1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplValidationScreen1
            // 
            this.ucTmplValidationScreen1.AllowDrop = true;
            this.ucTmplValidationScreen1.FlipForBidi = true;
            this.ucTmplValidationScreen1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplValidationScreen1, "ucTmplValidationScreen1");
            this.ucTmplValidationScreen1.Name = "ucTmplValidationScreen1";
            this.ucTmplValidationScreen1.UseExistingScreen = false;
            this.ucTmplValidationScreen1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplValidationScreen1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplValidationScreen1.UserInputNotNeeded += new System.EventHandler(this.ButNextToFinish);
            this.ucTmplValidationScreen1.UserInputNeeded += new System.EventHandler(this.ButFinishToNext);
            this.ucTmplValidationScreen1.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucTmplValidationScreen1.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucTmplAuthenticationService1
            // 
            this.ucTmplAuthenticationService1.FlipForBidi = true;
            this.ucTmplAuthenticationService1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplAuthenticationService1, "ucTmplAuthenticationService1");
            this.ucTmplAuthenticationService1.Name = "ucTmplAuthenticationService1";
            this.ucTmplAuthenticationService1.UseExistingScreen = false;
            this.ucTmplAuthenticationService1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplAuthenticationService1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplWndLoginScreenContents1
            // 
            this.ucTmplWndLoginScreenContents1.FlipForBidi = true;
            this.ucTmplWndLoginScreenContents1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplWndLoginScreenContents1, "ucTmplWndLoginScreenContents1");
            this.ucTmplWndLoginScreenContents1.Name = "ucTmplWndLoginScreenContents1";
            this.ucTmplWndLoginScreenContents1.UseExistingScreen = false;
            this.ucTmplWndLoginScreenContents1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplWndLoginScreenContents1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            this.ucTmplWndLoginScreenContents1.EnableAdvSettings += new System.EventHandler(this.EnableAdvSet);
            this.ucTmplWndLoginScreenContents1.DisableAdvSettings += new System.EventHandler(this.DisableAdvSet);
            // 
            // ucTmplScreens1
            // 
            this.ucTmplScreens1.FlipForBidi = true;
            resources.ApplyResources(this.ucTmplScreens1, "ucTmplScreens1");
            this.ucTmplScreens1.HasBeenFlipped = false;
            this.ucTmplScreens1.Name = "ucTmplScreens1";
            this.ucTmplScreens1.UseExistingScreen = false;
            this.ucTmplScreens1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplScreens1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplApplicationName1
            // 
            this.ucTmplApplicationName1.AllowDrop = true;
            this.ucTmplApplicationName1.FlipForBidi = true;
            this.ucTmplApplicationName1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplApplicationName1, "ucTmplApplicationName1");
            this.ucTmplApplicationName1.Name = "ucTmplApplicationName1";
            this.ucTmplApplicationName1.UseExistingScreen = false;
            this.ucTmplApplicationName1.MinUserInputAvlbl += new System.EventHandler(this.Avlbl);
            this.ucTmplApplicationName1.MinUserInputNotAvlbl += new System.EventHandler(this.NotAvlbl);
            // 
            // ucTmplStartPage1
            // 
            this.ucTmplStartPage1.FlipForBidi = true;
            this.ucTmplStartPage1.HasBeenFlipped = false;
            resources.ApplyResources(this.ucTmplStartPage1, "ucTmplStartPage1");
            this.ucTmplStartPage1.Name = "ucTmplStartPage1";
            this.ucTmplStartPage1.UseExistingScreen = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.TabStop = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // paneTitlePanel
            // 
            this.paneTitlePanel.BackColor = System.Drawing.Color.White;
            this.paneTitlePanel.Controls.Add(this.label1);
            this.paneTitlePanel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.paneTitlePanel, "paneTitlePanel");
            this.paneTitlePanel.Name = "paneTitlePanel";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // advSettingsBtn
            // 
            resources.ApplyResources(this.advSettingsBtn, "advSettingsBtn");
            this.advSettingsBtn.Name = "advSettingsBtn";
            this.advSettingsBtn.Click += new System.EventHandler(this.advSettingsBtn_Click);
            // 
            // bannerPicBox
            // 
            this.bannerPicBox.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.bannerPicBox, "bannerPicBox");
            this.bannerPicBox.Name = "bannerPicBox";
            this.bannerPicBox.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnNext);
            this.flowLayoutPanel1.Controls.Add(this.btnBack);
            this.flowLayoutPanel1.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // BaseTemplateForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.advSettingsBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.paneArea);
            this.Controls.Add(this.bannerPicBox);
            this.Controls.Add(this.paneTitlePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseTemplateForm";
            this.paneArea.ResumeLayout(false);
            this.paneArea.PerformLayout();
            this.paneTitlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bannerPicBox)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// All panes live here; SetVisiblePane hides them all, then docks the chosen one to Fill
        /// and shows it.
        /// </summary>
        private System.Windows.Forms.Panel paneArea;
        /// <summary>
        /// DialogResult is Cancel and the button is the form's CancelButton, so pressing Escape in
        /// a modal run closes the form through OnClosed, which leaves cancelledByUser true.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// btnNext_Click compares this button's text with the Finish resource string, so the label
        /// doubles as state.
        /// </summary>
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel paneTitlePanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox bannerPicBox;
        private System.Windows.Forms.Button advSettingsBtn;
        private GalmeTia.UCTmplStartPage ucTmplStartPage1;
        private GalmeTia.UCTmplApplicationName ucTmplApplicationName1;
        private GalmeTia.UCTmplScreens ucTmplScreens1;
        private GalmeTia.UCTmplWndLoginScreen ucTmplWndLoginScreenContents1;
        private GalmeTia.UCTmplAuthSvcScreen ucTmplAuthenticationService1;
        private GalmeTia.Wizard.UCTmplMfInjecionItems ucTmplMfInjecionItems1;
        private GalmeTia.Wizard.UCTmplMfMatchText ucTmplMfMatchText1;
        private GalmeTia.Wizard.UCTmplMfSuccessScreen ucTmplMfSuccessScreen1;
        private GalmeTia.UCTmplWndChangePwdScreen ucTmplWndChangePwdScreen1;
        private GalmeTia.Wizard.UCTmplTrmTxtOutScreen ucTmplTrmTxtOutScreen1;
        private GalmeTia.Wizard.UCTmplTrmSuccessScreen ucTmplTrmSuccessScreen1;
        private GalmeTia.Wizard.UCTmplTrmInjecionItems ucTmplTrmInjecionItems1;
        private GalmeTia.Wizard.UCTmplMfChPwdInjecionItems ucTmplMfChPwdInjecionItems1;
        private GalmeTia.Wizard.UCTmplMfChPwdSuccessScreen ucTmplMfChPwdSuccessScreen1;
        private GalmeTia.Wizard.UCTmplTrmChPwdInjecionItems ucTmplTrmChPwdInjecionItems1;
        private GalmeTia.Wizard.UCTmplODInjecionItems ucTmplODInjecionItems1;
        private GalmeTia.TemplateSupport.WndWeb.UCTmplWndMultiScreen ucTmplWndMultiScreen1;
        private GalmeTia.TemplateSupport.Common.UCTmplLogoffMethodScreen ucTmplCommonLogoffScreen1;
        private GalmeTia.TemplateSupport.Common.UCTmplGracefulLogoff ucTmplGracefulLogoff1;
        /// <summary>
        /// This single control serves many pane types, and SetVisiblePane clears it from the state
        /// on each show.
        /// </summary>
        private GalmeTia.TemplateSupport.Common.UCTmplIdentifyScreen ucTmplIdentifyScreen1;
        private GalmeTia.TemplateSupport.Common.UCTaskActions ucTaskAction1;
        private GalmeTia.TemplateSupport.WndWeb.UCTmplWndMultiLogoff ucTmplWndMultiLogoff1;
        private GalmeTia.TemplateSupport.Mainframe.UCTmplMfIdentifyScreen ucLgoffAtmnIdentScr;
        private GalmeTia.Wizard.UCTmplMfTxtOutScreen ucMfLogonChangepwIdentScr;
        private GalmeTia.TemplateSupport.OwnerDrawn.UCTmplWebOdScreen ucTmplWebOdScreen1;
        private GalmeTia.TemplateSupport.Mainframe.UCTmplHllapiInfo ucTmplHllapiInfo1;
        private System.Windows.Forms.Button btnHelp;
        private GalmeTia.TemplateSupport.UCTmplValidationScreen ucTmplValidationScreen1;
    }
}
