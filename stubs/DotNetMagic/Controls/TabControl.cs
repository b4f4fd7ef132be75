// Stand-in for Crownwood.DotNetMagic.Controls.TabControl of the commercial DotNetMagic docking
// library. The studio names it only as the type of a field it never fills.
namespace Crownwood.DotNetMagic.Controls
{
    public class TabControl : System.Windows.Forms.Control
    {
    }
}
