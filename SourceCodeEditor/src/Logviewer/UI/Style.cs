/*
 * Pairs an arbitrary settable tag with a delegate, fixed at construction, that applies colours,
 * font and alignment to any view implementing IStyleView.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Logviewer.UI
{
    public class Style
    {
        
        public interface IStyleView
        {
            Color BackColor { set; get; }
            Color ForeColor { set; get; }
            Font Font { set; get; }
            HorizontalAlignment Alignment { get; set; }
        }

        public Style(object tag, Action<IStyleView> applyStyleDel)
        {
            ApplyStyleDel = applyStyleDel;
            Tag = tag;
        }
        public object Tag { get; set; }
        public Action<IStyleView> ApplyStyleDel { get; private set; }
    }
}
