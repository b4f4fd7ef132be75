// Stand-in for the SSO agent's observer-extension SDK (ASExtensionStub.dll): the contract between
// the studio and the editor panes of an observer extension (A/ObserverExtensions/*). An extension
// ships a GUI library whose user control implements IExtensionPane; the studio's trigger and action
// controls implement IASCallback for the pane to call back. DefaultObsExtensionPanel is the pane the
// studio shows when an extension has no GUI of its own.
using System;
using System.Xml;
using System.Windows.Forms;

namespace ASExtensionStub
{
    /// <summary>
    /// An extension's editor pane, as the studio drives it.
    /// </summary>
    public interface IExtensionPane
    {
        void SetLocale(string sLocale);
        void SetContext(string sContext);
        string GetContext();
        string GetHelpText();
    }

    /// <summary>
    /// What the studio's extension controls offer to the pane they host.
    /// </summary>
    public interface IASCallback
    {
        IExtensionPane ExtensionPane { get; }
        string Extension { get; set; }
        void ChildUIChanged();
        void ShowHideMainForm(bool show);
        void WriteLog(int level, string log);
        string ParseHelpText(XmlNode xnHelpRootNode, string key);
    }

    /// <summary>
    /// The pane for an extension without a GUI: it shows nothing and keeps the context string it
    /// is given, so the context saved with the profile stays as it was loaded.
    /// </summary>
    public class DefaultObsExtensionPanel : Panel, IExtensionPane
    {
        private string m_sContext = "";

        public void SetLocale(string sLocale)
        {
        }

        public void SetContext(string sContext)
        {
            m_sContext = sContext;
        }

        public string GetContext()
        {
            return m_sContext;
        }

        public string GetHelpText()
        {
            return "";
        }
    }
}
