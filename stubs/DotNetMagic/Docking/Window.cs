// Stand-in for Crownwood.DotNetMagic.Docking.Window of the commercial DotNetMagic docking library:
// a docking window inside a zone.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    public class Window : Panel
    {
        internal Window()
        {
        }

        /// <summary>
        /// The zone (the docked strip at an edge of the container) that holds this window.
        /// </summary>
        public Zone ParentZone
        {
            get { return Parent as Zone; }
        }
    }
}
