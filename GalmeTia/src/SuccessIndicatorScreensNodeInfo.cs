/*
 * Represents a success_indicator_screens element in the XML-backed node tree and lets it hold at
 * most one indicator_screen child. InitDescendents wraps each existing indicator_screen child in
 * an IndicatorScreenNodeInfo. The prepended "Add an indicator screen" menu item appends a default
 * child and then notifies the observer, and OnBeforeShowMenu enables the first menu item only
 * while no such child exists. IsPasteAllowed applies the same one-child rule to pasted nodes, and
 * the int-returning methods use 1 for success.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
	public class SuccessIndicatorScreensNodeInfo: NormalNodeInfo
	{
		//ctor
		public SuccessIndicatorScreensNodeInfo(): base()
		{
		}

		//Get Oper Display Text, there is no specific format for a root node
		public override int GetNodeText(out string sDisplayText)
		{
			// The display text is fixed, whatever the node's XML holds.
			sDisplayText = "success_indicator_screens";
			return 1;
		}

		public override bool IsPasteAllowed(string sSig, ref System.Xml.XmlNode xnAppendUnder)
		{
			// Only indicator_screen nodes may be pasted here, and only while none is present, so
			// any other signature or a second screen is refused.
			if (sSig.Equals("indicator_screen"))
			{
				//allow paste, if there is no indicator_screen node under
				XmlNode xnIndScrn = this.AttachedXmlNode.SelectSingleNode("./indicator_screen");
				if (xnIndScrn == null)
					return true;
			}
			return false;
		}

		protected override int InitDescendents ()
		{
			if (this.AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}

			XmlNodeList xnlIndScrns = this.AttachedXmlNode.SelectNodes("./indicator_screen");
			// An element with no indicator_screen children still returns success (1); only a
			// missing XML node returns 0.
			if ((xnlIndScrns == null) || (xnlIndScrns.Count == 0))
			{
				Log.Write(Log.ll_medium, "No indicator_screen node found");
				return 1;
			}

			foreach(XmlNode xnIndScrn in xnlIndScrns)
			{
				IndicatorScreenNodeInfo ndoeIScrn = new IndicatorScreenNodeInfo();
				ndoeIScrn.Init(this, xnIndScrn, m_oSubject, m_oObserver);
				ndoeIScrn.SetObserver(this.m_oObserver);
			}

			return 1;
		}

		public override void GetPrependMenuItems(out System.Collections.ArrayList alItems)
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Text = "Add an indicator screen";
			menuItem.Click += new System.EventHandler(ConAddIndScrnHandler);

			MenuItem separator = new MenuItem();
			separator.Index = 0;
			separator.Text = "-";

			alItems = new ArrayList();
			alItems.Add(menuItem);
			alItems.Add(separator);
		}

		protected override void OnBeforeShowMenu()
		{
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "AttachedXmlNode is null");
				return;
			}

			XmlNode xnIndScrn = AttachedXmlNode.SelectSingleNode("./indicator_screen");
			if (xnIndScrn == null)
				m_cmNode.MenuItems[0].Enabled = true;
			else
				m_cmNode.MenuItems[0].Enabled = false;
		}

		void ConAddIndScrnHandler (object sender, System.EventArgs e)
		{
			IndicatorScreenNodeInfo indScrnNode = new IndicatorScreenNodeInfo();

			XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			XmlNode xnIndScrn = null;

			string sXml;
			GetDefaultIndScrnXml(out sXml);
			xdf.InnerXml = sXml;
			// The fragment holds one indicator_screen with an empty
			// match_sections/match_text_section, built by GetDefaultIndScrnXml, and is appended to
			// the attached node before its node object is initialised.
			xnIndScrn = AttachedXmlNode.AppendChild(xdf);
			
			int nRet = indScrnNode.Init(this, xnIndScrn, m_oSubject, m_oObserver);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low, "Indicator screen init failed with nRet = " + nRet);
				return;
			}

			// The observer is told about the parent element only after the new child initialised
			// successfully, because a failed init returns early without notifying.
			nRet = this.m_oObserver.Notify(this.AttachedXmlNode, false, m_nCookie, null);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low, "Notify to parent failed with nRet = " + nRet);
			}
		}

		private void GetDefaultIndScrnXml(out string sXml)
		{
		    sXml = "<indicator_screen><match_sections><match_text_section></match_text_section></match_sections></indicator_screen>";
		}
	} // end SuccessIndicatorScreensNodeInfo
}
