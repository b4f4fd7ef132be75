/*
 * List view of XML data items that is both a subject watched by an outer observer and an observer
 * of its own list items. Update takes a base node, rebuilds the list from the nodes matched by the
 * derived class's XPath, and pairs each ListViewItem with a ListItemData in m_dItems. Selecting
 * one item hands its data object to m_oSubjectForListItems as that subject's observer. The context
 * menu and the public DeleteSelected, SaveSelectedToFile and UploadSelectedToIMS work on the
 * selected nodes plus the dependents a derived class adds in GetDependentData. After adding or
 * deleting, the view notifies its observer with the whole base node. SetObserver and
 * SetSubjectForListItems must be called before these paths run, because they use both references
 * without null checks.
 */
#region Imported Types
using LogUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
#endregion


namespace GalmeTia
{
    /// <summary>
    /// Summary description for DataListViewBase.
    /// </summary>
    public class DataListViewBase : GalmeTia.BidiControl, GalmeTia.IObserver, GalmeTia.ISubject, GalmeTia.IListControlSupport
    {
        /// <summary>
        /// Cookie returned when this view attached to its observer. It is sent back in every Notify
        /// so the observer can tell which subject changed; it stays -1 until SetObserver runs.
        /// </summary>
        protected int m_nCookie = -1;
        /// <summary>
        /// Base node last passed to Update. New items are appended to it, and it is the node sent
        /// in every notification.
        /// </summary>
        protected XmlNode m_xnBase = null;

        /// <summary>
        /// Maps each row to its data object. Every row added by CreateNewListItem is entered here,
        /// and the lookups below use the indexer, which throws for a row that is missing.
        /// </summary>
        protected Dictionary<ListViewItem, ListItemData> m_dItems = new Dictionary<ListViewItem, ListItemData>();

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ListView m_lbBaseData;
		private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        protected ObserverImpl m_oObsImpl = null;
        protected IObserver m_oObserver = null;

        /// <summary>
        /// Menu direction follows the installed language at construction time only.
        /// </summary>
        protected ContextMenu m_cmList = new ContextMenu() { RightToLeft = ASConfig.InstalledLangIsRtl() ? RightToLeft.Yes : RightToLeft.No };

        private int m_nCurSerialNo = 0;

        private ISubject m_oSubjectForListItems = null; // use when the items in this view/list acts as subject 

        /// <summary>
        /// Collects the XML of the selected rows only, without dependents; rows whose data has no
        /// XML are skipped.
        /// </summary>
        private List<XmlNode> GetSelectedData()
        {
            List<XmlNode> liDataXml = new List<XmlNode>();

            ListItemData lidCur;

            foreach (ListViewItem lviCur in m_lbBaseData.SelectedItems)
            {
                lidCur = m_dItems[lviCur];
                if (lidCur != null && lidCur.CurrentXml != null)
                {
                    liDataXml.Add(lidCur.CurrentXml);
                }
            }

            return liDataXml;
        }

        protected enum DataActionTypes { Save, Delete, Upload };
        /// <summary>
        /// Selected nodes come first, in selection order, then dependents in the order
        /// GetDependentData added them, with each node listed at most once.
        /// </summary>
        private List<XmlNode> GetSelectedAndDependentData(DataActionTypes eAction)
        {
            List<XmlNode> liDepDataXml = new List<XmlNode>();
            List<XmlNode> liSelectedDataXml = new List<XmlNode>();
            List<XmlNode> liToRetDataXml = new List<XmlNode>(); // take out common elements from these


            ListItemData lidCur;

            //
            // Step 1 : Get dependent + selected nodes
            //
            foreach (ListViewItem lviCur in m_lbBaseData.SelectedItems)
            {
                lidCur = m_dItems[lviCur];
                if (lidCur != null && lidCur.CurrentXml != null)
                {
                    liSelectedDataXml.Add(lidCur.CurrentXml);

                    // The dependents list is shared across all selected rows, so the same
                    // dependent can be added more than once and is removed by step 2.
                    GetDependentData(lidCur.CurrentXml, liDepDataXml, eAction);
                }
            }


            //
            // Step 2 : Remove duplicates
            // Insert in the following order ie. selected first, then dependents.
            //
            Dictionary<XmlNode, int> dHasSeen = new Dictionary<XmlNode, int>();
            // The dictionary serves as a seen-set; the stored value is never read. For example,
            // selecting A and B where A depends on B gives selected [A, B] and dependents [B],
            // which returns [A, B].
            int nVal = 0;
            foreach (XmlNode xnCur in liSelectedDataXml)
            {
                if ( !dHasSeen.TryGetValue(xnCur, out nVal) )
                {
                    dHasSeen[xnCur] = 1;
                    liToRetDataXml.Add(xnCur);
                }
            }
            foreach (XmlNode xnCur in liDepDataXml)
            {
                if ( !dHasSeen.TryGetValue(xnCur, out nVal) )
                {
                    dHasSeen[xnCur] = 1;
                    liToRetDataXml.Add(xnCur);
                }
            }

            return liToRetDataXml;
        }

