using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Tree node for a login screen (screen/login_screen) of a window or web application: one node
	/// per info control, the success indicator and, on web screens, the document signatures; the
	/// last two may be added once each.
	/// </summary>
	public class LoginScreenNodeInfo : NormalNodeInfo
	{
		const string mc_sAddSuccInd = "Add Success Indicator Screen";
		const string mc_sAddDocSign = "Add Document-Signatures";

		public LoginScreenNodeInfo()
		{
		}

		/// <summary>
		/// Document signatures belong only to screens under web_screens.
		/// </summary>
		private bool IsWebScreen()
		{
			return AttachedXmlNode != null && AttachedXmlNode.SelectSingleNode("./parent::web_screens") != null;
		}

		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "login_screen";
			return 1;
		}

		protected override int InitDescendents()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			foreach (XmlNode xnInfoCtrlSig in AttachedXmlNode.SelectNodes("./login_screen/info_controls/info_ctrl_sig"))
			{
				InfoControlNodeInfo niInfoCtrl = new InfoControlNodeInfo();
				niInfoCtrl.Init(this, xnInfoCtrlSig, m_oSubject, m_oObserver);
				niInfoCtrl.SetObserver(m_oObserver);
			}
			XmlNode xnSuccInd = AttachedXmlNode.SelectSingleNode("./login_screen/success_indicator");
			if (xnSuccInd != null)
			{
				SuccessIndicatorNodeInfo niSuccInd = new SuccessIndicatorNodeInfo();
				niSuccInd.Init(this, xnSuccInd, m_oSubject, m_oObserver);
				niSuccInd.SetObserver(m_oObserver);
			}
			XmlNode xnDocSignatures = AttachedXmlNode.SelectSingleNode("./login_screen/doc_signatures");
			if (xnDocSignatures != null)
			{
				DocSignaturesNodeInfo niDocSignatures = new DocSignaturesNodeInfo();
				niDocSignatures.Init(this, xnDocSignatures, m_oSubject, m_oObserver);
				niDocSignatures.SetObserver(m_oObserver);
			}
			return 1;
		}

		#region Paste handling overrides

		/// <summary>
		/// Info controls go into info_controls, the rest directly under login_screen.
		/// </summary>
		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			xnParent = AttachedXmlNode.SelectSingleNode(sSig == "info_ctrl_sig" ? "./login_screen/info_controls" : "./login_screen");
			return (xnParent == null) ? 0 : 1;
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			if (sSig == "info_ctrl_sig")
			{
				return true;
			}
			if (sSig == "success_indicator")
			{
				return AttachedXmlNode.SelectSingleNode("./login_screen/success_indicator") == null;
			}
			if (sSig == "doc_signatures" && IsWebScreen())
			{
				return AttachedXmlNode.SelectSingleNode("./login_screen/doc_signatures") == null;
			}
			return false;
		}

		#endregion

		#region Menu-Event Handlers Overrides

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();
			alItems.Add(new MenuItem(mc_sAddSuccInd, new EventHandler(ConAddSuccessIndHandler)));
			alItems.Add(new MenuItem(mc_sAddDocSign, new EventHandler(ConAddDocSignatureHandler)));
			alItems.Add(new MenuItem(m_csSep));
		}

		protected override void OnBeforeShowMenu()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
				return;
			}
			ChangeMenuWithTextState(mc_sAddSuccInd, AttachedXmlNode.SelectSingleNode("./login_screen/success_indicator") == null);
			ChangeMenuWithTextState(mc_sAddDocSign, IsWebScreen() && AttachedXmlNode.SelectSingleNode("./login_screen/doc_signatures") == null);
			base.OnBeforeShowMenu();
		}

		private void ConAddDocSignatureHandler(Object sender, EventArgs e)
		{
			XmlNode xnLoginScreen = AttachedXmlNode.SelectSingleNode("login_screen");
			if (xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "login_screen is null");
				return;
			}
			DocSignaturesNodeInfo oDocSignature = new DocSignaturesNodeInfo();
			CreateChildNodeInfo(xnLoginScreen, oDocSignature, oDocSignature.DefaultXml);
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
		}

		/// <summary>
		/// A new success indicator counts the closing of the screen as success.
		/// </summary>
		private void ConAddSuccessIndHandler(Object sender, EventArgs e)
		{
			XmlNode xnLoginScreen = AttachedXmlNode.SelectSingleNode("login_screen");
			if (xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "login_screen is null");
				return;
			}
			SuccessIndicatorNodeInfo oSuccInd = new SuccessIndicatorNodeInfo();
			CreateChildNodeInfo(xnLoginScreen, oSuccInd, "<success_indicator><current_screen_closed/></success_indicator>");
			m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
		}

		#endregion
	}
}
