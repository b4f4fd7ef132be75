/*
 * Lets an HTML element be fetched on another thread through the COM global interface table.
 * KnowHost registers the element's IHTMLElement2 and keeps the cookie and the element. The two
 * getters then fetch the interface by that cookie, so KnowHost must run first.
 */
using System;
using mshtml;
using UIElementFinder;
using UIElementFinder.HTMLElementFinder;
using System.Runtime.InteropServices;

namespace GalmeTia
{
	internal class HTMLElementMarshaller : IHTMLElementVisitor
	{
		private int m_nCookie;
		private CHTMLElement m_oH;

		#region HTMLElementFinder.IHTMLElementVisitor Members

		public void KnowHost(CHTMLElement oHE)
		{
			IHTMLElement2 he = oHE.GetHtmlElement();
			Guid iid = typeof(IHTMLElement2).GUID;
			using(GITMarshal oGit = GITMarshal.GetInstance())
			{
				m_nCookie = oGit.RegisterInterface(he,ref iid);
			}
            m_oH = oHE;
		}

		public IHTMLElement2 GetMarshalledInterface()
		{
			Guid iidGit = typeof(IHTMLElement2).GUID;
			using(GITMarshal oGit = GITMarshal.GetInstance())
			{
				Object o = oGit.GetInterface(m_nCookie,ref iidGit);
				if(null == o)
				{
					return null;
				}
				return (IHTMLElement2)o;
			}
		}

        public CHTMLElement GetMarshalledHTMLElement()
        {
            // Null until KnowHost has stored an element.
            if (m_oH == null)
            {
                return null;
            }
            IHTMLElement2 he = GetMarshalledInterface();
            // The interface is null if the lookup failed, and is passed on as is.
            return m_oH.CloneVariant(he);
        }
		#endregion
    }
}
