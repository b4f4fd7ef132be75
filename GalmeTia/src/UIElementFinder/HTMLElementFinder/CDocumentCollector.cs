using System;
using System.Collections.Generic;
using mshtml;
using Win32;

namespace UIElementFinder.HTMLElementFinder
{
	/// <summary>
	/// Collects the documents an Internet Explorer server window shows: its page and the pages of
	/// its frames, at any depth.
	/// </summary>
	public class CDocumentCollector
	{
		private CDocumentCollector()
		{
		}

		/// <summary>
		/// Returns null when the window shows no document. A frame of another site cannot be read
		/// and is left out.
		/// </summary>
		public static Array GetDocuments(IntPtr hIEServer)
		{
			IHTMLDocument2 oDoc = OLEACC.GetHTMLDocumentFromWindow(hIEServer);
			if (oDoc == null)
				return null;

			List<IHTMLDocument2> lstDocs = new List<IHTMLDocument2>();
			AddWithFrames(oDoc, lstDocs);
			return lstDocs.ToArray();
		}

		private static void AddWithFrames(IHTMLDocument2 oDoc, List<IHTMLDocument2> lstDocs)
		{
			lstDocs.Add(oDoc);
			IHTMLFramesCollection2 oFrames = oDoc.frames;
			for (int i = 0; i < oFrames.length; i++)
			{
				try
				{
					object oIndex = i;
					IHTMLWindow2 oFrame = (IHTMLWindow2)oFrames.item(ref oIndex);
					AddWithFrames(oFrame.document, lstDocs);
				}
				catch (Exception ex)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_debug, "Frame document not read: " + ex.Message);
				}
			}
		}
	}
}