        #region context menu handlers
        public void DeleteSelected()
        {
            ConMenuDeleteHandler(null, null);
        }

        public void SaveSelectedToFile()
        {
            ConMenuSaveToFileHandler(null, null);
        }

        public void UploadSelectedToIMS()
        {
            ConMenuUploadHandler(null, null);
        }

        /// <summary>
        /// Deletion covers the selected nodes and their Delete dependents, so removing an item can
        /// also remove data that belongs only to it.
        /// </summary>
        private void ConMenuDeleteHandler(object sender, System.EventArgs e)
        {
            //
            // First get the XML (and dependent xml) that needs to be deleted
            //
            List<XmlNode> liXml = GetSelectedAndDependentData(DataActionTypes.Delete);

            // One node with IMS origin is enough to route the whole batch through the IMS prompt.
            DataUtils.Origin eOrg;
            bool bToDeleteFromIMS = false;
            foreach (XmlNode xnCur in liXml)
            {
                DataUtils.GetNodeOriginType(xnCur, out eOrg);
                if (eOrg == DataUtils.Origin.or_ims)
                {
                    bToDeleteFromIMS = true;
                    break;
                }
            }



            // With IMS nodes present: OK deletes them from IMS and keeps that call's result, No
            // means delete locally only (result 1), and any other answer leaves 0, so nothing is
            // removed locally.
            int nRet = 1;
            if (bToDeleteFromIMS)
            {
                nRet = 0;

                UserMessages.UserMsgRet ret = UserMessages.DoDeleteFromIMSEx();
                if (ret == UserMessages.UserMsgRet.umr_ok)
                {
                    nRet = DataUtils.DeleteFromIMS(liXml);
                }
                if (ret == UserMessages.UserMsgRet.umr_no)
                {
                    nRet = 1;
                }
            }

            if (nRet == 1) // either there was no request from IMS to delete or the IMS deletion succeeded
            {
                // delete from local Xml
                foreach (XmlNode xnCur in liXml)
                {
                    // Nodes already removed together with an earlier parent in the list have no
                    // parent here and are skipped.
                    if (xnCur.ParentNode != null)
                    {
                        xnCur.ParentNode.RemoveChild(xnCur);
                    }
                }
            }

            // The notification is sent even when nothing was removed. Cookie -1 does not match
            // this view's own cookie.
            m_oObserver.Notify(m_xnBase, false, -1, null);

            //
            // This will result in an update being called
            //
        }

        /// <summary>
        /// Public so it can also be called with null arguments from UploadSelectedToIMS.
        /// </summary>
        public void ConMenuUploadHandler(object sender, System.EventArgs e)
        {
            //
            // 0. Sync with all the selected
            //
            SyncSelectedItemsWithObserver();



            //
            // 1. First get the XML (and dependent xml) that needs to be uploaded
            //
            List<XmlNode> liXml = GetSelectedAndDependentData(DataActionTypes.Upload);
            //
            // 1.1 Show confirmation
            //
            if (UserMessages.IsUploadConfirmed())
            {
                //
                // 1.2 call DataUtils for uploading
                //

                DataUtils.UploadNodesToIms(liXml, true);
            }
        }

