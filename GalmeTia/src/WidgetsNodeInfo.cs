/*
 * A tree node for the widgets container. It builds one WidgetNodeInfo per direct widget child, and
 * adds an Add widget submenu that lists the site ids of other sso_site entries having pinnable
 * states. A new widget gets a unique id, the chosen site id and the first free default name, and
 * the observer is notified. Pasting accepts one widget or a whole widgets set, optionally renewing
 * ids. The container's own Delete and Cut menu entries are removed.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using core.ApplicationService;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for WidgetsNodeInfo.
	/// </summary>
    public class WidgetsNodeInfo : NormalNodeInfo
	{
        // Counter to track the changes over current widget
        private int ms_nWidgetSerialNo = 0;

        /// <summary>
        /// Loaded in InitGlobalizedStrings and used as the caption of the Add widget menu item.
        /// </summary>
        string m_csAddWidget;

		#region Methods

		/// <summary>
		/// Default Constructor
		/// </summary>
		public WidgetsNodeInfo() : base()
        {
		}

        protected override void InitGlobalizedStrings()
        {
            base.InitGlobalizedStrings();
            m_csAddWidget = ASResourceProvider.GetInstance().GetString("AS_RES_AddWidget");
        }
        #region ITreeNode Members
        /// <summary>
        /// Function returns the text that should be displayed as 
        /// annotation for the node in the file profile explorer
        /// </summary>
        /// <param name="sDisplayText">
        /// Text that should be displayed for the node
        /// </param>
        /// <returns>
        /// Returns 1 if the operation is successfull and a 0 or 
        /// a negative value if any error occurs.
        /// </returns>
        public override int GetNodeText(out String sDisplayText)
		{
			sDisplayText = "widgets";
			return 1;
        }

        public override Boolean IsPasteAllowed(string sSig, ref System.Xml.XmlNode xnAppendUnder)
        {
            // Only the widget and widgets signatures are accepted; xnAppendUnder is left as
            // passed.
            if (sSig == "widget")
            {
                return true;
            }
            else if (sSig == "widgets")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the text into a fragment, then takes the path chosen by the signature of the
        /// fragment's first child. Malformed XML is logged and dropped; any other signature pastes
        /// nothing.
        /// </summary>
        public void PasteToNode(String sNodeXml, Boolean bChangeIds)
        {
            if (this.AttachedXmlNode == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode is null");
                return;
            }
            if (this.AttachedXmlNode.OwnerDocument == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "AttachedXmlNode.OwnerDocument is null");
                return;
            }

            //!Create a widget xml node with outerxml as sNodeXml so that xml contruction engine will not append index string to widget id node
            XmlDocumentFragment xnWidgetFragment = this.AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            try
            {
                xnWidgetFragment.InnerXml = sNodeXml;
            }
            catch (XmlException xmlex)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught xml exception while loading the pasted data as XML. Exception = " + xmlex.ToString());
                return;
            }
            String sSignature = DataUtils.GetSignature(xnWidgetFragment.FirstChild);

            //!Paste widget

            if (sSignature == "widget")
            {
                // A single widget needs a non-empty id attribute; otherwise nothing is pasted.
                XmlNode xnWidgetId = xnWidgetFragment.SelectSingleNode("widget/@id");
                if (xnWidgetId == null || xnWidgetId.Value == null || xnWidgetId.Value.ToString().Length == 0)
                {
                    LogUtils.Log.Write(LogUtils.Log.ll_low, "Invalid widget-id, not pasting");
                    return;
                }
                // With bChangeIds, the ids are renewed in the fragment and the changed fragment is
                // pasted; otherwise the original text is pasted as is.
                if (bChangeIds)
                {
                    DataUtils.ReplaceFragmentWidgetIdsWithNewValues(xnWidgetFragment);
                    base.PasteToNode(xnWidgetFragment.OuterXml);
                }
                else
                {
                    base.PasteToNode(sNodeXml);
                }
            }

            if (sSignature == "widgets")
            {
                if (bChangeIds)
                {
                    DataUtils.ReplaceFragmentWidgetIdsWithNewValues(xnWidgetFragment);

                }
                // Every widget element anywhere in the fragment is pasted on its own under this
                // node, so the incoming widgets element is not nested. For example, <widgets> with
                // two widget children gives two separate pastes.
                XmlNodeList xnWidgetIdList = xnWidgetFragment.SelectNodes("//widget");
                foreach (XmlNode xn in xnWidgetIdList)
                {
                    base.PasteToNode(xn.OuterXml);
                }

            }


        }


        public override Boolean PasteToNode(string sNodeXml)
        {
            // Always renews ids and reports true, whatever the paste did.
            PasteToNode(sNodeXml, true);
            return true;
        }
        #endregion

		#endregion

		#region Properties

		#region NormalNodeInfo Overrides

		/// <summary>
		/// Initializes the visual descendants of the node
		/// </summary>
		/// <returns>
		/// Status of the function : null -> Error, 1 -> Success
		/// </returns>
		protected override Int32 InitDescendents()
		{
			// Only direct widget children get a node; each one is initialized with this node as
			// its parent. The method always reports success.
			XmlNodeList xnl = AttachedXmlNode.SelectNodes("./widget");
            WidgetNodeInfo ni;
			foreach(XmlNode xn in xnl)
			{
				ni = new WidgetNodeInfo();
				ni.Init(this, xn, m_oSubject, m_oObserver);
			}

			return (Int32)VarConstants.RetVal_Success;
		}
		
        public override void GetPrependMenuItems(out ArrayList alItems)
        {
            MenuItem mi = new MenuItem();
            mi.Index = 0;
            mi.Text = m_csAddWidget;

            MenuItem mii;

            // The current site id comes from the nearest ancestor storage_template_id_value_pair;
            // it stays "" when there is none.
            XmlNode oTempNode = AttachedXmlNode.SelectSingleNode("ancestor::storage_template_id_value_pair/id");
            String sAppId = "";
            if (oTempNode != null)
            {
                sAppId = oTempNode.InnerText;
            }

            //! Not 100% sure if this xpath will be free of spaces and line feeds in all situations
            XmlNodeList oProfileNodeList = AttachedXmlNode.SelectNodes("ancestor::all_data/sso_site[storage_template_id_value_pair[id!=\"" + sAppId + "\"]/value/sso_support/state_engine_sso_support/states/state[can_be_pinned]]/storage_template_id_value_pair/id");
            foreach (XmlNode oProfileNode in oProfileNodeList)
            {
                // Blank ids are skipped; the Tag holds the id for AddWidgetHandler.
                if (oProfileNode != null && oProfileNode.InnerText != null && oProfileNode.InnerText.Trim().Length != 0)
                {
                    mii = new MenuItem();
                    mii.Index = 0;
                    mii.Text = oProfileNode.InnerText;
                    mii.Tag = oProfileNode.InnerText;
                    mii.Click += new EventHandler(AddWidgetHandler);
                    mi.MenuItems.Add(mii);
                }
            }

            MenuItem miSep = new MenuItem();
            miSep.Index = 0;
            miSep.Text = "-";

            // The result is only the Add widget item and a separator; no base items are added.
            alItems = new ArrayList();
            alItems.Add(mi);
            alItems.Add(miSep);
        }

        void AddWidgetHandler(object sender, EventArgs e)
        {
            MenuItem oTmpMenu = sender as MenuItem;
            if (oTmpMenu == null)
                return;
            // The profile id comes from the clicked item's Tag.
            AddWidget(oTmpMenu.Tag as String);
        }
		
        protected override void OnBeforeShowMenu()
        {
            base.OnBeforeShowMenu();
			// Removes the Delete and Cut entries after the base menu is built.
			this.RemoveMenuWithText(this.m_csDelete, 1);
            this.RemoveMenuWithText(this.m_csCut, 1);

        }

        /// <summary>
        /// Builds the widget XML for the given profile, appends it under this node, creates its
        /// node, notifies the observer and returns the widget id.
        /// </summary>
        public String AddWidget(String sProfileId)
        {
            WidgetNodeInfo ni = new WidgetNodeInfo();
            XmlDocumentFragment xdf = AttachedXmlNode.OwnerDocument.CreateDocumentFragment();
            XmlNode oWidgetNode;
            String sWidgetId = GetWidgetNodeXML(sProfileId);
            xdf.InnerXml = sWidgetId;

            oWidgetNode = AttachedXmlNode.AppendChild(xdf);

            ni.Init(this, oWidgetNode, m_oSubject, m_oObserver);
            m_oObserver.Notify(AttachedXmlNode, (Boolean)false, m_nCookie, null);
            return ni.WidgetId;
        }

        private String GetWidgetNodeXML(String sProfileId)
        {
            String sWidgetId;

            // For example, profile "P1", unique id U and the second free name give <widget id="U"
            // sso_site_id="P1"><widget_name>(AS_RES_NewWidget text) 2</widget_name></widget>.
            String sstrWidgetName = GetDefaultNodeName();
            sWidgetId = "<widget id=\"";
            sWidgetId += DataUtils.GetUniqueId();
            sWidgetId += "\" sso_site_id=\"";
            sWidgetId += sProfileId;
            sWidgetId += "\">";

            sWidgetId += "<widget_name>" + sstrWidgetName + "</widget_name>";

            sWidgetId += "</widget>";

            return sWidgetId;
        }

        #endregion

        #region StateEngine Helpers

        protected void GetDefaultNodeXML(out String sXml)
        {
            // The default widget has an empty sso_site_id.
            sXml = GetWidgetNodeXML("");
        }

        protected String GetDefaultNodeName()
        {
            // Check for unique node name
            XmlNode oTempNode;
            // Tries numbers from 1 up until no direct widget child has that name. For example,
            // with names 1 and 2 taken, it returns the AS_RES_NewWidget text followed by " 3".
            int nCtr = 1;
            while (true)
            {
                oTempNode = AttachedXmlNode.SelectSingleNode(@"widget/widget_name[.=""" + ASResourceProvider.GetInstance().GetString("AS_RES_NewWidget") + @" " + nCtr.ToString() + @"""]");
                if (oTempNode == null)
                {
                    return ASResourceProvider.GetInstance().GetString("AS_RES_NewWidget") + @" " + nCtr.ToString();
                }
                else
                {
                    nCtr++;
                }
            }
        }

        private int GetNextGenSerialNo()
        {
            ms_nWidgetSerialNo++;
            return ms_nWidgetSerialNo;
        }

        internal void SelectNextItemOfWidget(string sStateId)
        {
            // The parameter holds a widget id. It selects the widget after the one whose id
            // attribute matches; the false in the previous-item call selects the one before.
            SelectItemWithXPath("widget", "@id", sStateId, true, NodeRepType.nrt_widget);
        }


        internal void SelectPreviousItemOfWidget(string sStateId)
        {
            SelectItemWithXPath("widget", "@id", sStateId, false, NodeRepType.nrt_widget);
        }

		#endregion
		#endregion
	}
}
