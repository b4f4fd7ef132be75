/*
 * Drives the new-profile wizard the way a user would, through reflection on the form that
 * BaseTemplateForm.GetInstance returns, and checks the XML it produces. WizardWalk reads private
 * fields by name up the inheritance chain and finds the control on the page that matches the
 * current pane type. It fills signatures or text boxes and invokes the form's private Next and
 * Back click handlers. Each test calls StartNewProfile, fills the pages for its application type,
 * calls Finish, and then passes the form to CheckNodes. CheckNodes verifies that the application,
 * authentication service and site nodes all carry ids derived from the same name.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using GalmeTia.Wizard;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// Walks the access profile generator page by page as a user does: fills the page shown,
    /// clicks Next, and at Finish checks the application, authentication service and access
    /// profile the wizard made.
    /// </summary>
    internal class WizardWalk
    {
        /// <summary>
        /// Every page lookup and click goes through this form, and other tests keep using one walk
        /// for later add and edit runs, so the form's state carries over from one run to the next.
        /// </summary>
        public readonly BaseTemplateForm Form = BaseTemplateForm.GetInstance();

        /// <summary>
        /// Looks at one type at a time because DeclaredOnly restricts GetField to fields declared
        /// on that exact type, and a private field declared on a base class is not found from the
        /// derived type.
        /// </summary>
        private static FieldInfo FindField(Type t, string sName)
        {
            // The loop moves to BaseType each time and stops after System.Object, whose BaseType
            // is null.
            for (; t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (fi != null)
                    return fi;
            }
            // A renamed or missing control therefore fails the test with the field name in the
            // message, rather than with a null value.
            throw new ArgumentException("no field " + sName);
        }

        public static T Get<T>(object o, string sName)
        {
            // The object must not be null, because GetType is called on it, and a wrong T throws
            // InvalidCastException when the value is cast.
            return (T)FindField(o.GetType(), sName).GetValue(o);
        }

        public BasePaneSupport.PaneTypes PaneType
        {
            // Next and Back advance this state, so the value changes after every click.
            get { return Form.CurrentWizardState.CurrentPaneType; }
        }

        public BasePaneSupport Pane
        {
            // The form keeps its page objects in the private Hashtable m_hsPanes, keyed by pane
            // type; a type with no entry gives a null indexer result and therefore a null Pane.
            get { return (BasePaneSupport)Get<Hashtable>(Form, "m_hsPanes")[PaneType]; }
        }

        public T Control<T>(string sName)
        {
            // Reads from whichever page is current, so a name is only valid while its page is
            // shown; after Next the same name refers to a field of the next page.
            return Get<T>(Pane, sName);
        }

        public void Sig(string sCrosshair, string sSig)
        {
            // Sets the signature straight on the crosshair without opening the editor popup,
            // unlike TypeSig.
            Control<UCWizardSigCrosshair>(sCrosshair).Sig = sSig;
        }

        /// <summary>
        /// Types the signature in the crosshair's editor popup, presses Highlight if asked, then OK.
        /// </summary>
        public void TypeSig(string sCrosshair, string sSig, bool bHighlight = false)
        {
            UCWizardSigCrosshair uc = Control<UCWizardSigCrosshair>(sCrosshair);
            uc.ShowEditorPopup();
            UCSigEditPopup popup = Get<UCSigEditPopup>(uc, "m_oSigEditor");
            // The text goes into the popup's own text box, so pressing OK carries it back to the
            // crosshair as a typed entry would.
            Get<TextBox>(popup, "m_tbSignature").Text = sSig;
            // Highlight is pressed before OK, while the popup still holds the typed signature.
            if (bHighlight)
                Get<Button>(popup, "m_btnHighlight").PerformClick();
            Get<Button>(popup, "m_btnOk").PerformClick();
        }

        public void Next()
        {
            // Invoking the handler directly would ignore a disabled button, so the enabled state
            // is asserted first, and the message names the pane the walk was stuck on.
            Assert.True(Get<Button>(Form, "btnNext").Enabled, "Next is disabled on " + PaneType);
            // The handler is private, so it is found by name and called with the form as sender.
            typeof(BaseTemplateForm).GetMethod("btnNext_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { Form, EventArgs.Empty });
            // Handles any pending window messages so the next page is in place before the test
            // reads its controls.
            Application.DoEvents();
        }

        public void Back()
        {
            // Unlike Next, this neither checks that the button is enabled nor pumps messages.
            typeof(BaseTemplateForm).GetMethod("btnBack_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { Form, EventArgs.Empty });
        }

        /// <summary>
        /// Starts a new profile and goes through the start, application and task pages.
        /// </summary>
        public void StartNewProfile(string sName, string sTypeButton)
        {
            // The wizard type must be set before SetStartState and Show; null means there is no
            // existing site to edit.
            Form.SetWizardType(BaseTemplateForm.wizardType.wt_newAccProf, null);
            Form.SetStartState();
            Form.Show();
            // This leaves the start page for the application name page.
            Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_application_name, PaneType);
            Control<TextBox>("nameTextBox").Text = sName;
            // The chosen radio button sets the application type, which decides the sequence of
            // pages after the task page.
            Control<RadioButton>(sTypeButton).Checked = true;
            Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_screens, PaneType);
            // The logon task is expected to be selected by default on a new profile, so it is
            // asserted rather than clicked.
            Assert.True(Control<RadioButton>("rbLogon").Checked);
            // The page reached here depends on the type chosen above, so each caller asserts it.
            Next();
        }

        public void LogonFields()
        {
            // These fill the four crosshairs of the logon page; the change password page reuses
            // the same control names.
            Sig("ucScreenSignGen", Sigs.Screen);
            Sig("ucUserSignGen", Sigs.User);
            Sig("ucPwdSignGen", Sigs.Pwd);
            Sig("ucSubmitSignGen", Sigs.Submit);
        }

        /// <summary>
        /// Clicks Finish on the authentication service page.
        /// </summary>
        public void Finish()
        {
            // Finish is the Next button with a different label, so the label is checked before the
            // same handler is invoked.
            Assert.Equal("Finish", Get<Button>(Form, "btnNext").Text);
            Next();
            // A successful Finish hides the form without marking it as cancelled.
            Assert.False(Form.Visible);
            Assert.False(Form.CancelledByUser);
        }
    }

    /// <summary>
    /// Signatures used both as input and as expected output; User and Pwd differ only in the index
    /// of the Edit-class child, [1] and [2].
    /// </summary>
    internal static class Sigs
    {
        public const string Screen = "/child::wnd[@title=\"Sign in\"]";
        public const string User = "/child::wnd[@title=\"Sign in\"]/child::wnd[@class_name=\"Edit\"][1]";
        public const string Pwd = "/child::wnd[@title=\"Sign in\"]/child::wnd[@class_name=\"Edit\"][2]";
        public const string Submit = "/child::wnd[@title=\"Sign in\"]/child::wnd[@text=\"OK\"]";
        public const string Emulator = "/child::wnd[@class_name=\"PCSWS\"]";
    }

    public class WizardNewProfileTests
    {
        /// <summary>
        /// The application, the new authentication service and the profile that uses both, and
        /// the profile reads back as the type it was made for.
        /// </summary>
        private static XmlNode CheckNodes(BaseTemplateForm f, string sName, string sScreens, SsoSiteSimpleSupport.ApplicationType at)
        {
            // All ids derive from sName: "Payroll" must give app_Payroll, auth_Payroll and
            // profile_Payroll, and both the site's application_id and the screens' auth_id must
            // point back to those ids. The method returns the screens node so callers can check
            // type-specific content.
            Assert.Equal("app_" + sName, f.XnNewApp.SelectSingleNode("storage_template_id_value_pair/id").InnerText);
            Assert.Equal(sName, f.XnNewApp.SelectSingleNode("storage_template_id_value_pair/value/name").InnerText);
            Assert.Equal("auth_" + sName, f.XnNewAuthSvc.SelectSingleNode("storage_template_id_value_pair/id").InnerText);
            XmlNode xnSite = f.XnNewSsoSite;
            Assert.Equal("sso_site", xnSite.Name);
            Assert.Equal("profile_" + sName, xnSite.SelectSingleNode("storage_template_id_value_pair/id").InnerText);
            Assert.Equal("app_" + sName, xnSite.SelectSingleNode(".//site_info/application_id").InnerText);
            // sScreens is the per-type container under simple_sso_support, for example wnd_screens
            // for Windows or web_screens for web.
            XmlNode xnScreens = xnSite.SelectSingleNode(".//simple_sso_support/" + sScreens);
            Assert.NotNull(xnScreens);
            Assert.Equal("auth_" + sName, xnScreens.SelectSingleNode(".//auth_info/direct_auth/auth_id").InnerText);
            // Reading the type back from the site node checks that the produced XML identifies the
            // application type chosen on the wizard's first pages.
            Assert.Equal(at, XmlLoadUtils.GetApplicationType(xnSite));
            return xnScreens;
        }

        /// <summary>
        /// Windows and web profiles go through the same pages, so only the radio button, the
        /// screens element name and the expected type differ.
        /// </summary>
        private static void WindowsOrWeb(string sName, string sTypeButton, string sScreens, SsoSiteSimpleSupport.ApplicationType at)
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile(sName, sTypeButton);
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_login_screen, w.PaneType);
            w.LogonFields();
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_wnd_multi_logon_screens, w.PaneType);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_validation, w.PaneType);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_authentication_service, w.PaneType);
            w.Finish();
            // Mono closes the hidden dialog when it was shown modally before: no cancel.
            typeof(Form).GetMethod("OnClosed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Form, new object[] { EventArgs.Empty });
            Assert.False(w.Form.CancelledByUser);

            // The logon screen of these types sits at screen/login_screen inside the screens
            // container.
            XmlNode xnLogin = CheckNodes(w.Form, sName, sScreens, at).SelectSingleNode("screen/login_screen");
            Assert.Equal(Sigs.Screen, xnLogin.SelectSingleNode("signature").InnerText);
            // The user and password fields are told apart by their adit_id attribute, not by their
            // order.
            Assert.Equal(Sigs.User, xnLogin.SelectSingleNode("info_controls/info_ctrl_sig[@adit_id='aditi_ciuser']").InnerText);
            Assert.Equal(Sigs.Pwd, xnLogin.SelectSingleNode("info_controls/info_ctrl_sig[@adit_id='aditi_cspwd']").InnerText);
            Assert.Equal(Sigs.Submit, xnLogin.SelectSingleNode("cmd_controls/confirm_ctrl_sig").InnerText);
            // adt_ciuser_cspwd is expected as the account data template for a screen with a user
            // field and a password field.
            Assert.Equal("adt_ciuser_cspwd", xnLogin.SelectSingleNode("adt_id").InnerText);
            // The authentication service must name the same template as the logon screen.
            Assert.Equal("adt_ciuser_cspwd", w.Form.XnNewAuthSvc.SelectSingleNode(".//account_data_template_id").InnerText);
        }

        [Fact]
        public void WindowsLogonProfile()
        {
            WindowsOrWeb("Payroll", "rbWindows", "wnd_screens", SsoSiteSimpleSupport.ApplicationType.at_windows);
        }

        [Fact]
        public void WebLogonProfile()
        {
            WindowsOrWeb("Intranet", "rbWeb", "web_screens", SsoSiteSimpleSupport.ApplicationType.at_web);
        }

        /// <summary>
        /// Internal and returning the walk, so WizardTaskTests can load the finished profile and
        /// edit it on the same form.
        /// </summary>
        internal static WizardWalk Java(string sName, string sTypeButton, BasePaneSupport.PaneTypes ptScreen, string sScreens, SsoSiteSimpleSupport.ApplicationType at)
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile(sName, sTypeButton);
            Assert.Equal(ptScreen, w.PaneType);
            // The screen is named and identified on the first page only (Highlight answers there).
            w.Control<TextBox>("nameTextBox").Text = "Sign in";
            // Only this page gets a screen name and signature, and here Highlight is pressed
            // before OK.
            w.TypeSig("ucScrSignGen", Sigs.Screen, true);
            w.Next();
            // The second page holds the user and password fields; the three Next calls after it
            // accept the remaining pages as they are.
            w.Sig("ucUserSignGen", Sigs.User);
            w.Sig("ucPwdSignGen", Sigs.Pwd);
            w.Next();
            w.Next();
            w.Next();
            w.Finish();

            XmlNode xnLogin = CheckNodes(w.Form, sName, sScreens, at).SelectSingleNode("java_screen/java_login_screen");
            // The name typed on the first page becomes the logon screen's name attribute.
            Assert.Equal("Sign in", xnLogin.Attributes["name"].Value);
            Assert.Equal(Sigs.Screen, xnLogin.SelectSingleNode("signature").InnerText);
            Assert.Equal(Sigs.Pwd, xnLogin.SelectSingleNode("info_controls/info_ctrl_sig[@adit_id='aditi_cspwd']").InnerText);
            return w;
        }

        [Fact]
        public void JavaWindowLogonProfile()
        {
            Java("Ledger", "rbJavaWnd", BasePaneSupport.PaneTypes.pt_java_wnd_screen, "java_wnd_screens", SsoSiteSimpleSupport.ApplicationType.at_java_wnd);
        }

        [Fact]
        public void JavaWebLogonProfile()
        {
            Java("Portal", "rbJavaWeb", BasePaneSupport.PaneTypes.pt_java_web_screen, "java_web_screens", SsoSiteSimpleSupport.ApplicationType.at_java_web);
        }

        [Fact]
        public void TerminalLogonProfile()
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile("Telnet", "rbTerminal");
            Assert.Equal(BasePaneSupport.PaneTypes.pt_trm_txt_out, w.PaneType);
            // The terminal text output page takes the emulator window's signature.
            w.Sig("ucSignGen", Sigs.Emulator);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_trm_inj_items, w.PaneType);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_trm_success_txt, w.PaneType);
            w.Next();
            w.Finish();

            XmlNode xnScreens = CheckNodes(w.Form, "Telnet", "trm_screens", SsoSiteSimpleSupport.ApplicationType.at_terminal);
            // The emulator signature is stored as the keyboard input window signature of the
            // terminal screens.
            Assert.Equal(Sigs.Emulator, xnScreens.SelectSingleNode("keyboard_input_wnd_signature").InnerText);
            // Six injection items come by default, since the injection page is passed without
            // changes; the first names the user account data item aditi_ciuser.
            Assert.Equal(6, xnScreens.SelectNodes("trm_screen/trm_login_screen/trm_injection_items/trm_injection_item").Count);
            Assert.Equal("aditi_ciuser", xnScreens.SelectSingleNode(".//trm_injection_item/acc_data_item/id").InnerText);
        }

        /// <summary>
        /// Shared by mainframe and HLLAPI profiles. HLLAPI adds a session page, with a DLL and a
        /// short name, before the same text output page. sEmulator lets a caller pass a signature
        /// with special characters.
        /// </summary>
        private static XmlNode Host(string sName, string sTypeButton, string sScreens, SsoSiteSimpleSupport.ApplicationType at,
            string sEmulator = Sigs.Emulator)
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile(sName, sTypeButton);
            // Only HLLAPI shows the session page, so only that path fills the DLL and short name
            // boxes.
            if (at == SsoSiteSimpleSupport.ApplicationType.at_hllapi)
            {
                Assert.Equal(BasePaneSupport.PaneTypes.pt_hll_info_screen, w.PaneType);
                w.Control<TextBox>("dllTextBox").Text = "pcshll32.dll";
                w.Control<TextBox>("shortNameTextBox").Text = "A";
                w.Next();
            }
            Assert.Equal(BasePaneSupport.PaneTypes.pt_mf_txt_out, w.PaneType);
            w.Sig("ucSignGen", sEmulator);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_mf_match_text, w.PaneType);
            w.Control<TextBox>("textBox1").Text = "USERID";
            w.Control<Button>("button1").PerformClick();
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_mf_inj_items, w.PaneType);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_mf_success_text, w.PaneType);
            w.Next();
            w.Finish();
            return CheckNodes(w.Form, sName, sScreens, at);
        }

        [Fact]
        public void MainframeLogonProfile()
        {
            XmlNode xnScreens = Host("Host3270", "rbMainframe", "mf_screens", SsoSiteSimpleSupport.ApplicationType.at_mainframe);
            Assert.Equal(Sigs.Emulator, xnScreens.SelectSingleNode("text_out_wnd_signature").InnerText);
            // The typed USERID is stored with .* on both sides, so it matches anywhere in the
            // screen text.
            Assert.Equal(".*USERID.*", xnScreens.SelectSingleNode("mf_screen/mf_login_screen/match_sections/match_text_section/match_text").InnerText);
            // Four injection items come by default for mainframe screens.
            Assert.Equal(4, xnScreens.SelectNodes("mf_screen/mf_login_screen/mf_injection_items/mf_injection_item").Count);
        }

        [Fact]
        public void HostLogonProfilesKeepAnEmulatorTitleWithAnAmpersand()
        {
            // A raw ampersand in the title has to be escaped when the XML is written; InnerText
            // unescapes it, so equality shows the value survives unchanged.
            const string sEmulator = "/child::wnd[@title=\"AT&T 3270\"]";
            XmlNode xnScreens = Host("HostAtt", "rbMainframe", "mf_screens", SsoSiteSimpleSupport.ApplicationType.at_mainframe, sEmulator);
            Assert.Equal(sEmulator, xnScreens.SelectSingleNode("text_out_wnd_signature").InnerText);
            // The emulator signature is also written as trm_wnd_signature elsewhere in the site,
            // and that copy is checked too.
            Assert.Equal(sEmulator, xnScreens.SelectSingleNode("ancestor::sso_site//trm_wnd_signature").InnerText);
            // A second profile is made on the same form to check the HLLAPI path, whose signature
            // lands in keyboard_input_wnd_signature.
            xnScreens = Host("HllAtt", "rbHllapi", "hllapi_screens", SsoSiteSimpleSupport.ApplicationType.at_hllapi, sEmulator);
            Assert.Equal(sEmulator, xnScreens.SelectSingleNode("keyboard_input_wnd_signature").InnerText);
        }

        [Fact]
        public void HllapiLogonProfile()
        {
            XmlNode xnScreens = Host("HostHll", "rbHllapi", "hllapi_screens", SsoSiteSimpleSupport.ApplicationType.at_hllapi);
            Assert.Equal("A", xnScreens.SelectSingleNode("hllapi_session_info/short_name").InnerText);
            Assert.Equal(4, xnScreens.SelectNodes("hllapi_screen/hllapi_login_screen/hllapi_injection_items/hllapi_injection_item").Count);
            // The session info item sits elsewhere in the site, so it is found from the sso_site
            // ancestor.
            XmlNode xnSesInfo = xnScreens.SelectSingleNode("ancestor::sso_site//hll_ses_info_item");
            Assert.Equal("pcshll32.dll", xnSesInfo.SelectSingleNode("dll_rel_path").InnerText);
        }

        [Fact]
        public void OwnerDrawnWindowsLogonProfile()
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile("Painter", "rbOwnerDrawn");
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_screen, w.PaneType);
            w.Sig("ucScrSignGen", Sigs.Screen);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_inj_items, w.PaneType);
            w.Next();
            w.Finish();

            XmlNode xnLogin = CheckNodes(w.Form, "Painter", "od_wnd_screens", SsoSiteSimpleSupport.ApplicationType.at_owner_drawn)
                .SelectSingleNode("od_wnd_screen/od_login_screen");
            Assert.Equal(Sigs.Screen, xnLogin.SelectSingleNode("signature").InnerText);
            // Four injection items come by default for an owner-drawn logon screen.
            Assert.Equal(4, xnLogin.SelectNodes("od_injection_items/od_injection_item").Count);
        }

        [Fact]
        public void OwnerDrawnWebLogonProfile()
        {
            WizardWalk w = new WizardWalk();
            w.StartNewProfile("FlashSite", "rbOwnerDrawnWeb");
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_web_logon_screen, w.PaneType);
            // Both signatures typed in the crosshairs' editor popups.
            w.TypeSig("ucUrlSigGen", Sigs.Screen);
            w.TypeSig("ucUnameSigGen", Sigs.User);
            w.Next();
            Assert.Equal(BasePaneSupport.PaneTypes.pt_od_inj_items, w.PaneType);
            w.Next();
            w.Finish();

            XmlNode xnScreens = CheckNodes(w.Form, "FlashSite", "od_web_screens", SsoSiteSimpleSupport.ApplicationType.at_owner_drawn_web);
            // The user-name crosshair's signature becomes the browser window signature, while the
            // URL crosshair's becomes the logon screen's own signature.
            Assert.Equal(Sigs.User, xnScreens.SelectSingleNode("browser_od_wnd_signature").InnerText);
            Assert.Equal(Sigs.Screen, xnScreens.SelectSingleNode("od_web_screen/od_login_screen/signature").InnerText);
            // The default user name + password sequence with unlimited lengths.
            Assert.Equal("adt_ciuser_cspwd", xnScreens.SelectSingleNode("od_web_screen/od_login_screen/adt_id").InnerText);
        }
    }
}
