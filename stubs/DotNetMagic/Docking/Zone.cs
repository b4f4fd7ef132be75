// Stand-in for Crownwood.DotNetMagic.Docking.Zone of the commercial DotNetMagic docking library:
// the strip docked at one edge of the container that holds a docking window, resized by the
// splitter on its inner side. Its Width (left, right) or Height (bottom) is the docked size.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    public class Zone : Panel
    {
        internal Zone(State st)
        {
            if (st == State.DockLeft)
                Dock = DockStyle.Left;
            else if (st == State.DockRight)
                Dock = DockStyle.Right;
            else
                Dock = DockStyle.Bottom;

            Splitter = new Splitter();
            Splitter.Dock = Dock;
        }

        /// <summary>
        /// Sits beside the zone in the container, laid out right after it.
        /// </summary>
        internal Splitter Splitter { get; private set; }

        internal WindowContent WindowContent { get; set; }

        internal void SetShown(bool bShown)
        {
            Visible = bShown;
            Splitter.Visible = bShown;
        }
    }
}
