/*
 * Tree node over an XML element that holds a trm_login_screen child. It builds at most one
 * success_indicator_prompts child node, accepts a paste of that element only while none exists,
 * and offers a menu item that creates one with a single empty prompt. Before the menu is shown the
 * item is switched by whether the element already exists, and after an add the observer is
 * notified about the attached node.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Tree node for a terminal login screen (trm_screen/trm_login_screen): the injection items are
	/// edited in its pane, the success indicator prompts are a child node, added once.
	/// </summary>
	public class TrmLoginScreenNodeInfo : NormalNodeInfo
	{
		const string mc_sAddSuccIndPrompts = "Add Success Indicator Prompts";

		public TrmLoginScreenNodeInfo()
		{
		}

		/// <summary>
		/// The label is fixed whatever the XML holds; 1 is the success code used throughout this
		/// class.
		/// </summary>
		public override int GetNodeText(out string sDisplayText)
		{
			sDisplayText = "trm_login_screen";
			return 1;
		}

		protected override int InitDescendents()
		{
			// Returns 0 only when no XML is attached; a missing prompts element is logged and
			// still counts as success.
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Current xml node is null");
				return 0;
			}
			XmlNode xnSuccIndPrompts = AttachedXmlNode.SelectSingleNode("./trm_login_screen/success_indicator_prompts");
			if (xnSuccIndPrompts == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No success_indicator_prompts node found");
			}
			else
			{
				SuccessIndPromptsNodeInfo niSuccIndPrompts = new SuccessIndPromptsNodeInfo();
				niSuccIndPrompts.Init(this, xnSuccIndPrompts, m_oSubject, m_oObserver);
				niSuccIndPrompts.SetObserver(m_oObserver);
			}
			return 1;
		}

		public override bool IsPasteAllowed(string sSig, ref XmlNode xnAppendUnder)
		{
			// Pasting is limited to the success_indicator_prompts signature and only while none
			// exists, which keeps one per screen; xnAppendUnder is left untouched.
			return sSig == "success_indicator_prompts"
				&& AttachedXmlNode.SelectSingleNode("./trm_login_screen/success_indicator_prompts") == null;
		}

		protected override int GetParentNodeForPaste(string sSig, out XmlNode xnParent)
		{
			// Pasted nodes go under the trm_login_screen child, not the attached node itself; 0
			// when that child is missing.
			xnParent = AttachedXmlNode.SelectSingleNode("./trm_login_screen");
			return (xnParent == null) ? 0 : 1;
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();
			alItems.Add(new MenuItem(mc_sAddSuccIndPrompts, new EventHandler(ConAddSuccIndPromptsHandler)));
			alItems.Add(new MenuItem(m_csSep));
		}

		protected override void OnBeforeShowMenu()
		{
			if (AttachedXmlNode == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
				return;
			}
			// The flag is true only while no success_indicator_prompts exists, so the add item
			// follows the one-per-screen rule.
			ChangeMenuWithTextState(mc_sAddSuccIndPrompts,
				AttachedXmlNode.SelectSingleNode("./trm_login_screen/success_indicator_prompts") == null);
		}

		private void ConAddSuccIndPromptsHandler(object sender, EventArgs e)
		{
			XmlNode xnLoginScreen = AttachedXmlNode.SelectSingleNode("./trm_login_screen");
			if (xnLoginScreen == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "trm_login_screen is null");
				return;
			}
			SuccessIndPromptsNodeInfo niSuccIndPrompts = new SuccessIndPromptsNodeInfo();
			XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
			// The new element starts with one empty success_indicator_prompt and is appended as
			// the last child of trm_login_screen.
			xdf.InnerXml = "<success_indicator_prompts><success_indicator_prompt/></success_indicator_prompts>";
			XmlNode xnNew = xnLoginScreen.AppendChild(xdf);
			int nRet = niSuccIndPrompts.Init(this, xnNew, m_oSubject, m_oObserver);
			// On failure it returns before notifying, even though the XML has already been
			// appended.
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Success indicator prompts init failed with nRet = " + nRet);
				return;
			}
			// The attached node is passed so the observer learns that this screen's XML changed.
			nRet = m_oObserver.Notify(AttachedXmlNode, false, m_nCookie, null);
			if (nRet != 1)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Notify to parent failed with nRet = " + nRet);
			}
		}
	}
}