        /// <summary>
        /// Rows whose data has no XML are not synced; a row missing from m_dItems throws here.
        /// </summary>
        private void SyncSelectedItemsWithObserver()
        {
            ListItemData lidCur;

            foreach (ListViewItem lviCur in m_lbBaseData.SelectedItems)
            {
                lidCur = m_dItems[lviCur];
                if (lidCur != null && lidCur.CurrentXml != null)
                {
                    lidCur.SyncWithObserver();
                }
            }
        }

        /// <summary>
        /// Called with null arguments by SaveSelectedToFile; the sender and event arguments are not
        /// used.
        /// </summary>
        private void ConMenuSaveToFileHandler(object sender, System.EventArgs e)
        {
            //
            // 0. Sync with all the selected
            //
            SyncSelectedItemsWithObserver();



            // 1. First get the XML that needs to be saved. Create a new XML
            List<XmlNode> liXml = GetSelectedAndDependentData(DataActionTypes.Save);

            // The export gets its own document with an all_data root. Each node must be imported
            // before it is appended, because AppendChild rejects nodes from another document.
            XmlDocument xmlSaveDoc = new XmlDocument();
            xmlSaveDoc.LoadXml("<all_data/>");

            XmlNode xnSave;
            foreach (XmlNode xnCur in liXml)
            {
                xnSave = xmlSaveDoc.ImportNode(xnCur, true);
                xmlSaveDoc.DocumentElement.AppendChild(xnSave);
            }

            //
            // 3. Get a file name to save
            //
            SaveFileDialog sfd = new SaveFileDialog();
            // The default extension is added when the user types a name without one.
            sfd.DefaultExt = "eas";
            sfd.Filter = "AccessStudio file (*.eas)|*.eas|Xml File (*.xml)|*.xml";

            // Write failures are logged only, and the user sees no message. The dialog is not
            // disposed here.
            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    xmlSaveDoc.Save(sfd.FileName);
                }
            }
            catch (System.Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while writing to file = " + sfd.FileName + " Exception = " + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// The designer-built controls must exist before the images are flipped and the menu is
        /// built.
        /// </summary>
        public DataListViewBase()
		{            
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            //
            // For RTL, adjust imagelist
            //
            if (ASConfig.InstalledLangIsRtl())
            {
                // Mirrors each icon horizontally for right-to-left languages. Each image is
                // assigned back to the list so the flipped copy is stored.
                for (int i = 0; i < imageList1.Images.Count; i++)
                {
                    Image image = imageList1.Images[i];
                    image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    imageList1.Images[i] = image;
                }
            }

			//
			// Create the context menu
			//
			m_oObsImpl = new ObserverImpl();

			MenuItem miCur = new MenuItem();
			miCur.Text = ASResourceProvider.GetInstance().GetString("AS_RES_Delete");
			miCur.Click+=new EventHandler(ConMenuDeleteHandler);

			MenuItem miUpload = new MenuItem();
			miUpload.Text = ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMS");
			miUpload.Click += new EventHandler(ConMenuUploadHandler);

            // A menu item whose text is "-" is shown by WinForms as a separator.
            MenuItem miSep = new MenuItem();
			miSep.Text = "-";
				
			MenuItem miSaveFile = new MenuItem();
			miSaveFile.Text = ASResourceProvider.GetInstance().GetString("AS_RES_SaveToFile");
			miSaveFile.Click += new EventHandler(ConMenuSaveToFileHandler);
				
			// Menu order is Upload, Save to file, separator, Delete, which differs from the order
			// the items are created above.
			m_cmList.MenuItems.Add(miUpload);
			m_cmList.MenuItems.Add(miSaveFile);
			m_cmList.MenuItems.Add(miSep);
			m_cmList.MenuItems.Add(miCur);
		}

		/// <summary>
		/// Both collections are cleared together to keep every row paired with its data object.
		/// </summary>
		private void ClearList()
        {
            m_dItems.Clear();
			m_lbBaseData.Items.Clear();
		}

        #region Observer
        /// <summary>
        /// Pre-increments, so the first number handed out is 1. It is never reset, not even by
        /// Update.
        /// </summary>
        protected int GetNextGenSerialNo()
        {
            m_nCurSerialNo ++;
            return m_nCurSerialNo;
        }

        /// <summary>
        /// Derived classes must override this. The base returns an empty string, which SelectNodes
        /// in Update rejects.
        /// </summary>
        protected virtual string GetXPathForDataSelection()
        {
            Log.Write(Log.ll_low, "This function should not have been called");
            return "";
        }

        /// <summary>
        /// Rebuilds the whole list on each call; rows and their data objects from the previous base
        /// node are discarded, not updated.
        /// </summary>
        public virtual int Update(XmlNode xn, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            if (xn == null)
            {
                Log.Write(Log.ll_low, "Passed a null XML");
                return 0;
            }

            m_xnBase = xn;
            
            ClearList();

            XmlNodeList xnl = xn.SelectNodes( GetXPathForDataSelection() );

            // With no rows to show, the subject for list items is updated with null so it does not
            // keep showing data from the previous list.
            if (xnl.Count == 0 && m_oSubjectForListItems != null)
            {
                m_oSubjectForListItems.Update(null, lstModifiedDataHint);
            }

            foreach (XmlNode xnCur in xnl)
            {
                // Rows are added without selecting them, so no selection events fire until the
                // block below.
                CreateNewListItem(xnCur, false);
            }
            
            
            // Setting Selected raises OnItemSelectionChanged, which binds the first row's data to
            // the subject for list items and refreshes it.
            if (m_lbBaseData.Items.Count > 0)
            {
                // Don't generate selection event....toggle it
				m_lbBaseData.SelectedItems.Clear();
                m_lbBaseData.Items[0].Selected = true;
            }

            return 1;
        }


        /// <summary>
        /// Factory that derived classes override to supply their own ListItemData subtype for each
        /// row.
        /// </summary>
        protected virtual ListItemData GetListItemDataPrototype()
        {
            return new ListItemData();
        }

        /// <summary>
        /// Deselecting and reselecting the first selected row makes OnItemSelectionChanged sync it
        /// and then bind and refresh it again.
        /// </summary>
        protected void ResetSelection()
        {
			// Toggle the current selected item
			if (m_lbBaseData.SelectedItems.Count > 0)
			{
				ListViewItem li = m_lbBaseData.SelectedItems[0];
				m_lbBaseData.SelectedItems.Clear();
				li.Selected = true;
			}
        }

        /// <summary>
        /// -1 means no icon is assigned, and the row keeps its default image index.
        /// </summary>
        protected virtual int GetDisplayImageIndex(XmlNode xn)
        {
            return -1;
        }

        /// <summary>
        /// The data object is linked to its row and loaded with the node before the row is added to
        /// the list or the dictionary.
        /// </summary>
        private int CreateNewListItem(XmlNode xnIn, bool bSelect)
        {
            ListItemData lidCur = GetListItemDataPrototype();
            
            ListViewItem lviCur = new ListViewItem();
            lidCur.AttachedListViewItem = lviCur;

            int nImageIndex = GetDisplayImageIndex(xnIn);
            if (nImageIndex != -1)
            {
                lviCur.ImageIndex = nImageIndex;
            }

            // An empty hint list is passed because the node is being loaded fresh.
            lidCur.Update(xnIn, new List<DataUtils.ModifiedDataHints>());
			// This view becomes the item's observer, so item notifications reach Notify below.
			lidCur.SetObserver(this);

            m_lbBaseData.Items.Add(lviCur);

            // Each ListViewItem is newly created, so the key is never a duplicate.
            m_dItems.Add(lviCur, lidCur);

            if (bSelect)
            {
                m_lbBaseData.SelectedItems.Clear();
                // Mono leaves the items of a list not shown yet out of SelectedItems, so they are
                // deselected one by one too.
                foreach (ListViewItem lviSelected in m_lbBaseData.Items)
                {
                    lviSelected.Selected = false;
                }
                lviCur.Selected = true;
            }

            return 1;
        }

        /// <summary>
        /// Besides storing the observer, this attaches the view to it, and the cookie written back
        /// identifies this view in later notifications.
        /// </summary>
        public void SetObserver(IObserver oObserver)
        {
            m_oObserver = oObserver;
            oObserver.Attach(this, ref m_nCookie);
        }

		public int SyncWithObserver()
        {
            // Lets every subject attached to this view push its pending changes.
            m_oObsImpl.SyncSubjects();
            return 1;
        }

		public int Attach(ISubject oSub, ref int nCookie)
        {
            return m_oObsImpl.Attach(oSub, ref nCookie);
        }

		public int Detach(int nCookie)
        {
            return m_oObsImpl.Detach(nCookie);
        }

		/// <summary>
		/// Item notifications are forwarded upward as a change of the whole base node with this
		/// view's own cookie; the node, merge flag and cookie received are not passed on.
		/// </summary>
		public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<DataUtils.ModifiedDataHints> lstModifiedDataHint)
        {
            return m_oObserver.Notify(m_xnBase, false, m_nCookie, lstModifiedDataHint);
        }
        #endregion
        #region Derived helper functions
        /// <summary>
        /// Hook for derived classes to add nodes the given node depends on, per action. The base
        /// adds nothing.
        /// </summary>
        protected virtual void GetDependentData(XmlNode xnCur, List<XmlNode> liDepDataXml, DataActionTypes eAction)
        {        
        }
        #endregion

