using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Base for a node whose place among its siblings matters (keys, actions, triggers, pinned
	/// states): its context menu starts with entries that move its element before the previous
	/// or after the next sibling element of the same name.
	/// </summary>
	public abstract class BaseMoveSupportNodeInfo : NormalNodeInfo
	{
		public BaseMoveSupportNodeInfo()
		{
		}

		/// <summary>
		/// Text of the entry that moves the node up; subclasses name it after what the order means.
		/// </summary>
		protected virtual String MoveUpText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_MoveUp"); }
		}

		protected virtual String MoveDownText
		{
			get { return ASResourceProvider.GetInstance().GetString("AS_RES_MoveDown"); }
		}

		public override void GetPrependMenuItems(out ArrayList alItems)
		{
			alItems = new ArrayList();
			alItems.Add(new MenuItem(MoveUpText, new EventHandler(ConMenuMoveUpHandler)));
			alItems.Add(new MenuItem(MoveDownText, new EventHandler(ConMenuMoveDownHandler)));
			alItems.Add(new MenuItem(m_csSep));
		}

		/// <summary>
		/// The move entries are enabled only when there is a sibling to move past.
		/// </summary>
		protected override void OnAfterShowMenu()
		{
			base.OnAfterShowMenu();
			ChangeMenuWithTextState(MoveUpText, GetSiblingToMovePast(true) != null);
			ChangeMenuWithTextState(MoveDownText, GetSiblingToMovePast(false) != null);
		}

		public void ConMenuMoveUpHandler(object sender, EventArgs e)
		{
			MoveNode(true);
		}

		public void ConMenuMoveDownHandler(object sender, EventArgs e)
		{
			MoveNode(false);
		}

		/// <summary>
		/// Nearest sibling element with the same name, before (bUp) or after this node's element;
		/// null when there is none.
		/// </summary>
		private XmlNode GetSiblingToMovePast(bool bUp)
		{
			XmlNode xnCur = AttachedXmlNode;
			if (xnCur == null)
			{
				return null;
			}
			XmlNode xnSibling = bUp ? xnCur.PreviousSibling : xnCur.NextSibling;
			while (xnSibling != null && xnSibling.Name != xnCur.Name)
			{
				xnSibling = bUp ? xnSibling.PreviousSibling : xnSibling.NextSibling;
			}
			return xnSibling;
		}

		/// <summary>
		/// Moves the element past its sibling, rebuilds the parent's child nodes in the new order
		/// and notifies the observer. Returns 1 on success, 0 when there is nothing to move past.
		/// </summary>
		protected int MoveNode(bool bUp)
		{
			XmlNode xnSibling = GetSiblingToMovePast(bUp);
			if (xnSibling == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "No sibling to move the node past");
				return 0;
			}

			XmlNode xnParent = AttachedXmlNode.ParentNode;
			if (bUp)
			{
				xnParent.InsertBefore(AttachedXmlNode, xnSibling);
			}
			else
			{
				xnParent.InsertAfter(AttachedXmlNode, xnSibling);
			}

			NormalNodeInfo niParent = ParentNodeInfo;
			if (niParent != null)
			{
				niParent.Init(niParent.ParentNodeInfo, niParent.AttachedXmlNode, m_oSubject, m_oObserver);
			}

			m_oObserver.Notify(xnParent, false, m_nCookie, null);
			return 1;
		}
	}
}
