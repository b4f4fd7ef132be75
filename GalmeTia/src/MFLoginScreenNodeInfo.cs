/*
 * Backs the tree node for an mf_login_screen element under AttachedXmlNode. Two prepended menu
 * items add a match_sections or success_indicator_screens child from default XML, and
 * OnBeforeShowMenu enables each one only while its section is missing. Building children, pasting
 * and adding all look under ./mf_login_screen, so each section kind exists at most once there.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
	public class MFLoginScreenNodeInfo : NormalNodeInfo
	{
		public MFLoginScreenNodeInfo()
		{}
		protected override void OnBeforeShowMenu()
		{
			// With no attached node, the two add items keep whatever enabled state they already
			// had.
			if(null == AttachedXmlNode)
			{
				Log.Write(Log.ll_low,"AttachedXmlNode is null");
				return;
			}
			// Match sections come first. While they are missing, only item 0 is updated, and the
			// success indicator item keeps its prior state.
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/match_sections");
			if(null == xn)
			{
				m_cmNode.MenuItems[0].Enabled = true;
				return;
			}
			m_cmNode.MenuItems[0].Enabled = false;
			xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/success_indicator_screens");
			if(null == xn)
			{
				m_cmNode.MenuItems[1].Enabled = true;
				return;
			}
			m_cmNode.MenuItems[1].Enabled = false;
		}
		/// <summary>
		/// Position matters: OnBeforeShowMenu toggles MenuItems[0] and [1], which must remain the
		/// match sections and success indicator items, in that order.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem miConAddMatchSecns = new MenuItem();
			miConAddMatchSecns.Text = "Add Match Sections";
			miConAddMatchSecns.Click += new EventHandler(ConAddMatchSecnsHandler);            
			MenuItem miConAddSuccIndScrn = new MenuItem();
			miConAddSuccIndScrn.Text = "Add a success indicator screen";
			miConAddSuccIndScrn.Click += new EventHandler(ConAddSuccIndScreenHandler);
            
			MenuItem miConSep1 = new MenuItem();
			miConSep1.Index = 0;
			miConSep1.Text = "-";

			alItems = new ArrayList();
			alItems.Add(miConAddMatchSecns);
			alItems.Add(miConAddSuccIndScrn);
			alItems.Add(miConSep1);
		}

		public override int GetNodeText(out string sDisplayText)
		{
			// Constant label; returning 1 signals success.
			sDisplayText = "mf_login_screen";
			return 1;
		}

		/// <summary>
		/// The signature picks which child path is checked, and the paste is allowed only when that
		/// child does not exist yet. Unknown signatures are refused, and xnAppendUnder is left as
		/// passed in.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref System.Xml.XmlNode xnAppendUnder)
		{
			if("match_sections" == sSig)
			{
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/match_sections");
				if(null == xn)
				{
					Log.Write(Log.ll_medium,"No match_sections node found");
					return true;
				}
				else
					return false;
			}
			else if("mf_injection_items" == sSig)
			{
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/mf_injection_items");
				if(null == xn)
				{
					Log.Write(Log.ll_medium,"No mf_injection_items node found");
					return true;
				}
				else
					return false;
			}
			else if("success_indicator_screens" == sSig)
			{
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/success_indicator_screens");
				if(null == xn)
				{
					Log.Write(Log.ll_medium,"No success_indicator_screens node found");
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}
		/// <summary>
		/// Only existing match_sections and success_indicator_screens get child node infos. A
		/// missing section is logged, not treated as an error, so 1 is returned whenever a node is
		/// attached. mf_injection_items is only checked and logged.
		/// </summary>
		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				Log.Write(Log.ll_low,"Current xml node is null");
				return 0;
			}
			// match sections
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/match_sections");
			if(null == xn)
				Log.Write(Log.ll_medium,"No match_sections node found");
			else
			{
				MatchSectionsNodeInfo oNInfo = new MatchSectionsNodeInfo();
				oNInfo.Init(this,xn,m_oSubject,m_oObserver);
				oNInfo.SetObserver(m_oObserver);
			}
			// injection items
			xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/mf_injection_items");
			if(null == xn)
				Log.Write(Log.ll_medium,"No mf_injection_items node found");
                
			// success indicacor screens
			xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen/success_indicator_screens");
			if(null == xn)
				Log.Write(Log.ll_medium,"No success_indicator_screens node found");
			else
			{
				SuccessIndicatorScreensNodeInfo oNInfo = new SuccessIndicatorScreensNodeInfo();
				oNInfo.Init(this,xn,m_oSubject,m_oObserver);
				oNInfo.SetObserver(m_oObserver);
			}
			return 1;
		}
		private void ConAddMatchSecnsHandler(object sender, System.EventArgs e)
		{
			// add a match sections
			MatchSectionsNodeInfo oNInfo = new MatchSectionsNodeInfo();
			// The default XML is appended under mf_login_screen first, then the new node info is
			// initialised on it. When Init does not return 1, the method logs and skips Notify,
			// while the appended XML remains in the document.
			System.Xml.XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultMatchSecnsXml(out sXml);
			xdf.InnerXml = sXml;
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen").AppendChild(xdf);
			int nRet = oNInfo.Init(this, xn, m_oSubject, m_oObserver);
			if(1 != nRet)
			{
				Log.Write(Log.ll_low,"Match sections init failed with nRet = " + nRet);
				return;
			}
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if( 1 != nRet)
				Log.Write(Log.ll_low,"Notify to parent failed with nRet = " + nRet);
		}
		private void ConAddInjItemsHandler(object sender, System.EventArgs e)
		{
		}
		private void ConAddSuccIndScreenHandler(object sender, System.EventArgs e)
		{
			// add a success indicator screen
			SuccessIndicatorScreensNodeInfo oNInfo = new SuccessIndicatorScreensNodeInfo();
			// Mirrors the match sections handler but appends a success_indicator_screens block
			// containing one indicator_screen with its own match sections.
			System.Xml.XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultSuccIndScreensXml(out sXml);
			xdf.InnerXml = sXml;
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_login_screen").AppendChild(xdf);
			int nRet = oNInfo.Init(this, xn, m_oSubject, m_oObserver);
			if(1 != nRet)
			{
				Log.Write(Log.ll_low,"Success indicator screens init failed with nRet = " + nRet);
				return;
			}
			nRet = m_oObserver.Notify(AttachedXmlNode,false,m_nCookie,null);
			if(1 != nRet)
				Log.Write(Log.ll_low,"Notify to parent failed with nRet = " + nRet);
		}
		private void GetDefaultMatchSecnsXml(out string sXml)
		{
			sXml = "<match_sections><match_text_section></match_text_section></match_sections>";
		}
		private void GetDefaultSuccIndScreensXml(out string sXml)
		{
			sXml = "<success_indicator_screens><indicator_screen><match_sections><match_text_section/></match_sections></indicator_screen></success_indicator_screens>";
		}
	}
}
