/*
 * Backs the tree node for an mf_login_screen-style element, here mf_change_pwd_screen, under
 * AttachedXmlNode. The context menu gets two prepended add items, and OnBeforeShowMenu enables
 * them according to which child sections already exist. Their click handlers append default XML,
 * initialise a child node info on it, and then notify the observer. InitDescendents builds child
 * node infos only for sections already present. IsPasteAllowed accepts a section only while it is
 * absent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
	public class MFChangePwdScreenNodeInfo : NormalNodeInfo
	{
		public MFChangePwdScreenNodeInfo()
		{}

		protected override void OnBeforeShowMenu()
		{
			if(null == AttachedXmlNode)
			{
				Log.Write(Log.ll_low,"AttachedXmlNode is null");
				return;
			}
			// Item 0 is the match sections add item, listed first by GetPrependMenuItems, and it
			// is offered only while no match_sections child exists. The early return leaves item 1
			// untouched until match sections are present.
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/match_sections");
			if(null == xn)
			{
				m_cmNode.MenuItems[0].Enabled = true;
				return;
			}
			m_cmNode.MenuItems[0].Enabled = false;
			xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/success_indicator_screens");
			if(null == xn)
			{
				m_cmNode.MenuItems[1].Enabled = true;
				return;
			}
			m_cmNode.MenuItems[1].Enabled = false;
		}
		/// <summary>
		/// OnBeforeShowMenu reads the add items as MenuItems[0] and [1], matching the order they
		/// are added here. The "-" caption makes the WinForms item draw as a separator.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem miConAddMatchSecns = new MenuItem();
			miConAddMatchSecns.Text = "Add Match Sections";
			miConAddMatchSecns.Click += new EventHandler(ConAddMatchSecnsHandler);            
			MenuItem miConAddSuccIndScrn = new MenuItem();
			miConAddSuccIndScrn.Text = "Add a success indicator screen";
			miConAddSuccIndScrn.Click += new EventHandler(ConAddSuccIndScrnHandler);
            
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
			// Fixed label. 1 is the success code, and the handlers below also expect it from Init
			// and Notify.
			sDisplayText = "mf_change_pwd_screen";
			return 1;
		}

		/// <summary>
		/// Each of the three section kinds may exist at most once. A paste is allowed only when no
		/// child with that signature exists yet, and any other signature is refused. xnAppendUnder
		/// is not changed.
		/// </summary>
		public override bool IsPasteAllowed(string sSig, ref System.Xml.XmlNode xnAppendUnder)
		{
			if("match_sections" == sSig)
			{
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/match_sections");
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
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/mf_injection_items");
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
				System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/success_indicator_screens");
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
		/// Returns 0 only when no node is attached. Missing sections are just logged and still
		/// yield 1, and the results of the child Init calls are not checked. mf_injection_items is
		/// looked up but gets no child node info.
		/// </summary>
		protected override int InitDescendents()
		{
			if(null == AttachedXmlNode)
			{
				Log.Write(Log.ll_low,"Current xml node is null");
				return 0;
			}
			// match sections
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/match_sections");
			if(null == xn)
				Log.Write(Log.ll_medium,"No match_sections node found");
			else
			{
				MatchSectionsNodeInfo oNInfo = new MatchSectionsNodeInfo();
				oNInfo.Init(this,xn,m_oSubject,m_oObserver);
				oNInfo.SetObserver(m_oObserver);
			}
			// injection items
			xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/mf_injection_items");
			if(null == xn)
				Log.Write(Log.ll_medium,"No mf_injection_items node found");
                
			// success indicacor screens
			xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen/success_indicator_screens");
			if(null == xn)
				Log.Write(Log.ll_medium,"No indicator_screen node found");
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
			// Parsing the default string into a fragment of the same document lets it be appended
			// under mf_change_pwd_screen. The XML is already in the document before Init runs and
			// stays there if Init fails. The observer is told only after a successful Init.
			System.Xml.XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultMatchSecnsXml(out sXml);
			xdf.InnerXml = sXml;
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen").AppendChild(xdf);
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
		private void ConAddSuccIndScrnHandler(object sender, System.EventArgs e)
		{
			// add a success indicator screen
			SuccessIndicatorScreensNodeInfo oNInfo = new SuccessIndicatorScreensNodeInfo();
			// Same steps as the match sections handler. The default here is one indicator screen
			// holding its own match sections.
			System.Xml.XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			string sXml;
			GetDefaultSuccIndScreensXml(out sXml);
			xdf.InnerXml = sXml;
			System.Xml.XmlNode xn = AttachedXmlNode.SelectSingleNode("./mf_change_pwd_screen").AppendChild(xdf);
			int nRet = oNInfo.Init(this, xn, m_oSubject, m_oObserver);
			if(1 != nRet)
			{
				Log.Write(Log.ll_low,"success indicator init failed with nRet = " + nRet);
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
