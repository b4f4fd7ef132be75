// Stand-in for Crownwood.DotNetMagic.Docking.State of the commercial DotNetMagic docking library:
// the edge of the container a content is docked at.
namespace Crownwood.DotNetMagic.Docking
{
    public enum State
    {
        DockLeft,
        DockRight,
        DockBottom
    }
}
