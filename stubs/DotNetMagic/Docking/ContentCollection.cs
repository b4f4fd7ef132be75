// Stand-in for Crownwood.DotNetMagic.Docking.ContentCollection of the commercial DotNetMagic
// docking library: the contents a docking manager knows, looked up by title.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Docking
{
    public class ContentCollection
    {
        private readonly List<Content> m_lstContents = new List<Content>();

        internal ContentCollection()
        {
        }

        /// <summary>
        /// The first content with this title, or null when there is none.
        /// </summary>
        public Content this[string sTitle]
        {
            get { return m_lstContents.Find(ct => ct.Title == sTitle); }
        }

        /// <summary>
        /// Wraps the control (or form) in a new content; it is shown once it is docked.
        /// </summary>
        public Content Add(Control ctrl, string sTitle)
        {
            Content ct = new Content(ctrl, sTitle);
            m_lstContents.Add(ct);
            return ct;
        }

        internal List<Content> Items
        {
            get { return m_lstContents; }
        }
    }
}
