using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Handler of CollapsibleControlWithRemoveButton.RemovingSelf.
	/// </summary>
	public delegate void RemovingSelfHandler();

	/// <summary>
	/// Item section of a CollectionCollapsibleControl: a collapsible section with a button that
	/// takes the item out of its collection. DefaultXml is the XML a new item of this kind starts
	/// with.
	/// </summary>
	public class CollapsibleControlWithRemoveButton : CollapsibleControl
	{
		protected System.Windows.Forms.Button m_btnRemove;

		/// <summary>
		/// True when the user has just added the item, false when it was loaded from the XML.
		/// </summary>
		protected internal bool m_bNewControl = false;

		/// <summary>
		/// The node of the tree the collection holding this item edits (the action, trigger...).
		/// </summary>
		protected internal XmlNode m_xnSelectedTreeNodeData = null;

		/// <summary>
		/// Raised when the remove button is clicked, before the collection drops the item.
		/// </summary>
		public event RemovingSelfHandler RemovingSelf;

		public CollapsibleControlWithRemoveButton()
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			m_btnRemove.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Delete");
		}

		protected override void OnLoad(EventArgs e)
		{
			// The title line is drawn to the right edge; the button stays on top of it.
			m_btnRemove.BringToFront();
			base.OnLoad(e);
		}

		private void m_btnRemove_Click(object sender, EventArgs e)
		{
			if (RemovingSelf != null)
				RemovingSelf();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollapsibleControlWithRemoveButton));
			this.m_btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_btnRemove
			// 
			resources.ApplyResources(this.m_btnRemove, "m_btnRemove");
			this.m_btnRemove.Name = "m_btnRemove";
			this.m_btnRemove.Tag = "ct_remove";
			this.m_btnRemove.UseVisualStyleBackColor = true;
			this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
			// 
			// CollapsibleControlWithRemoveButton
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_btnRemove);
			this.Name = "CollapsibleControlWithRemoveButton";
			this.Controls.SetChildIndex(this.m_btnRemove, 0);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
