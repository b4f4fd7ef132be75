/*
 * Checks that a signature typed into the Signatures dialog is saved by a trigger pane into a
 * profile node and read back by a fresh pane. TriggerPane exposes the protected save and load
 * helpers of BasePaneWithXMLEditUI with "." as the path. As a result, the signature and image
 * children are written directly under the node that is passed in.
 */
using System.Windows.Forms;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class SignatureDialogTests
    {
        /// <summary>
        /// A pane that keeps a trigger's signature, as the trigger panes do.
        /// </summary>
        private class TriggerPane : BasePaneWithXMLEditUI
        {
            /// <summary>
            /// Public so the test can set the signature before saving and read it after loading.
            /// </summary>
            public readonly SingleSignatureControl SigCtrl = new SingleSignatureControl();

            public void SaveSig(XmlNode xn) { SaveImageAndSignature(SigCtrl, xn, ".", "signature", "image", null); }
            public void LoadSig(XmlNode xn) { LoadImageAndSignature(SigCtrl, xn, ".", "signature", "image"); }
        }

        [Fact]
        public void SignatureTypedInTheDialogIsSavedIntoTheProfileAndLoadedBack()
        {
            const string sTyped = "/child::wnd[@title=\"Sign in\" and @class_name=\"SunAwtFrame\"]/child::wnd[@class_name=\"SunAwtCanvas\"]";
            string sFromDialog;
            // The eight flags are passed as they stand. The dialog is shown before its controls
            // are found by name and its Ok button is clicked.
            using (Signatures dlg = new Signatures("", "", true, true, false, false, false, true))
            {
                dlg.Show();
                dlg.Controls.Find("textBox2", true)[0].Text = sTyped;
                ((Button)dlg.Controls.Find("m_btnOk", true)[0]).PerformClick();
                Assert.True(dlg.IsSignatureChanged);
                sFromDialog = dlg.GetSignature();
            }

            TriggerPane oPane = new TriggerPane();
            oPane.SigCtrl.Signature = sFromDialog;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<all_data><sso_site><jwnd_activate_trigger/></sso_site></all_data>");
            XmlNode xnTrigger = xd.SelectSingleNode("//jwnd_activate_trigger");
            oPane.SaveSig(xnTrigger);

            TriggerPane oReloaded = new TriggerPane();
            oReloaded.LoadSig(xnTrigger);
            // Reading the node's own signature child confirms that the "." path writes under the
            // trigger element itself.
            Assert.Equal(sTyped, xnTrigger.SelectSingleNode("signature").InnerText);
            Assert.Equal(sTyped, oReloaded.SigCtrl.Signature);
        }
    }
}
