using System.Windows.Forms;

namespace UIElementFinder.ElementFinder
{
}
