/*
 * Holds one public, mutable static string default for the wizard.
 */
namespace GalmeTia.Wizard
{
    public class Defaults
    {
        public Defaults()
        {
        }
        public static string BTN_CLK_TRG_SUPPORT = "1";
    }
}
