// Stand-in for Crownwood.DotNetMagic.Common.VisualStyle of the commercial DotNetMagic docking
// library: the look the docking manager draws its captions in.
namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        IDE,
        IDE2005
    }
}
