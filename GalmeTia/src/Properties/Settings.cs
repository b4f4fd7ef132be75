namespace GalmeTia.Properties
{
    using System.Configuration;

    /// <summary>
    /// The user settings of the studio (recent files, repository address, language, main window
    /// bounds, state-machine font, script library reference file).
    /// </summary>
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default as an empty
        /// value, which reads back as "" for a string; handing every setting its current value
        /// first makes Save keep the defaults as they are.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty spCur in Properties)
            {
                this[spCur.Name] = this[spCur.Name];
            }
            base.Save();
        }
    }
}
