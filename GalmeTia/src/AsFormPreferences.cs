/*
 * Preferences dialog that lists the installed languages from the help meta files under DataFiles
 * beside the executable. It preselects the current language and the state graph font selection
 * from ASConfig, and writes them back only when OK is clicked. Cancel leaves everything unchanged,
 * because the cancel button's DialogResult closes the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Tools > Preferences: the language of the studio (one of those whose data files are
    /// installed; it takes effect when the studio starts again) and the font size of the state
    /// engine graph.
    /// </summary>
    public class AsFormPreferences : BidiForm
    {
        /// <summary>
        /// A file named access_studio_meta_info.de.xml gives the language entry "de", with both the
        /// prefix and the extension cut off.
        /// </summary>
        private const string m_csMetaInfoPrefix = "access_studio_meta_info.";

        private Label m_lblLanguage;
        private ComboBox m_cbLanguage;
        private Label m_lblLanguageNote;
        private Label m_lblFontSize;
        private ComboBox m_cbFontSize;
        private Button m_btnOk;
        private Button m_btnCancel;

        public AsFormPreferences()
        {
            InitializeComponent();

            // The installed languages are those with a help meta file in the data files.
            string sCurLang = ASConfig.GetCurrentLanguage();
            // A missing or unreadable folder is only logged, and the list then holds just the
            // current language.
            try
            {
                foreach (string sFile in Directory.GetFiles(Application.StartupPath + "\\DataFiles", m_csMetaInfoPrefix + "*.xml"))
                {
                    string sName = Path.GetFileNameWithoutExtension(sFile);
                    m_cbLanguage.Items.Add(sName.Substring(m_csMetaInfoPrefix.Length));
                }
            }
            catch (Exception x)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception while listing the languages, exception = " + x.ToString());
            }
            // The current language is always listed and selected, even without its meta file.
            if (!m_cbLanguage.Items.Contains(sCurLang))
                m_cbLanguage.Items.Add(sCurLang);
            m_cbLanguage.SelectedItem = sCurLang;

            // Selections 0, 1 and 2 are the small, medium and large font.
            uint uFontSel = ASConfig.GetStateMachineFontSelection();
            // A stored selection out of range, such as 5 with three items, shows as index 1.
            m_cbFontSize.SelectedIndex = uFontSel < m_cbFontSize.Items.Count ? (int)uFontSel : 1;
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            string sLang = (string)m_cbLanguage.SelectedItem;
            // The language is stored only when it changed, but the font selection is always
            // stored.
            if (sLang != null && sLang != ASConfig.GetCurrentLanguage())
                ASConfig.SetCurrentLanguage(sLang);

            ASConfig.SetStateMachineFontSelection((uint)m_cbFontSize.SelectedIndex);

            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsFormPreferences));
            this.m_lblLanguage = new System.Windows.Forms.Label();
            this.m_cbLanguage = new System.Windows.Forms.ComboBox();
            this.m_lblLanguageNote = new System.Windows.Forms.Label();
            this.m_lblFontSize = new System.Windows.Forms.Label();
            this.m_cbFontSize = new System.Windows.Forms.ComboBox();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblLanguage
            // 
            resources.ApplyResources(this.m_lblLanguage, "m_lblLanguage");
            this.m_lblLanguage.Name = "m_lblLanguage";
            // 
            // m_cbLanguage
            // 
            this.m_cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_cbLanguage, "m_cbLanguage");
            this.m_cbLanguage.Name = "m_cbLanguage";
            // 
            // m_lblLanguageNote
            // 
            resources.ApplyResources(this.m_lblLanguageNote, "m_lblLanguageNote");
            this.m_lblLanguageNote.Name = "m_lblLanguageNote";
            // 
            // m_lblFontSize
            // 
            resources.ApplyResources(this.m_lblFontSize, "m_lblFontSize");
            this.m_lblFontSize.Name = "m_lblFontSize";
            // 
            // m_cbFontSize
            // 
            this.m_cbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_cbFontSize, "m_cbFontSize");
            this.m_cbFontSize.Items.AddRange(new object[] {
            resources.GetString("m_cbFontSize.Items"),
            resources.GetString("m_cbFontSize.Items1"),
            resources.GetString("m_cbFontSize.Items2")});
            this.m_cbFontSize.Name = "m_cbFontSize";
            // 
            // m_btnOk
            // 
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // AsFormPreferences
            // 
            this.AcceptButton = this.m_btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblLanguage);
            this.Controls.Add(this.m_cbLanguage);
            this.Controls.Add(this.m_lblLanguageNote);
            this.Controls.Add(this.m_lblFontSize);
            this.Controls.Add(this.m_cbFontSize);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsFormPreferences";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
