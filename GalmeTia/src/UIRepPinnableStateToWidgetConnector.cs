/*
 * Adds no behaviour of its own: its constructor passes the site node, connector node, offsets and
 * display state straight to the pinned-state connector base class, so parsing and drawing are
 * identical.
 */
using System.Xml;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
    class UIRepPinnableStateToWidgetConnector : UIRepPinnedStateToWidgetConnector
    {
        public UIRepPinnableStateToWidgetConnector(
                                                XmlNode xnSSOSite,
                                                XmlNode xnPinnableStateConnector,
                                                int tx,
                                                int ty,
                                                DisplayState dsIn
                                            )
            : base(xnSSOSite, xnPinnableStateConnector, tx, ty, dsIn)
        {
        }
    }
}
