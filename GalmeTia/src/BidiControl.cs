using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Base control that decides for itself whether the form's mirroring applies to it.
    /// </summary>
    public abstract class BidiControl : UserControl
    {
        public BidiControl()
        {
            // Mirroring is on by default; set false to opt out.
            FlipForBidi = true;
            HasBeenFlipped = false;
        }

        public bool FlipForBidi { get; set; }
        public bool HasBeenFlipped { get; set; }
    }
}
