using System;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The user settings as ASConfig saves and reads them: each call builds its own settings
    /// object, so what one call saves the next one reads back from the saved user settings.
    /// </summary>
    public class ResourcesSettingsTests
    {
        [Fact]
        public void SavingOneSettingKeepsTheOthers()
        {
            string sLibRefFile = ASConfig.GetScriptLibRefFile();
            Assert.EndsWith("DataFiles\\script_lib_ref.xml", sLibRefFile, StringComparison.Ordinal);

            // One of the two differs from the stored choice, so the settings are saved.
            ASConfig.SetStateMachineFontSelection(0);
            ASConfig.SetStateMachineFontSelection(2);

            Assert.Equal(sLibRefFile, ASConfig.GetScriptLibRefFile());
        }
    }
}