        private void ShowContextMenu(System.Drawing.Point pt)
        {
			// Nothing is shown if a derived class has emptied the menu.
			if (m_cmList.MenuItems.Count > 0)
			{
				m_cmList.Show(this, pt);
			}
        }

        public void SetSubjectForListItems(ISubject oSub)
        {
            m_oSubjectForListItems = oSub;
        }

        /// <summary>
        /// Raised for each row whose selection changes, including those changed in code in Update,
        /// ResetSelection and CreateNewListItem.
        /// </summary>
        private void OnItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            // A row losing selection writes its edits back before another row is bound.
            if (e.IsSelected == false)
            {
                m_dItems[e.Item].SyncWithObserver();
            }
            // During multi-selection the subject stays bound to the data of the first selected
            // row.
            if (e.IsSelected && m_lbBaseData.SelectedItems.Count <= 1)
            {
                m_oSubjectForListItems.SetObserver(m_dItems[e.Item]);
                m_dItems[e.Item].RefreshNow();
            }
        }

        /// <summary>
        /// Derived classes must override this. The base only logs and returns an empty id.
        /// </summary>
        protected virtual string GetDefaultNodeId()
        {
            Log.Write(Log.ll_low, "This function should not have been called, as its supposed to be overriden");
            return "";
        }

        /// <summary>
        /// Base version returns null.
        /// </summary>
        public virtual BaseDataTypeNodeInfo GetNewChildNode()
        {
            return null;
        }

        /// <summary>
        /// Derived classes supply the XML text of a default new node and its id. The base leaves
        /// both unchanged, so the empty string then fails to parse in GetDefaultNormalNode.
        /// </summary>
        protected virtual void GetDefaultNodeXML(ref string sXml, ref string sId)
        {
            Log.Write(Log.ll_low, "This function should not have been called, as its supposed to be overriden");
        }

        /// <summary>
        /// Returns 1 with xnDef set to the root element of the parsed default XML, or 0 with xnDef
        /// unchanged when parsing fails.
        /// </summary>
        protected int GetDefaultNormalNode(ref XmlNode xnDef, ref string sId)
        {
            XmlDocument xdDef;

            string sDefXml = "";
            xdDef = new XmlDocument();

            GetDefaultNodeXML(ref sDefXml, ref sId);
            
            try
            {
                xdDef.LoadXml(sDefXml);
                // SelectSingleNode(".") returns the document element itself.
                xnDef = xdDef.DocumentElement.SelectSingleNode(".");

            }
            catch (System.Exception ex)
            {
                Log.Write(Log.ll_low, "Couldn't load default xml, exception = " + ex.ToString());
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Adds a default node under the base node, creates its dependents, adds and selects its
        /// row, then notifies the observer.
        /// </summary>
        public virtual void AddNodeHandler(object sender, System.EventArgs e)
        {
            XmlNode  xnDef = null;
            string sId = "";

            int nRet = GetDefaultNormalNode(ref xnDef, ref sId);

            if (nRet != 1)
            {
                Log.Write(Log.ll_low, "GetDefaultNormalNode failed with ret code = " + nRet.ToString());
                return;
            }

            //
            // Create a new node with defaults and append
            //

            try
            {
                if (m_xnBase == null)
                {
                    Log.Write(Log.ll_low, "Base xml is null");
                    return;
                }

                // The default node belongs to its own temporary document, so it is imported into
                // the base document before being appended.
                XmlNode xnNew = m_xnBase.OwnerDocument.ImportNode(xnDef, true);

                if (xnNew == null)
                {
                    Log.Write(Log.ll_low, "Couldn't import node");
                    return;
                }

                m_xnBase.AppendChild(xnNew);

                //
                // Create the dependencies
                //
                List<DataUtils.ModifiedDataHints> lstModifiedData = new List<DataUtils.ModifiedDataHints>();
                // Derived classes record what they changed in lstModifiedData, and that list goes
                // out with the notification.
                CreateDependentData(xnNew, lstModifiedData);

                // 
                // Create List item
                //
                CreateNewListItem(xnNew, true);

                //
                // Give notification
                //
                m_oObserver.Notify(m_xnBase, false, m_nCookie, lstModifiedData); // need to provide m_xnBase (rather than xnNew) and m_cookie; because the observers
                                                           // are observering this

            }
            catch (System.Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while appending new item = " + ex.ToString());
            }
        }

        /// <summary>
        /// Hook for derived classes to create nodes a new main node needs. The base creates none.
        /// </summary>
        protected virtual void CreateDependentData(XmlNode xnMainData, List<DataUtils.ModifiedDataHints> lstModifiedData)
        {
        }

		/// <summary>
		/// Hook that runs just before the menu opens, for example to change its items.
		/// </summary>
		protected virtual  void BeforeShowingContextMenu()
		{
		}

        /// <summary>
        /// Right-clicking empty space shows no menu. Right-clicking a row adds it to the selection
        /// if it was not selected, and keeps any other rows that were.
        /// </summary>
        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewItem lviHit;
                lviHit = m_lbBaseData.GetItemAt(e.X, e.Y);

                if (lviHit != null)
                {
                    if (!lviHit.Selected)
                    {
                        lviHit.Selected = true;
                    }

					BeforeShowingContextMenu();
                    this.ShowContextMenu(new Point(e.X, e.Y));
                }
            }
        }

        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the single column as wide as the list.
            m_lbBaseData.Columns[0].Width = m_lbBaseData.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataListViewBase));
            this.m_lbBaseData = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_lbBaseData
            // 
            this.m_lbBaseData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lbBaseData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.m_lbBaseData, "m_lbBaseData");
            this.m_lbBaseData.FullRowSelect = true;
            this.m_lbBaseData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_lbBaseData.HideSelection = false;
            this.m_lbBaseData.Name = "m_lbBaseData";
            this.m_lbBaseData.SmallImageList = this.imageList1;
            this.m_lbBaseData.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lbBaseData.UseCompatibleStateImageBehavior = false;
            this.m_lbBaseData.View = System.Windows.Forms.View.Details;
            this.m_lbBaseData.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.m_lbBaseData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.m_lbBaseData.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnItemSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "icon_application_16x16.png");
            this.imageList1.Images.SetKeyName(1, "icon_authenticationservice_16x16.png");
            this.imageList1.Images.SetKeyName(2, "icon_accessprofile_16x16.png");
            this.imageList1.Images.SetKeyName(3, "icon_accessprofile_advanced_16x16.png");
            this.imageList1.Images.SetKeyName(4, "icon_widget_16x16.png");
            // 
            // DataListViewBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lbBaseData);
            this.Name = "DataListViewBase";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
