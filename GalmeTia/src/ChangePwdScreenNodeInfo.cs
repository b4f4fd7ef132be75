/*
 * Represents a change-password screen element as a tree node. InitDescendents builds child node
 * infos for the current_info_controls, new_pwd_controls, success_indicator and doc_signatures
 * elements found under the attached node's change_pwd_screen child, and wires each one to the same
 * subject and observer. Paste checks refuse a section that already exists, and the context menu
 * disables its add commands for sections that already exist. doc_signatures is offered only when
 * the attached node sits directly under a web_screens element. A success indicator is added by
 * appending a default XML fragment and then notifying the observer, while document signatures are
 * added through CreateChildNodeInfo with the child's own default XML.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;


using LogUtils;


namespace GalmeTia
{
	/// <summary>
	/// Summary description for ChangePwdScreenNodeInfo.
	/// </summary>
	public class ChangePwdScreenNodeInfo : NormalNodeInfo
	{
		public ChangePwdScreenNodeInfo()
		{
		}

		//Checks whether or not this node represents a web-screen node
		private bool IsWebScreen()
		{
			// The XPath matches only when the attached element's direct parent is named
			// web_screens; a null attached node counts as not a web screen.
			if ((AttachedXmlNode != null) && (AttachedXmlNode.SelectSingleNode("./parent::web_screens") != null))
				return true;
			return false;
		}
		public override int GetNodeText( out string sDisplayText)
		{
			// The label is fixed and does not depend on the XML content; returning 1 reports
			// success.
			sDisplayText = "change_password_screen";
			return 1;
		}
		protected override int InitDescendents()
		{
			// Without an attached node there is nothing to scan, so no children are built and 0 is
			// returned as failure.
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "Current xml node is null");
				return 0;
			}
			// Each section is looked up under change_pwd_screen. A missing one is only logged at
			// medium level and the rest still load, so the method returns 1 even when none of the
			// four exist.
			XmlNode xnCurrInfoControls = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/current_info_controls");
			if (xnCurrInfoControls == null)
			{
				Log.Write(Log.ll_medium, "No current_info_controls node found");
			}
			else
			{
				CurrInfoControlsNodeInfo oCurrControlsInfo = new CurrInfoControlsNodeInfo();
				oCurrControlsInfo.Init( this, xnCurrInfoControls,m_oSubject, m_oObserver);
				oCurrControlsInfo.SetObserver( m_oObserver);
			}
			XmlNode xnNewPwdControls = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/new_pwd_controls");
			if (xnNewPwdControls == null)
			{
				Log.Write(Log.ll_medium, "No new_pwd_controls node found");
			}
			else
			{
				NewPwdControlsNodeInfo oNewControlsInfo = new NewPwdControlsNodeInfo();
				oNewControlsInfo.Init( this, xnNewPwdControls,m_oSubject, m_oObserver);
				oNewControlsInfo.SetObserver( m_oObserver);
			}
			XmlNode xnSuccInd = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/success_indicator");
			if (xnSuccInd == null)
			{
				Log.Write(Log.ll_medium, "No success_indicator node found");
			}
			else
			{
				SuccessIndicatorNodeInfo oSuccIndInfo = new SuccessIndicatorNodeInfo();
				oSuccIndInfo.Init(this, xnSuccInd, m_oSubject, m_oObserver) ;
				oSuccIndInfo.SetObserver( m_oObserver);
			}
			// doc_signatures is loaded whenever it is present, without the web_screens check that
			// paste and the menu apply before adding one.
			XmlNode xnDocSignatures = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/doc_signatures");
			if (xnDocSignatures == null)
			{
				Log.Write(Log.ll_medium, "No doc-signatures node found");
			}
			else
			{
				DocSignaturesNodeInfo oDocSignaturesInfo = new DocSignaturesNodeInfo();
				oDocSignaturesInfo.Init(this, xnDocSignatures, m_oSubject, m_oObserver);
				oDocSignaturesInfo.SetObserver(m_oObserver);
			}
			return 1;
		}
		#region Paste handling overrides
		//This function is called to get the parent node under which the pasted node is supposed 
		//to be added into xml. This function is useful in cases where the pasted node has to be 
		//inserted into the xml at a different position than this current node
		//Here the change_pwd_screen child node is returned as the parent xml node
		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			// Pasted children go under change_pwd_screen rather than under the attached node
			// itself, matching where InitDescendents looks for them; sSig does not change the
			// target.
			xnParent = AttachedXmlNode.SelectSingleNode("./change_pwd_screen");
			return 1;
		}
		//This function is called to check if the paste is allowed for this node or not
		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			
			// Each known signature is accepted only while no element of that name exists yet, so a
			// second copy of a section cannot be pasted; for example, pasting success_indicator
			// after one exists returns false.
			if (sSig == "current_info_controls")
			{
				XmlNode xnCurrInfoControls = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/current_info_controls");
				if (xnCurrInfoControls == null)
				{
					Log.Write(Log.ll_medium, "No current_info_controls node found");
					return true;
				}
				else
					return false;
			}
			if (sSig == "new_pwd_controls")
			{
				XmlNode xnNewPwdControls = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/new_pwd_controls");
				if (xnNewPwdControls == null)
				{
					Log.Write(Log.ll_medium, "No new_pwd_controls node found");
					return true;
				}
				else
					return false;
			}
			if (sSig == "success_indicator")
			{
				XmlNode xnSuccInd = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/success_indicator");
				if (xnSuccInd == null)
				{
					Log.Write(Log.ll_medium, "No success_indicator node found");
					return true;
				}
				else
					return false;
			}
			// doc_signatures additionally needs a web_screens parent. Any other signature,
			// including doc_signatures on a screen outside web_screens, falls through to false.
			if (IsWebScreen() && (sSig == "doc_signatures"))
			{
				if (AttachedXmlNode.SelectSingleNode("./change_pwd_screen/doc_signatures") == null)
					return true;
			}
			return false;
		}
		#endregion
		#region Menu-Event Handlers Overrides
		/// <summary>
		/// OnBeforeShowMenu toggles the first context-menu item as the success-indicator command,
		/// so the order of these items matters; the trailing "-" entry is a separator.
		/// </summary>
		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			MenuItem menuAddSuccInd = new MenuItem();
			menuAddSuccInd.Text = "Add Success Indicator Screen";
			menuAddSuccInd.Click +=new EventHandler(ConAddSuccessIndHandler);

			MenuItem menuAddDocSign = new MenuItem();
			menuAddDocSign.Text = "Add Document-Signatures";
			menuAddDocSign.Click += new EventHandler(ConAddDocSignatureHandler);

			MenuItem menuSep = new MenuItem();
			menuSep.Index = 0;
			menuSep.Text = "-";
			alItems = new ArrayList();
			alItems.Add(menuAddSuccInd);
			alItems.Add(menuAddDocSign);
			alItems.Add(menuSep);
		}
		/// <summary>
		/// Before the menu appears, each add command is enabled only while its section is missing,
		/// and the base class then removes the default items.
		/// </summary>
		protected override void OnBeforeShowMenu()
		{
			if (AttachedXmlNode == null)
			{
				Log.Write(Log.ll_low, "AttachedXmlNode is null");
				return;
			}
			XmlNode xnSuccInd = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/success_indicator");
			if (xnSuccInd == null)
			{
				m_cmNode.MenuItems[0].Enabled = true;
			}
			else
			{
				m_cmNode.MenuItems[0].Enabled = false;
			}
			XmlNode xnDocSignatures = AttachedXmlNode.SelectSingleNode("./change_pwd_screen/doc_signatures");
			// The document-signatures command is found by its text rather than by index. Enabling
			// it needs both a web_screens parent and no existing doc_signatures element.
			if (IsWebScreen() && (xnDocSignatures == null))
			{
				ChangeMenuWithTextState("Add Document-Signatures", true);
			}
			else
			{
				ChangeMenuWithTextState("Add Document-Signatures", false);
			}
			//Invoke base handling to remove all the default menu items as needed
			base.OnBeforeShowMenu();
		}
		private void GetDefaultSuccIndScreensXml(out string sXml)
		{
			// Default body for a new success indicator: a single current_screen_closed child.
			sXml = "<success_indicator><current_screen_closed/></success_indicator>";
		}
		private void ConAddDocSignatureHandler(Object sender, EventArgs e)
		{
			// Without change_pwd_screen there is no place for the new section, so the handler logs
			// and adds nothing.
			XmlNode xnChangePwdScreen = AttachedXmlNode.SelectSingleNode("change_pwd_screen");
			if (xnChangePwdScreen == null)
			{
				Log.Write(Log.ll_medium, "change_pwd_screen is null");
				return;
			}

			// Add doc_siganture node 
			DocSignaturesNodeInfo oDocSignature = new DocSignaturesNodeInfo();
			// CreateChildNodeInfo receives the parent element and the child's DefaultXml, unlike
			// the success-indicator handler, which builds and appends the XML itself.
			this.CreateChildNodeInfo(xnChangePwdScreen, oDocSignature, oDocSignature.DefaultXml); 
		}
		private void ConAddSuccessIndHandler(Object sender, EventArgs e)
		{
			SuccessIndicatorNodeInfo oSuccInd = new SuccessIndicatorNodeInfo();

			string sXml;
			GetDefaultSuccIndScreensXml(out sXml);
			// The default XML is parsed into a fragment owned by the attached node's document, so
			// that its content can be appended under change_pwd_screen in that same document.
			XmlDocumentFragment xdoc = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			xdoc.InnerXml = sXml;
			XmlNode xnNewChild = AttachedXmlNode.SelectSingleNode("./change_pwd_screen").AppendChild(xdoc);
			// Init is given the newly appended node. Any result other than 1 stops the handler
			// before the observer is notified.
			int nRet = oSuccInd.Init(this, xnNewChild, m_oSubject,m_oObserver);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low,"Success indicator init failed with nRet = "+nRet);
				return;
			}
			// The observer is notified with this node's cookie after the child is in place; a
			// result other than 1 is only logged.
			nRet = m_oObserver.Notify(null, false, m_nCookie, null);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low,"Notify to parent failed with nRet = "+nRet);
				return;
			}
		}
		#endregion
	}
}
