using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// A control whose pictures point one way (for example an expand arrow) and must be mirrored
    /// when the form is laid out right-to-left.
    /// </summary>
    public interface IHasFlippableImages
    {
        /// <summary>
        /// The picture boxes whose images are mirrored.
        /// </summary>
        IEnumerable<PictureBox> PictureBoxes { get; }
    }
}
