using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Section that edits a list of items kept under one collector element, e.g. the sso_item
	/// elements of sso_items. The collector sits under the node XPathImmediateParentLocation
	/// selects from the node the section edits. Each item is shown by the item section
	/// GetControlBySignature builds for the item's signature; items are added with the add row
	/// (label, kind, Add button) and removed with the item's own remove button. Saving makes the
	/// items of the collector follow the item sections, in their order.
	/// </summary>
	public abstract class CollectionCollapsibleControl : CollapsibleControl
	{
		/// <summary>
		/// One item section and the signature it was made for. Items of an unknown kind keep an
		/// entry without a control, so that they stay in the XML untouched.
		/// </summary>
		private class ChildEntry
		{
			public string m_sSignature;
			public CollapsibleControlWithRemoveButton m_ctrl;
		}

		/// <summary>
		/// An entry of the add list: the signature and the text shown for it.
		/// </summary>
		private class AddItemPair
		{
			public string m_sSignature;
			public string m_sText;
			public override string ToString()
			{
				return m_sText;
			}
		}

		protected System.Windows.Forms.Label m_lblAddLabel;
		protected System.Windows.Forms.ComboBox m_cbSelection;
		protected System.Windows.Forms.Button m_btnAdd;

		private List<ChildEntry> m_lstChildren = new List<ChildEntry>();
		private Dictionary<string, string> m_dictAddItems = new Dictionary<string, string>();

		/// <summary>
		/// Whether GetControlBySignature knows a signature, so each is tried once.
		/// </summary>
		private Dictionary<string, bool> m_dictKnownSignatures = new Dictionary<string, bool>();

		/// <summary>
		/// Top of the add row; items are listed below it.
		/// </summary>
		private int m_nAddRowTop = -1;

		private const int mc_nItemIndent = 10;
		private const int mc_nGap = 4;

		public CollectionCollapsibleControl()
		{
			InitializeComponent();
		}

		#region What the collections define

		/// <summary>
		/// XPath, from the node the section edits, of the element that holds the collector.
		/// </summary>
		protected abstract string XPathImmediateParentLocation { get; }

		/// <summary>
		/// Name of the element that holds the items.
		/// </summary>
		protected abstract string CollectorNodeName { get; }

		/// <summary>
		/// A new item section for the signature, or null when the signature is not one of this
		/// collection's.
		/// </summary>
		protected abstract CollapsibleControlWithRemoveButton GetControlBySignature(string sSig);

		/// <summary>
		/// Whether more than one item may be added.
		/// </summary>
		protected virtual bool AllowMultipleChildren
		{
			get { return true; }
		}

		/// <summary>
		/// Localized texts that the collection reads from its own resources.
		/// </summary>
		protected virtual void LoadLocalizedResources(ResourceManager rm)
		{
		}

		#endregion

		#region Add row

		/// <summary>
		/// Text in front of the list of kinds that can be added.
		/// </summary>
		public string AddLabelText
		{
			get { return m_lblAddLabel.Text; }
			set
			{
				m_lblAddLabel.Text = value;
				LayoutAddRow();
			}
		}

		/// <summary>
		/// The kinds that can be added: signature and the text shown for it, in the order given.
		/// </summary>
		public void SetAddItemPairs(Dictionary<string, string> dictPairs)
		{
			m_dictAddItems = new Dictionary<string, string>(dictPairs);
			m_cbSelection.Items.Clear();
			// The list drops down as wide as its longest kind, so kinds of one family stay apart.
			int nDropDownWidth = m_cbSelection.Width;
			foreach (KeyValuePair<string, string> kvp in dictPairs)
			{
				AddItemPair aip = new AddItemPair();
				aip.m_sSignature = kvp.Key;
				aip.m_sText = kvp.Value;
				m_cbSelection.Items.Add(aip);
				nDropDownWidth = Math.Max(nDropDownWidth,
					TextRenderer.MeasureText(aip.ToString(), m_cbSelection.Font).Width + SystemInformation.VerticalScrollBarWidth);
			}
			m_cbSelection.DropDownWidth = nDropDownWidth;
			if (m_cbSelection.Items.Count > 0)
				m_cbSelection.SelectedIndex = 0;
			UpdateAddRowState();
		}

		/// <summary>
		/// Places the add row below nTop (e.g. the bottom of a control the collection shows above
		/// it); the items follow below the row.
		/// </summary>
		public void SetAddLabelTopLine(int nTop)
		{
			m_nAddRowTop = nTop + mc_nGap;
			LayoutAddRow();
			LayoutChildren();
		}

		/// <summary>
		/// Top of the add row: the designer's place of the kinds list unless set.
		/// </summary>
		private int AddRowTop
		{
			get
			{
				if (m_nAddRowTop < 0)
					m_nAddRowTop = m_cbSelection.Top;
				return m_nAddRowTop;
			}
		}

		/// <summary>
		/// Label, kinds list and Add button on one line; a label too long to leave the list a
		/// usable width puts the list and the button on the line below it.
		/// </summary>
		private void LayoutAddRow()
		{
			int nTop = AddRowTop;
			int nRight = m_btnAdd.Left - mc_nGap;
			m_lblAddLabel.Top = nTop + (m_cbSelection.Height - m_lblAddLabel.Height) / 2;
			int nLeft = m_lblAddLabel.Text.Length > 0 ? m_lblAddLabel.Right + mc_nGap : m_lblAddLabel.Left;
			if (nRight - nLeft < 80)
			{
				nTop = m_lblAddLabel.Bottom + mc_nGap;
				nLeft = m_lblAddLabel.Left;
			}
			m_cbSelection.SetBounds(nLeft, nTop, Math.Max(0, nRight - nLeft), m_cbSelection.Height);
			m_btnAdd.Top = nTop + (m_cbSelection.Height - m_btnAdd.Height) / 2;
		}

		/// <summary>
		/// Bottom of the add row.
		/// </summary>
		private int AddRowBottom
		{
			get { return Math.Max(m_lblAddLabel.Bottom, Math.Max(m_cbSelection.Bottom, m_btnAdd.Bottom)); }
		}

		private void UpdateAddRowState()
		{
			bool bCanAdd = m_cbSelection.Items.Count > 0 && (AllowMultipleChildren || ItemControlCount == 0);
			m_cbSelection.Enabled = bCanAdd;
			m_btnAdd.Enabled = bCanAdd;
		}

		private void m_btnAdd_Click(object sender, EventArgs e)
		{
			AddItemPair aip = m_cbSelection.SelectedItem as AddItemPair;
			if (aip == null)
				return;
			AddItem(aip.m_sSignature);
		}

		/// <summary>
		/// Adds a new item of the given kind, shown with the values of its DefaultXml; its XML is
		/// written at the next save.
		/// </summary>
		private void AddItem(string sSig)
		{
			if (!AllowMultipleChildren && ItemControlCount > 0)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_medium, "The collection holds one item only: " + this.Name);
				return;
			}
			CollapsibleControlWithRemoveButton ctrl = GetControlBySignature(sSig);
			if (ctrl == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "No control for signature = " + sSig);
				return;
			}
			ctrl.m_bNewControl = true;
			ctrl.m_xnSelectedTreeNodeData = m_xnCurrent;
			XmlNode xnItem = CreateDefaultItemNode(ctrl, m_xnCurrent == null ? new XmlDocument() : m_xnCurrent.OwnerDocument);
			if (xnItem != null)
				LoadItemControl(ctrl, xnItem);
			AddChild(sSig, ctrl);
		}

		#endregion

		#region Items

		private int ItemControlCount
		{
			get
			{
				int n = 0;
				foreach (ChildEntry ce in m_lstChildren)
					if (ce.m_ctrl != null)
						n++;
				return n;
			}
		}

		/// <summary>
		/// The item section's default item, inside a collector element that belongs to no
		/// document tree, so the section can read it (and its parent) before it is saved.
		/// </summary>
		private XmlNode CreateDefaultItemNode(CollapsibleControlWithRemoveButton ctrl, XmlDocument xd)
		{
			try
			{
				XmlElement xeCollector = xd.CreateElement(CollectorNodeName);
				xeCollector.InnerXml = ctrl.DefaultXml;
				foreach (XmlNode xn in xeCollector.ChildNodes)
				{
					if (xn.NodeType == XmlNodeType.Element)
						return xn;
				}
			}
			catch (XmlException ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Bad default xml of " + ctrl.GetType().Name + " : " + ex.Message);
			}
			return null;
		}

		private void LoadItemControl(CollapsibleControlWithRemoveButton ctrl, XmlNode xnItem)
		{
			int nRet = ctrl.CheckAndNormalizeXml(xnItem);
			if (nRet != 1)
				LogUtils.Log.Write(LogUtils.Log.ll_low, "CheckAndNormalizeXml failed for " + ctrl.GetType().Name + ", nRet = " + nRet);
			ctrl.ClearFormEditor(xnItem);
			nRet = ctrl.LoadFormEditor(xnItem);
			if (nRet != 1)
				LogUtils.Log.Write(LogUtils.Log.ll_low, "LoadFormEditor failed for " + ctrl.GetType().Name + ", nRet = " + nRet);
		}

		private void AddChild(string sSig, CollapsibleControlWithRemoveButton ctrl)
		{
			ChildEntry ce = new ChildEntry();
			ce.m_sSignature = sSig;
			ce.m_ctrl = ctrl;
			m_lstChildren.Add(ce);
			if (ctrl == null)
				return;
			ctrl.RemovingSelf += delegate() { RemoveChild(ce); };
			ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.Add(ctrl);
			ItemsChanged();
		}

		private void RemoveChild(ChildEntry ce)
		{
			m_lstChildren.Remove(ce);
			this.Controls.Remove(ce.m_ctrl);
			// The section is removed from its own button's click, so it is disposed afterwards.
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(ce.m_ctrl.Dispose));
			else
				ce.m_ctrl.Dispose();
			ItemsChanged();
		}

		private void RemoveAllChildren()
		{
			foreach (ChildEntry ce in m_lstChildren)
			{
				if (ce.m_ctrl == null)
					continue;
				this.Controls.Remove(ce.m_ctrl);
				ce.m_ctrl.Dispose();
			}
			m_lstChildren.Clear();
		}

		private void ItemsChanged()
		{
			ChildItemCount = ItemControlCount;
			UpdateAddRowState();
			LayoutChildren();
		}

		/// <summary>
		/// Lists the item sections one below the other under the add row, then refits the
		/// section.
		/// </summary>
		private void LayoutChildren()
		{
			int nTop = AddRowBottom + mc_nGap;
			foreach (ChildEntry ce in m_lstChildren)
			{
				if (ce.m_ctrl == null)
					continue;
				ce.m_ctrl.SetBounds(mc_nItemIndent, nTop, Math.Max(0, ClientSize.Width - mc_nItemIndent - 3), ce.m_ctrl.Height);
				nTop = ce.m_ctrl.Bottom + mc_nGap;
			}
			ChildChangedState();
		}

		/// <summary>
		/// Kind of an item: element/first-child (e.g. sso_item/wnd_xpath_acc_data_sso_item),
		/// element_by_ref or element_by_val for items with a by_ref flag, or the element name;
		/// the first that this collection knows. Null when it knows none.
		/// </summary>
		private string GetItemSignature(XmlNode xnItem)
		{
			List<string> lstCandidates = new List<string>();
			XmlNode xnFirstChild = xnItem.SelectSingleNode("child::*[1]");
			if (xnFirstChild != null)
				lstCandidates.Add(xnItem.Name + "/" + xnFirstChild.Name);
			XmlAttribute xaByRef = xnItem.Attributes == null ? null : xnItem.Attributes["by_ref"];
			if (xaByRef != null)
				lstCandidates.Add(xnItem.Name + (xaByRef.Value == "1" ? "_by_ref" : "_by_val"));
			lstCandidates.Add(xnItem.Name);

			foreach (string sSig in lstCandidates)
			{
				if (m_dictAddItems.ContainsKey(sSig) || IsKnownSignature(sSig))
					return sSig;
			}
			return null;
		}

		private bool IsKnownSignature(string sSig)
		{
			bool bKnown;
			if (!m_dictKnownSignatures.TryGetValue(sSig, out bKnown))
			{
				CollapsibleControlWithRemoveButton ctrl = GetControlBySignature(sSig);
				bKnown = ctrl != null;
				if (ctrl != null)
					ctrl.Dispose();
				m_dictKnownSignatures[sSig] = bKnown;
			}
			return bKnown;
		}

		private XmlNode GetCollectorNode(XmlNode xnIn, bool bCreate)
		{
			XmlNode xnParent = xnIn.SelectSingleNode(XPathImmediateParentLocation);
			if (xnParent == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Did not find the parent of " + CollectorNodeName + " with xpath = " + XPathImmediateParentLocation);
				return null;
			}
			XmlNode xnCollector = xnParent.SelectSingleNode(CollectorNodeName);
			if (xnCollector == null && bCreate)
				DataUtils.CheckAndAppendElement(xnParent, CollectorNodeName, out xnCollector);
			return xnCollector;
		}

		private static List<XmlNode> GetItemNodes(XmlNode xnCollector)
		{
			List<XmlNode> lst = new List<XmlNode>();
			if (xnCollector == null)
				return lst;
			foreach (XmlNode xn in xnCollector.ChildNodes)
			{
				if (xn.NodeType == XmlNodeType.Element)
					lst.Add(xn);
			}
			return lst;
		}

		#endregion

		#region Form editor

		public override void ClearFormEditor(XmlNode xn)
		{
			RemoveAllChildren();
			ItemsChanged();
		}

		/// <summary>
		/// Shows one item section per item of the collector; items of an unknown kind are kept
		/// in the XML but not shown.
		/// </summary>
		public override int LoadFormEditor(XmlNode xnIn)
		{
			m_xnCurrent = xnIn;
			RemoveAllChildren();
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				ItemsChanged();
				return 0;
			}

			XmlNode xnCollector = GetCollectorNode(xnIn, false);
			foreach (XmlNode xnItem in GetItemNodes(xnCollector))
			{
				string sSig = GetItemSignature(xnItem);
				CollapsibleControlWithRemoveButton ctrl = (sSig == null) ? null : GetControlBySignature(sSig);
				if (ctrl == null)
				{
					LogUtils.Log.Write(LogUtils.Log.ll_medium, "No control for item " + xnItem.Name + " of " + CollectorNodeName);
					AddChild(sSig, null);
					continue;
				}
				ctrl.m_bNewControl = false;
				ctrl.m_xnSelectedTreeNodeData = xnIn;
				LoadItemControl(ctrl, xnItem);
				AddChild(sSig, ctrl);
			}
			ItemsChanged();
			return 1;
		}

		/// <summary>
		/// Makes the items of the collector follow the item sections: an item of the same kind
		/// at the same place is saved over, a new one is inserted from the section's DefaultXml,
		/// and items past the last section are deleted. Saving twice gives the same XML.
		/// </summary>
		public override int SaveFormEditor(XmlNode xnIn)
		{
			if (xnIn == null)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
				return 0;
			}

			XmlNode xnCollector = GetCollectorNode(xnIn, ItemControlCount > 0);
			if (xnCollector == null)
				return 1;

			List<XmlNode> lstItems = GetItemNodes(xnCollector);
			int j = 0;
			foreach (ChildEntry ce in m_lstChildren)
			{
				XmlNode xnItem = null;
				if (j < lstItems.Count && GetItemSignature(lstItems[j]) == ce.m_sSignature)
				{
					xnItem = lstItems[j];
					j++;
				}
				else if (ce.m_ctrl != null)
				{
					XmlNode xnNew = CreateDefaultItemNode(ce.m_ctrl, xnCollector.OwnerDocument);
					if (xnNew == null)
						continue;
					xnNew.ParentNode.RemoveChild(xnNew);
					if (j < lstItems.Count)
						xnItem = xnCollector.InsertBefore(xnNew, lstItems[j]);
					else
						xnItem = xnCollector.AppendChild(xnNew);
				}
				if (xnItem == null || ce.m_ctrl == null)
					continue;
				int nRet = ce.m_ctrl.SaveFormEditor(xnItem);
				if (nRet != 1)
					LogUtils.Log.Write(LogUtils.Log.ll_low, "SaveFormEditor failed for " + ce.m_ctrl.GetType().Name + ", nRet = " + nRet);
			}
			for (; j < lstItems.Count; j++)
				xnCollector.RemoveChild(lstItems[j]);
			return 1;
		}

		#endregion

		#region Overrides

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			m_btnAdd.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Add");
			LoadLocalizedResources(new ComponentResourceManager(this.GetType()));
		}

		/// <summary>
		/// The title is followed by the number of items, e.g. "Fields (2)".
		/// </summary>
		protected override string GetTopTextLineDisplayText()
		{
			return base.GetTopTextLineDisplayText() + " (" + ChildItemCount + ")";
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (m_cbSelection != null)
				LayoutAddRow();
		}

		protected override void OnLoad(EventArgs e)
		{
			LayoutAddRow();
			base.OnLoad(e);
			LayoutChildren();
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectionCollapsibleControl));
			this.m_lblAddLabel = new System.Windows.Forms.Label();
			this.m_cbSelection = new System.Windows.Forms.ComboBox();
			this.m_btnAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lblAddLabel
			// 
			resources.ApplyResources(this.m_lblAddLabel, "m_lblAddLabel");
			this.m_lblAddLabel.Name = "m_lblAddLabel";
			// 
			// m_cbSelection
			// 
			this.m_cbSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_cbSelection, "m_cbSelection");
			this.m_cbSelection.Name = "m_cbSelection";
			// 
			// m_btnAdd
			// 
			resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
			this.m_btnAdd.Name = "m_btnAdd";
			this.m_btnAdd.Tag = "ct_add";
			this.m_btnAdd.UseVisualStyleBackColor = true;
			this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
			// 
			// CollectionCollapsibleControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_btnAdd);
			this.Controls.Add(this.m_cbSelection);
			this.Controls.Add(this.m_lblAddLabel);
			this.Name = "CollectionCollapsibleControl";
			this.Controls.SetChildIndex(this.m_lblAddLabel, 0);
			this.Controls.SetChildIndex(this.m_cbSelection, 0);
			this.Controls.SetChildIndex(this.m_btnAdd, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
