/*
 * Editors for one input parameter stored as an XML element with an id attribute plus description
 * and display_name children. Besides loading and saving those fields, the editor keeps matching
 * param entries in pinned_state elements in step with the id. An entry is added when a new control
 * loads, renamed when the user edits the id, and deleted when the control removes itself. Every
 * lookup is scoped to widgets of the enclosing SSO and to the state that owns the selected node.
 * Two subclasses supply the header text, element name and default XML for their kind of parameter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_input_param.
	/// </summary>
	public class UC_input_param : CollapsibleControlWithRemoveButton
	{
		protected System.Windows.Forms.TextBox m_txtDescription;
		protected System.Windows.Forms.Label m_lblRegex;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.TextBox m_txtDisplayName;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox m_txtId;
        /// <summary>
        /// Id text captured when the id box gains focus; the leave handler compares against it to
        /// detect a rename and passes it as the old id.
        /// </summary>
        protected string m_sId;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public UC_input_param()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected new void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_input_param));
			this.m_txtDescription = new System.Windows.Forms.TextBox();
			this.m_lblRegex = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_txtDisplayName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_txtId = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
			this.SuspendLayout();
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.Tag = "ct_description";
			// 
			// m_lblRegex
			// 
			resources.ApplyResources(this.m_lblRegex, "m_lblRegex");
			this.m_lblRegex.Name = "m_lblRegex";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_txtDisplayName
			// 
			resources.ApplyResources(this.m_txtDisplayName, "m_txtDisplayName");
			this.m_txtDisplayName.Name = "m_txtDisplayName";
			this.m_txtDisplayName.Tag = "ct_display_name";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// m_txtId
			// 
			resources.ApplyResources(this.m_txtId, "m_txtId");
			this.m_txtId.Name = "m_txtId";
			this.m_txtId.Tag = "ct_id";
            this.m_txtId.Leave += new System.EventHandler(this.m_txtId_LeaveFocus);
            this.m_txtId.Enter += new System.EventHandler(this.m_txtId_EnterFocus);
			// 
			// UC_input_param
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_txtId);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_txtDisplayName);
			this.Controls.Add(this.m_lblRegex);
			this.Controls.Add(this.m_txtDescription);
			this.Name = "UC_input_param";
			resources.ApplyResources(this, "$this");
			this.Tag = "pn_base_sso_item";
			this.Controls.SetChildIndex(this.m_txtDescription, 0);
			this.Controls.SetChildIndex(this.m_lblRegex, 0);
			this.Controls.SetChildIndex(this.m_txtDisplayName, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_txtId, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.m_gbLine, 0);
			this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
			this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
			this.Controls.SetChildIndex(this.m_pbExpanded, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Returns 1 only when the base check returns 1 and the node has a child element; in that
        /// case acc_data_item_id is ensured under that child, and the out node is not used.
        /// Otherwise it returns 0, logging only when the base call failed.
        /// </summary>
        public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			int iRet = base.CheckAndNormalizeXml(xnIn);
            if (iRet == 1)
            {
                XmlNode xnParam = xnIn.SelectSingleNode("child::*");
                if (xnParam != null)
                {
                    //<input_param id="ctlID">
                    //  <child_item>
                    //    <description></description>
                    //    <display_name></display_name>
                    //    <acc_data_item_id></acc_data_item_id>
                    //  </child_item>
                    //</input_param>
                    XmlNode xnTmp;
                    DataUtils.CheckAndAppendElement(xnParam, "acc_data_item_id", out xnTmp);
                    return 1;
                }
                return 0;
            }

            LogUtils.Log.Write(LogUtils.Log.ll_low, "Base's call failed");
            return 0;
		}

		/// <summary>
		/// Empty here; the subclasses below return the element name of their parameter kind.
		/// </summary>
		protected virtual string NodeItem
		{
			get
			{
				return "";
			}
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Clear all controls, except for the ones overriden by derived classes
			m_txtDescription.Text = "";
			m_txtDisplayName.Text = "";
			m_txtId.Text = "";
			base.ClearFormEditor(xn);
		}

        /// <summary>
        /// Reads description, display_name and the id attribute from the first child element of
        /// xnIn.
        /// </summary>
        public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadTextBoxWithXmlNode(m_txtDescription, xnIn, "./child::*/description");
			LoadTextBoxWithXmlNode(m_txtDisplayName, xnIn, "./child::*/display_name");
			LoadTextBoxWithXmlNode(m_txtId, xnIn, "./child::*/@id");

            // Runs after m_txtId is filled, because the loaded id is what gets seeded into the
            // pinned states.
            if (m_bNewControl)
            {
                AddParameterIdReferences(m_txtId.Text);
            }

            // Hooks the cleanup that deletes this id's pinned-state params when the control
            // removes itself.
            RemovingSelf += RemovingSelfImpl;

			return base.LoadFormEditor(xnIn);
		}

        /// <summary>
        /// Renames references only if the user edited the box and the text differs from the value
        /// captured on entry, then records the new value so a later edit renames from it. Example:
        /// enter with "p1", type "p2", leave: params with id p1 in matching pinned states become
        /// p2.
        /// </summary>
        private void m_txtId_LeaveFocus(Object send, EventArgs e)
        {
            if (m_txtId.Modified && !m_txtId.Text.Equals(m_sId))
            {
                UpdateParameterIdReferences(m_sId, m_txtId.Text);
                m_sId = m_txtId.Text;
            }
        }

        /// <summary>
        /// Captures the starting id and resets Modified so that only edits made during this focus
        /// count when the box is left.
        /// </summary>
        private void m_txtId_EnterFocus(Object send, EventArgs e)
        {
            m_sId = m_txtId.Text;
            m_txtId.Modified = false;
        }

        private void RemovingSelfImpl()
        {
            RemoveParameterIdReferences(m_txtId.Text);
        }

        /// <summary>
        /// The three fields are written under the first child only when the id is non-empty; the
        /// base save runs either way.
        /// </summary>
        public override int SaveFormEditor(XmlNode xnIn)
		{
            // don't save when the box is empty. This is not allowed!
            if (m_txtId.Text.Length > 0)
            {
                SaveTextBoxWithXmlNode(m_txtDescription, xnIn, "./child::*", "description", "");
                SaveTextBoxWithXmlNode(m_txtDisplayName, xnIn, "./child::*", "display_name", "");
                SaveTextBoxWithXmlAttrib(m_txtId, xnIn, "./child::*", "id", "");
            }

			return base.SaveFormEditor(xnIn);
		}

        /// <summary>
        /// For each widget id in the parent SSO, selects the id attributes of params equal to the
        /// old id inside pinned_state elements matching that widget and ParentStateId, and
        /// overwrites them with the new id. Ids are placed into the XPath between single quotes.
        /// With no selected node nothing changes.
        /// </summary>
        private void UpdateParameterIdReferences(string sPrevParamId, string sNewParamId)
        {
            if (m_xnSelectedTreeNodeData == null)
            {
                return;
            }

            // dynamic widgets may use this parameter when pinned into an sso.
            string sParentStateId = ParentStateId;

            XmlNodeList xnlWidgetIds = GetWidgetIdReferences();
            if (xnlWidgetIds != null)
            {
                string widgetId = "";
                XmlNodeList pinnedStateParamIdNodes=null;

                foreach (XmlNode xnWidgetId in xnlWidgetIds)
                {
                    widgetId = xnWidgetId.Value;
                    pinnedStateParamIdNodes = m_xnSelectedTreeNodeData.OwnerDocument.SelectNodes("all_data/sso_site/descendant::states/state/pinned_states/pinned_state[@widget_id='" + widgetId + "' and @state_id='" + sParentStateId + "']/params/param[@id='" + sPrevParamId + "']/@id");
                    if (pinnedStateParamIdNodes != null)
                    {
                        foreach (XmlNode xnPinnedStateParamIdNode in pinnedStateParamIdNodes)
                        {
                            xnPinnedStateParamIdNode.Value = sNewParamId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each pinned_state matching a widget of the parent SSO and ParentStateId, ensures a
        /// params element, appends a param built from ParamFrom's default XML and sets its id
        /// attribute. No check for an existing param with the same id is made, so each call appends
        /// another one.
        /// </summary>
        private void AddParameterIdReferences(string sParamId)
        {
            if (m_xnSelectedTreeNodeData == null)
            {
                return;
            }

            // dynamic widgets may use this parameter when pinned into an sso.
            string sParentStateId = ParentStateId;

            XmlNodeList xnlWidgetIds = GetWidgetIdReferences();
            if (xnlWidgetIds != null)
            {
                XmlNodeList pinnedStateNodes=null;
                foreach (XmlNode xnWidgetId in xnlWidgetIds)
                {
                    string widgetId = xnWidgetId.Value;
                    pinnedStateNodes = m_xnSelectedTreeNodeData.OwnerDocument.SelectNodes("all_data/sso_site/descendant::states/state/pinned_states/pinned_state[@widget_id='" + widgetId + "' and @state_id='" + sParentStateId + "']");
                    foreach (XmlNode xnPinnedState in pinnedStateNodes)
                    {
                        XmlNode xnParams=null;
                        DataUtils.CheckAndAppendElement(xnPinnedState, "params", out xnParams);

                        // default structure from ParamFrom().DefaultXml will be placed here.
                        XmlDocumentFragment xdfChildItem = xnParams.OwnerDocument.CreateDocumentFragment();
                        xdfChildItem.InnerXml = (string)(new ParamFrom()).DefaultXml;
                        XmlNode xnNewParam = xnParams.AppendChild(xdfChildItem);
                        // Relies on the appended default XML carrying an id attribute on the
                        // returned node.
                        xnNewParam.SelectSingleNode("@id").Value = sParamId;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every param with this id from matching pinned states; the params element stays
        /// even when it becomes empty.
        /// </summary>
        private void RemoveParameterIdReferences(string sParamId)
        {
            if (m_xnSelectedTreeNodeData == null)
            {
                return;
            }

            // dynamic widgets may use this parameter when pinned into an sso.
            string sParentStateId = ParentStateId;

            XmlNodeList xnlWidgetIds = GetWidgetIdReferences();
            if (xnlWidgetIds != null)
            {
                string widgetId = "";
                XmlNodeList pinnedStateParamIdNodes=null;

                foreach (XmlNode xnWidgetId in xnlWidgetIds)
                {
                    widgetId = xnWidgetId.Value;
                    pinnedStateParamIdNodes = m_xnSelectedTreeNodeData.OwnerDocument.SelectNodes("all_data/sso_site/descendant::states/state/pinned_states/pinned_state[@widget_id='" + widgetId + "' and @state_id='" + sParentStateId + "']/params/param[@id='" + sParamId + "']");
                    if (pinnedStateParamIdNodes != null)
                    {
                        foreach (XmlNode xnPinnedStateParamIdNode  in pinnedStateParamIdNodes)
                        {
                            xnPinnedStateParamIdNode.ParentNode.RemoveChild(xnPinnedStateParamIdNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the id attributes of widgets whose sso_site_id equals the id text of a
        /// storage_template_id_value_pair ancestor above the selected node's parent. If no such id
        /// exists, sSsoId stays empty and only widgets with an empty sso_site_id match. Returns
        /// null when nothing is selected, which the callers treat as no widgets.
        /// </summary>
        private XmlNodeList GetWidgetIdReferences()
        {
            if (m_xnSelectedTreeNodeData == null)
            {
                return null;
            }

            // get the widgets only in parent SSO
            string sSsoId = "";
            XmlNode xnSsoIdInBag = m_xnSelectedTreeNodeData.SelectSingleNode("parent::*/ancestor::storage_template_id_value_pair/id");
            if (xnSsoIdInBag != null)
            {
                sSsoId = xnSsoIdInBag.InnerText;
            }

            return m_xnSelectedTreeNodeData.OwnerDocument.SelectNodes("all_data/sso_site/descendant::widgets/widget[@sso_site_id='" + sSsoId + "']/@id");
        }

        /// <summary>
        /// Id attribute of the selected node's grandparent, matched against state_id of pinned
        /// states; empty when nothing is selected or the attribute is missing.
        /// </summary>
        private string ParentStateId
        {
            get
            {
                if (m_xnSelectedTreeNodeData ==null)
                {
                    return "";
                }

                string sParentStateId = "";
                XmlNode xnParentStateId = m_xnSelectedTreeNodeData.SelectSingleNode("parent::*/parent::*/@id");
                if (xnParentStateId != null)
                {
                    sParentStateId = xnParentStateId.Value;
                }
                return sParentStateId;
            }
        }
    }

    /// <summary>
    /// Account data bag variant: header text comes from a resource string, and the default XML
    /// wraps an account_data_bag_param with an empty id in input_param.
    /// </summary>
    internal class  UC_account_data_bag_param : UC_input_param
    {
        protected override string NodeItem
        {
            get
            {
                return "account_data_bag_param";
            }
        }

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_AccountDataBag"));
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<input_param><account_data_bag_param id=\"\">";
				sDefaultXml += "</account_data_bag_param></input_param>";
				return sDefaultXml;
			}
		}
    }

    /// <summary>
    /// Property store item variant, built the same way as the account data bag variant with its own
    /// resource string and element name.
    /// </summary>
    internal class  UC_property_store_item_param : UC_input_param
    {
        protected override string NodeItem
        {
            get
            {
                return "property_store_item_param";
            }
        }

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();
			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_PropertyStoreItem"));
		}

		public override string DefaultXml
		{
			get
			{
				string sDefaultXml = "<input_param><property_store_item_param id=\"\">";
				sDefaultXml += "</property_store_item_param></input_param>";
				return sDefaultXml;
			}
		}
    }
}
