/*
 * Draws a state-engine profile held in an XmlNode on a WinForms canvas and turns clicks, drags and
 * keys into edits of that profile. Update receives the XML from the parent, records an undo
 * snapshot and wraps the XML in a new SSOSiteNodeInfo, passing this control to its Init. The node
 * infos in that tree, mostly StatesNodeInfo, carry out the edits; changed XML comes back through
 * Notify, which forwards it to the parent observer and records another snapshot. ShowOutputFile
 * rebuilds fifteen lists of UIRep drawing objects through UIRepObjectFactory, and OnPaintInternal
 * draws them in a fixed order to the screen or to a bitmap. The mouse handlers hit-test the same
 * lists in a fixed priority, and each selection is mirrored into the node-info tree and announced
 * through ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using static GalmeTia.DataUtils;
using LogUtils;

namespace GalmeTia
{
    public class StateEngineEditorControl : DotFileHandlingControl, ISubject, IRefreshSupport, IObserver
    {
        #region Constants

        /// <summary>
        /// Smallest side, in pixels, of the image written by SaveAsJpeg. A profile with no states
        /// or triggers can leave the required canvas at 0 by 0, and a Bitmap cannot be created with
        /// a zero side, so such a profile yields a 50 by 50 white image instead.
        /// </summary>
        private const int MIN_IMAGE_SIZE = 50;

        #endregion

        #region Variables

        /// <summary>
        /// Parent observer given to SetObserver. Notify and the enable-editing link handler call it
        /// without a null check, so SetObserver must run before any edit reaches this control.
        /// </summary>
        private IObserver m_oObserver;

        /// <summary>
        /// The link label, the description label and the picture box are shown and hidden together.
        /// They are visible only while a simple-support profile is displayed, hidden by
        /// ClearEditorContents, and kept right-aligned on resize when the installed language is
        /// right-to-left.
        /// </summary>
        private LinkLabel m_llEnableEditing;

        private Label m_lbEditingDesc;

        private PictureBox m_pbAccessProfile;
        /// <summary>
        /// Auto-scroll timer with a 40 ms interval. OnDragLeave starts it, and each tick asks the
        /// host to scroll toward wherever the mouse has gone outside the parent. Drag re-entry,
        /// focus entry, mouse up, or a mouse move without the left button stop it.
        /// </summary>
        private System.Windows.Forms.Timer m_tmScroll;

        /// <summary>
        /// Cookie returned by the parent observer's Attach in SetObserver, and -1 until then. It is
        /// sent with the Notify calls this control makes upward and with the Notify that Undo sends
        /// to the SSO site.
        /// </summary>
        private int m_nCookie = -1;

        /// <summary>
        /// True only while Undo is calling into the SSO site's Notify. If that call comes back
        /// through this control's Notify, the restored XML is not saved as a fresh undo snapshot,
        /// so undoing does not refill the history it just drew from.
        /// </summary>
        private bool m_bSendingUndoNotificationUp = false;

        /// <summary>
        /// Records the subjects that attach to this control as their observer. Attach and Detach
        /// forward to it, SyncWithObserver asks it to sync them, and UpdateOwnData gives it the
        /// latest XML node as the target for their updates.
        /// </summary>
        private ObserverImpl m_oObsImpl = new ObserverImpl();
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds the drawing objects in the lists below from the XML. Only ShowOutputFile uses it.
        /// </summary>
        private UIRepObjectFactory m_uiRepObjFactory = null;

        /// <summary>
        /// Canvas-panning cursor that the constructor loads from Drag.cur in the application
        /// folder, or Cursors.Hand when loading fails. It is shown while empty canvas is being
        /// dragged.
        /// </summary>
        Cursor m_curDrag = null;

        /// <summary>
        /// Drawing objects for the current profile. The factory fills them in ShowOutputFile and
        /// ClearEditorContents empties them together. States and triggers use PlayableUIObjList so
        /// the play-event handlers can find them by id and clear their playback marks. Every list
        /// is drawn in OnPaintInternal, but only some are hit-tested by the mouse handlers.
        /// </summary>
        private PlayableUIObjList<UIRepState> m_lStates = new PlayableUIObjList<UIRepState>();
        private List<UIRepExpandedWidgetState> m_lExpandedStates = new List<UIRepExpandedWidgetState>();
        private List<UIRepPinnedState> m_lPinnedStates = new List<UIRepPinnedState>();
        private PlayableUIObjList<UIRepTrigger> m_lTriggers = new PlayableUIObjList<UIRepTrigger>();
        private List<UIRepCollapsedTrigger> m_lCollapsedTriggers = new List<UIRepCollapsedTrigger>();
        private List<UIRepAction> m_lActions = new List<UIRepAction>();
        private List<UIRepError> m_lErrors = new List<UIRepError>();
        private List<UIRepPinnedStateToWidgetConnector> m_lPinnedStateConnectors = new List<UIRepPinnedStateToWidgetConnector>();
        private List<UIRepPinnableStateToWidgetConnector> m_lPinnableStateConnectors = new List<UIRepPinnableStateToWidgetConnector>();
        private List<UIRepPinnableState> m_lPinnableStates = new List<UIRepPinnableState>();
        private List<UIRepWidget> m_lWidgets = new List<UIRepWidget>();
        /// <summary>
        /// Holds the expanded widgets. GetGraphObjectWithIdAndType looks up nrt_expanded_widget
        /// here, and OnPaintInternal draws this list first, beneath everything else.
        /// </summary>
        private List<UIRepExpandedWidget> m_lClusters = new List<UIRepExpandedWidget>();
        private List<UIRepExpandedWidgetTrigger> m_lExpandedWidgetTriggers = new List<UIRepExpandedWidgetTrigger>();
        private List<UIRepExpandedWidgetAction> m_lExpandedWidgetActions = new List<UIRepExpandedWidgetAction>();
        private List<UIRepExpandedWidgetCollapsedTrigger> m_lExpandedWidgetCollapsedTriggers = new List<UIRepExpandedWidgetCollapsedTrigger>();

        /// <summary>
        /// Currently selected drawing object, or null when nothing is selected or the site as a
        /// whole is selected. SelectGraphObject stores the instance it finds by type and id in the
        /// current lists, which is not necessarily the one it was passed.
        /// </summary>
        private UIRepObject m_gorSelected = null;

        /// <summary>
        /// Canvas size the factory reports through a ref argument, with width in X and height in Y.
        /// It is raised through ReqCanvasSizeChanged, exposed as RequiredSize, and sets the bitmap
        /// size in SaveAsJpeg.
        /// </summary>
        private Point m_ptCanvasSizeRequired = new Point();
        /// <summary>
        /// The XML node currently shown, and null after Update(null). RefreshNow redraws from it,
        /// and ShowOutputFile searches its document for triggers and actions.
        /// </summary>
        private XmlNode m_xnNode = null;

        /// <summary>
        /// Last mouse position during a canvas drag, in screen coordinates, so the next move can be
        /// sent as a screen-space delta.
        /// </summary>
        private Point m_ptLastMovePos = new Point(0, 0);
        /// <summary>
        /// Object whose tooltip is shown. It is tracked so that leaving it hides the tooltip before
        /// another object's tooltip appears.
        /// </summary>
        private UIRepObject m_gorCurrentMouseOver = null;
        /// <summary>
        /// Tooltip for the hovered object's comment and summary. A new one is made on each enter
        /// and disposed on leave, and m_bCommentShown tells whether one currently exists.
        /// </summary>
        private ToolTip m_ttComment = null;
        private bool m_bCommentShown = false;
        /// <summary>
        /// Drag-and-drop progress. m_bInitiateDragDrop is set when the mouse goes down on a trigger
        /// or action, m_bDragDropStarted is set once the 3-pixel threshold is passed and DoDragDrop
        /// is called, and m_goDndData carries the payload. OnDragDrop and OnMouseUp reset all
        /// three.
        /// </summary>
        private bool m_bInitiateDragDrop = false;
        private bool m_bDragDropStarted = false;
        private UIRepObjectDnDData m_goDndData = null;
        /// <summary>
        /// Client position of the mouse-down that prepared drag data; OnMouseMove measures the drag
        /// threshold from here.
        /// </summary>
        private Point m_ptAtMouseDown = new Point();
        /// <summary>
        /// Set when the mouse goes down over empty canvas. While it stays set, left-button moves
        /// pan the canvas. Mouse up clears it.
        /// </summary>
        private bool m_bDraggingCanvas = false;
        /// <summary>
        /// Node-info tree that UpdateInternal builds from m_xnNode; it is null after Update(null).
        /// Edits are routed through it, and many methods that use it first check for null, log and
        /// return.
        /// </summary>
        private SSOSiteNodeInfo m_niSSOSite = null;
        /// <summary>
        /// Set when a drag leaves the control, which starts the auto-scroll timer; cleared when
        /// that timer is stopped.
        /// </summary>
        private bool m_bDraggedOut = false;

        #endregion

        /// <summary>
        /// ShowOutputFile raises this first, with the incoming profile type. It is invoked without
        /// a null check, so a subscriber is needed before any profile is shown.
        /// </summary>
        public event ShowingProfileType ShowingProfileTypeEvent;

        /// <summary>
        /// ShowOutputFile raises this with the new canvas width and height once the factory has
        /// run. It is also invoked without a null check.
        /// </summary>
        public event RequiredCanvasSizeChanged ReqCanvasSizeChanged;

        /// <summary>
        /// Makes a new SSOSiteNodeInfo for xn, with the inner SSO-site tab container and this
        /// control as Init arguments, then stores xn and redraws. The SSO site node is then
        /// selected, and ItemSelected reports it with nrt_sso_site. Returns 1 in every case.
        /// </summary>
        private int UpdateInternal(XmlNode xn, List<ModifiedDataHints> lstModifiedDataHint)
        {
            m_niSSOSite = new SSOSiteNodeInfo();
            m_niSSOSite.Init(null, xn, MdiWindowSSOSite.TabContainer.AsObsTabContainerSSOSiteContainer.GetInstance().InnerTabContainerSSOSite, this);

			m_xnNode = xn;

			// The canvas is rebuilt from the new node before the site node is selected and
			// announced.
			RefreshNow();

            m_niSSOSite.SelectNode();
            // Invoke throws NullReferenceException when ItemSelected has no subscribers, so one
            // must be attached before the first non-null Update.
            this.ItemSelected.Invoke(m_niSSOSite, NodeRepType.nrt_sso_site, null);

			return 1;
		}


        /// <summary>
        /// The node last given to Update, or the site's attached node after a Notify that needed no
        /// merge.
        /// </summary>
        public XmlNode AttachedXml
        {
            get { return m_xnNode; }
        }

		/// <summary>
		/// Entry point for a profile from the parent. A null node clears the undo history, the SSO
		/// site, the tab container's SSO site, the selection and every drawing list, then repaints.
		/// A non-null node is saved as an undo snapshot, and the history is wiped first only when
		/// its OuterXml differs from that of the site's current node. Example: sending the same
		/// profile again keeps the history and adds one snapshot, while loading another profile
		/// starts the history from a single snapshot. Returns 1 in every case.
		/// </summary>
		public int Update(XmlNode xn, List<ModifiedDataHints> lstModifiedDataHint)
		{
			if(xn == null)
			{
				UndoFacility.GetInstance().ClearAll();
                m_niSSOSite = null;
				m_xnNode = null;				
				MdiWindowSSOSite.TabContainer.AsObsTabContainerSSOSiteContainer.GetInstance().InnerTabContainerSSOSite.Update(null, null);

				// With m_niSSOSite already null, SelectGraphObject either only repaints, when
				// nothing was selected, or deselects the old object and raises ItemSelected with a
				// null site and nrt_none.
				SelectGraphObject(null);
				ClearEditorContents();
				this.Invalidate();

				return 1;
			}

			if(xn != null)
			{
				// The profiles are compared by their full OuterXml strings, so both nodes are
				// serialized on every call.
				if (m_niSSOSite != null && m_niSSOSite.AttachedXmlNode != null)
					if (xn.OuterXml != m_niSSOSite.AttachedXmlNode.OuterXml)
                        UndoFacility.GetInstance().ClearAll();
				UndoFacility.GetInstance().Save(xn);
			}

            // Tells listeners whether an undo is now possible. Unlike ItemSelected, this event is
            // null-checked.
            if (this.UndoAvailable!= null)                
               this.UndoAvailable(UndoFacility.GetInstance().UndoAvailable);

			return UpdateInternal(xn, lstModifiedDataHint);
		}

		/// <summary>
		/// Stores the parent observer and attaches to it, which fills m_nCookie. A null argument
		/// throws on the Attach call.
		/// </summary>
		public void SetObserver(IObserver oObs)
		{
            m_oObserver = oObs;
			m_oObserver.Attach(this, ref m_nCookie);
		}

		/// <summary>
		/// Applies the selected object's pending edits first, then asks m_oObsImpl to sync its
		/// subjects, then repaints. Returns 1.
		/// </summary>
		public int SyncWithObserver()
		{
			// Nothing attaches to this control; the pane of the selected object holds the edits.
			CommitSelectedObject();
			m_oObsImpl.SyncSubjects();
			this.Invalidate();
			return 1; 
		}

		/// <summary>
		/// Attach and Detach both forward to m_oObsImpl, which hands out and takes back the
		/// cookies.
		/// </summary>
		public int Attach(ISubject oSub, ref int nCookie)
		{
			return m_oObsImpl.Attach(oSub, ref nCookie);
		}

		public int Detach(int nCookie)
		{
			return m_oObsImpl.Detach(nCookie);
		}

        /// <summary>
        /// Runs when a change is reported from below. Without a site there is nothing to draw from,
        /// so it logs and returns. When a node came in and needs no merge, the canvas switches to
        /// the site's own attached node rather than the node passed in; otherwise m_xnNode is kept.
        /// The canvas is rebuilt, and only afterwards is the node handed to m_oObsImpl as the
        /// target for updates.
        /// </summary>
        private void UpdateOwnData(XmlNode xn, bool bNodeRequiresMerge, ref List<ModifiedDataHints> lstModifiedDataHint)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "The SSOSite object is null");
                return;
            }
    
            if (xn != null && !bNodeRequiresMerge)
                m_xnNode = m_niSSOSite.AttachedXmlNode;

            this.RefreshNow();
            
            m_oObsImpl.XmlNodeForUpdates = m_xnNode;
        }


        /// <summary>
        /// IObserver callback for changes from below, with steps in this order. Own data and
        /// drawing are refreshed first. The parent is then notified with this control's own cookie,
        /// not the incoming one, and with the possibly replaced m_xnNode. Next the site's node is
        /// saved as an undo snapshot, which is skipped while Undo is running. Finally undo
        /// availability is reported, and 1 is returned.
        /// </summary>
        public int Notify(XmlNode xn, bool bNodeRequiresMerge, int nCookie, List<ModifiedDataHints> lstModifiedDataHint)
        {
            UpdateOwnData(xn, bNodeRequiresMerge, ref lstModifiedDataHint);

            m_oObserver.Notify(m_xnNode, bNodeRequiresMerge, m_nCookie, lstModifiedDataHint);


            if (!m_bSendingUndoNotificationUp)
                UndoFacility.GetInstance().Save(m_niSSOSite.AttachedXmlNode);

            if (this.UndoAvailable != null)                
                this.UndoAvailable(UndoFacility.GetInstance().UndoAvailable);

            return 1;
        }

		/// <summary>
		/// Builds the designer controls, the drag cursor and the factory. When the installed
		/// language is right-to-left, it also hooks Resize so the conversion link controls stay
		/// right-aligned.
		/// </summary>
		public StateEngineEditorControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.SetStyle(ControlStyles.Selectable, false);

			try
            {
                // A missing or unreadable cursor file throws. The handler below logs it at high
                // level and falls back to the hand cursor, so construction still completes.
                m_curDrag = new Cursor(Application.StartupPath + 
                    "\\Drag.cur");
            }
            catch (System.Exception ex)
            {
                Log.Write(Log.ll_high, "Cursor creation exception " + ex.ToString());
                m_curDrag = Cursors.Hand;
            }

			m_uiRepObjFactory = new UIRepObjectFactory();

            // The language is checked once here, so the Resize hook exists only when the language
            // was right-to-left at construction time.
            if (ASConfig.InstalledLangIsRtl())
            {
                EventHandler EHandler = delegate(object e, EventArgs o)
                {
                    RepositionConvertLink();
                };

                this.Resize += EHandler;
            }
        }
        #region Selection Events

        /// <summary>
        /// Called from outside with a state id. Empty ids are ignored, and a null id throws on
        /// Length. Only m_lStates is searched, so an id without a UIRepState drawing leaves the
        /// selection alone and shows the ClickedStateNotFound and WizardStatesNotSelectable
        /// messages in the middle status panel. On success the object is selected and centred, and
        /// the middle panel is cleared before and after, so nothing left by either step remains.
        /// </summary>
        public void OnStateSelectedEvent(string sId)
        {
            if (sId.Length == 0) return;

            UIRepObject uro = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sId);

            if (uro != null)
            {
                FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);

                this.SelectGraphObject(uro);
                this.CenterGraphObject(uro);

                FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);
            }
            else
            {
                string strFirstPart = ASResourceProvider.GetInstance().GetString("AS_RES_ClickedStateNotFound");
                string strSecondPart = ASResourceProvider.GetInstance().GetString("AS_RES_WizardStatesNotSelectable");
                FrmAccessStudio.GetInstance().SetStatusMessageEx(FrmAccessStudio.StatusPanel.Middle, strFirstPart, strSecondPart);
            }
        }


        public delegate void CenterRectangleEvent(Rectangle rct);
        public event CenterRectangleEvent CenterRectangle;     

        /// <summary>
        /// Asks the host to centre the object's rectangle. Any rectangle with zero width and height
        /// at Top 0 is skipped whatever its Left, so (15, 0, 0, 0) is ignored too. CenterRectangle
        /// is invoked here without a null check, so it needs a subscriber.
        /// </summary>
        void CenterGraphObject(UIRepObject uro)
        {
            Rectangle rctToCenter = uro.GetRectangleToCenter();

            //This code is to prevent an event from centering on Rectangle (0, 0, 0, 0)
            if (rctToCenter.Width == 0 && rctToCenter.Height == 0 && rctToCenter.Top == 0 && rctToCenter.Bottom == 0)
                return;

            this.CenterRectangle(rctToCenter);
        }

        /// <summary>
        /// The trigger is expanded in the node-info tree first, so that it can be found in
        /// m_lTriggers, the only list the lookup searches for nrt_trigger. If the id is not in the
        /// tree, the not-found message is shown. If the id is in the tree but no drawing with it
        /// exists afterwards, nothing happens and no message is shown. Centring here is
        /// null-checked and does not skip empty rectangles.
        /// </summary>
        public void OnTriggerSelectedEvent(string sId)
        {
            if (sId.Length == 0) return;

            bool bExpanded = ExpandTriggerIfCollapsed(sId);

            if (bExpanded)
            {
                UIRepObject uro = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_trigger, sId);

                if (uro != null)
                {
                    FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);

                    this.SelectGraphObject(uro);

                    if (this.CenterRectangle != null)
                    {
                        Rectangle rctToCenter = uro.GetRectangleToCenter();

                        this.CenterRectangle(rctToCenter);
                    }

                    FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);

                }
            }
            else
            {
                string strFirstPart = ASResourceProvider.GetInstance().GetString("AS_RES_ClickedTriggerNotFound");

                string strSecondPart = ASResourceProvider.GetInstance().GetString("AS_RES_WizardTriggerNotSelectable");

                FrmAccessStudio.GetInstance().SetStatusMessageEx(FrmAccessStudio.StatusPanel.Middle, strFirstPart, strSecondPart);
            }
        }

        /// <summary>
        /// Asks the node info of a selected action, trigger or state to sync with its observer, so
        /// edits still held in its pane are applied before a drag edit or a sync changes the data.
        /// Other types and an empty selection do nothing.
        /// </summary>
        private void CommitSelectedObject()
        {
            if (m_gorSelected == null) return; //Nothing selected

            if (m_gorSelected.Type == NodeRepType.nrt_action ||
                m_gorSelected.Type == NodeRepType.nrt_trigger ||
                m_gorSelected.Type == NodeRepType.nrt_state)
            {
                NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);
                if (ni != null)
                    ni.SyncWithObserver();
            }
        }

        /// <summary>
        /// Returns true whenever the trigger exists in the site tree, whether or not it was
        /// collapsed, because the expand call is made in both cases. Returns false when there is no
        /// site or no such trigger. A node found under that id that is not a BaseTriggerNodeInfo
        /// makes the cast throw.
        /// </summary>
        private bool ExpandTriggerIfCollapsed(string sId)
        {
            if (m_niSSOSite == null)
                return false;

            
            BaseTriggerNodeInfo tni = (BaseTriggerNodeInfo)m_niSSOSite.GetDescendentNodeWithNumericTypeAndId(NodeRepType.nrt_trigger, sId);
            if (tni == null)
                return false;

            //Don't Inform the StatesNodeInfo of change
            //so that when InfoPointer, ifresult_handler or iftest handler is clicked,
            //The prev. entered data is not reverted
            //For a TriggerInfo, the new hint is not required by Easy Builder to decide if it needs to blink and refresh..
            tni.ExpandWithoutInformingStateEngine();
            return true;
        }

        /// <summary>
        /// Walks up from the action to its ActionsNodeInfo parent, then to that parent's trigger,
        /// and expands the trigger. Returns false when there is no site or any step of the walk is
        /// missing. Each step uses a direct cast, which throws if a node is of another type.
        /// </summary>
        private bool ExpandContainingTriggerIfCollapsed(string sId)
        {
            if (m_niSSOSite == null)
                return false;

            BaseActionNodeInfo ani = (BaseActionNodeInfo)m_niSSOSite.GetDescendentNodeWithNumericTypeAndId(NodeRepType.nrt_action, sId);
            if(ani == null)
                return false;

            ActionsNodeInfo atni = (ActionsNodeInfo)ani.ParentNodeInfo;
            if(atni == null)
                return false;

            BaseTriggerNodeInfo tni = (BaseTriggerNodeInfo)atni.ParentNodeInfo;
            if(tni == null)
                return false;

            //Don't Inform the StatesNodeInfo of change
            //so that when InfoPointer, ifresult_handler or iftest handler is clicked,
            //The prev. entered data is not reverted
            //For a TriggerInfo, the new hint is not required by Easy Builder to decide if it needs to blink and refresh..
            tni.ExpandWithoutInformingStateEngine();
            return true;
        }

        /// <summary>
        /// Clears the selection. When a profile is loaded, this selects the SSO site node itself.
        /// </summary>
        public void OnNothingSelectedEvent()
        {            
            this.SelectGraphObject(null);
        }

        /// <summary>
        /// Expands the action's trigger first and ignores whether that worked, then looks for the
        /// action's drawing in m_lActions. If it is found, the action is selected and centred, with
        /// centring null-checked and the middle status panel cleared around it. Otherwise the
        /// action not-found message is shown.
        /// </summary>
        public void OnActionSelectedEvent(string sId)
        {
            if (sId.Length == 0) return;

            ExpandContainingTriggerIfCollapsed(sId);

            UIRepObject uro = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_action, sId);

            if (uro != null)
            {
                FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);
                
                this.SelectGraphObject(uro);

                if (this.CenterRectangle != null)                
                {
                    Rectangle rctToCenter = uro.GetRectangleToCenter();
                    this.CenterRectangle(rctToCenter);
                }
                FrmAccessStudio.GetInstance().ClearStatusMessage(FrmAccessStudio.StatusPanel.Middle);
            }
            else
            {
                string strFirstPart = ASResourceProvider.GetInstance().GetString("AS_RES_ClickedActionNotFound");
                    
                string strSecondPart = ASResourceProvider.GetInstance().GetString("AS_RES_WizardActionNotSelectable");

                FrmAccessStudio.GetInstance().SetStatusMessageEx(FrmAccessStudio.StatusPanel.Middle, strFirstPart, strSecondPart);
            }
        }

        #endregion

        public delegate void ItemSelectedEvent(SSOSiteNodeInfo niSSOSite, NodeRepType nrt, string sId);        
        /// <summary>
        /// Raised on selection changes with the site, the selected type and the id. The id is empty
        /// for the site and for errors, and the site is null with nrt_none when no profile is
        /// loaded. Several call sites invoke it without a null check.
        /// </summary>
        public event ItemSelectedEvent ItemSelected;

        public delegate void UndoAvailableEvent(bool bAvailable);
        /// <summary>
        /// Carries UndoFacility's current UndoAvailable flag after each snapshot save or undo.
        /// </summary>
        public event UndoAvailableEvent UndoAvailable;

        /// <summary>
        /// Called after m_xnNode is set or replaced, in UpdateInternal and UpdateOwnData, so the
        /// base class rebuilds the canvas from it.
        /// </summary>
        public void RefreshNow()
        {
            //No changes to data
            SetXmlNode(m_xnNode);
        }

        /// <summary>
        /// Tells the base class that the output is a dtx file and where ASConfig says it was
        /// created. The path is reset to empty before ASConfig assigns it.
        /// </summary>
        public override void GetOutputFileDetails(ref string sOutFilePath, ref EDotFileType edft)
        {
            sOutFilePath = "";
            edft = EDotFileType.dft_dtx;
            ASConfig.GetCreatedDtxFilePath(out sOutFilePath);
        }

        /// <summary>
        /// Canvas size last reported by the factory, with width in X and height in Y.
        /// </summary>
        public Point RequiredSize
        {
            get 
            { 
                return m_ptCanvasSizeRequired; 
            }
        }

        /// <summary>
        /// Empties all fifteen drawing lists and hides the conversion link controls. The selection,
        /// hover and move-locator fields still point at objects from the old lists;
        /// SelectGraphObject handles this by looking objects up again by type and id.
        /// </summary>
        private void ClearEditorContents()
        {
            m_lStates.Clear();
            m_lExpandedStates.Clear();
            m_lTriggers.Clear();
            m_lActions.Clear();
            m_lErrors.Clear();
            m_lClusters.Clear();
            m_lPinnedStates.Clear();
            m_lPinnedStateConnectors.Clear();
            m_lPinnableStateConnectors.Clear();
            m_lWidgets.Clear();
            m_lPinnableStates.Clear();
            m_lExpandedWidgetActions.Clear();
            m_lExpandedWidgetTriggers.Clear();
            m_lExpandedWidgetCollapsedTriggers.Clear();
            m_lCollapsedTriggers.Clear();

            m_lbEditingDesc.Visible = m_llEnableEditing.Visible = m_pbAccessProfile.Visible = false;
        }

        public delegate void ShowingProfileType(ShownProfileType sptCur);

        public delegate void RequiredCanvasSizeChanged(int x, int y);

        /// <summary>
        /// Profile type last passed to ShowOutputFile. In simple-support mode OnMouseMove skips
        /// dragging and hover handling, and errors are drawn only in state-machine mode.
        /// </summary>
        ShownProfileType m_sptCurrent = ShownProfileType.spt_state_machine;
        /// <summary>
        /// Shows the three conversion controls only for a simple-support profile and hides them for
        /// any other type.
        /// </summary>
        private void ManageConversionLink(ShownProfileType sptIn)        
        {
            if ( sptIn == ShownProfileType.spt_simple_support)
            {
                m_lbEditingDesc.Visible = m_llEnableEditing.Visible = m_pbAccessProfile.Visible = true;
            }
            else
            {
                m_lbEditingDesc.Visible = m_llEnableEditing.Visible = m_pbAccessProfile.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the canvas for the profile in m_xnNode, which must be non-null here. It
        /// announces the profile type, empties the lists and sets the conversion link. It then
        /// indexes every trigger and action definition by id so the factory can look them up. The
        /// factory fills every list and the canvas size, and the size is reported before
        /// repainting.
        /// </summary>
        public override void ShowOutputFile(string sOutputFilePath, ShownProfileType sptIn)
        {
            this.ShowingProfileTypeEvent(sptIn);
            
			m_sptCurrent = sptIn;

            ClearEditorContents();

            ManageConversionLink(sptIn);

            //During the initial node traversal, see if this has a child action or trigger
            //if yes, store it in a dictionary
            Dictionary<string, XmlNode> dcTriggers = new Dictionary<string, XmlNode>();
            Dictionary<string, XmlNode> dcActions = new Dictionary<string, XmlNode>();
            
            // "//trigger" is an absolute XPath, so it matches trigger elements anywhere in
            // m_xnNode's owner document, not only beneath m_xnNode.
            XmlNodeList xnlTriggers = m_xnNode.SelectNodes("//trigger");

            foreach (XmlNode xnTrigger in xnlTriggers)            
            {
                // Only a trigger element with exactly one child is indexed, and that child is
                // treated as the wrapper holding trigger_id and actions. Elements with zero
                // children or several children are skipped.
                if (xnTrigger.ChildNodes.Count == 1)
                {
                    bool bFoundTrigIdDefn = false;
                    bool bFoundActions = false;
                    XmlNode xnTrigVal = xnTrigger.ChildNodes[0];
                    foreach (XmlNode xn in xnTrigVal.ChildNodes)
                    {
                        // Element names match without regard to case, so Trigger_ID is accepted
                        // too.
                        if (xn.Name.Equals("trigger_id", StringComparison.InvariantCultureIgnoreCase) == true)
                        {
							// The first trigger in document order keeps an id. A later trigger
							// with the same trigger_id is not stored, though it still counts as
							// having found its id. Example: if two triggers both have trigger_id
							// T1, T1 maps to the first.
							if(!dcTriggers.ContainsKey(xn.InnerText))
                            dcTriggers[xn.InnerText] = xnTrigger;
                            bFoundTrigIdDefn = true;
                        }
                        else if (xn.Name.Equals("actions", StringComparison.InvariantCultureIgnoreCase) == true)
                        {
                            // Each action element with exactly one child is scanned the same way,
                            // and the first action_id found decides its key.
                            foreach (XmlNode xnAction in xn.ChildNodes)
                            {
                                if (xnAction.ChildNodes.Count == 1)
                                {
                                    XmlNode xnActVal = xnAction.ChildNodes[0];
                                    foreach (XmlNode xnA in xnActVal.ChildNodes)
                                    {
                                        if (xnA.Name.Equals("action_id", StringComparison.InvariantCultureIgnoreCase) == true)
                                        {
                                            // The break ends only the scan of this action's
                                            // children, so the next action is still processed.
                                            if (dcActions.ContainsKey(xnA.InnerText))
                                                //If Action Defined twice
                                                //then this is an error.. baseaction_proxy id refers to an action_id which has been defined twice
                                                //we just ignore this case
                                                break;

                                            // Once a first definition is stored, the scan of this
                                            // action stops, so its later children are never
                                            // examined for a second action_id.
                                            dcActions[xnA.InnerText] = xnAction;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Set even when the actions element is empty, which still lets the
                            // scan stop early.
                            bFoundActions = true;
                        }

                        // Once both pieces are found, the rest of the wrapper's children are not
                        // examined.
                        if (bFoundTrigIdDefn && bFoundActions)
                            break;
                    }
                }
            }

            // The factory fills every list passed here and writes the required canvas size back
            // through the ref argument.
            m_uiRepObjFactory.CreateUIRepObjects( m_xnNode, dcTriggers, dcActions, sOutputFilePath, ref m_ptCanvasSizeRequired, sptIn, m_lStates, m_lExpandedStates, m_lPinnedStates, m_lTriggers, m_lCollapsedTriggers, m_lActions, m_lErrors, m_lPinnedStateConnectors, m_lPinnableStateConnectors, m_lPinnableStates, m_lWidgets, m_lClusters, m_lExpandedWidgetTriggers, m_lExpandedWidgetActions, m_lExpandedWidgetCollapsedTriggers);

            this.ReqCanvasSizeChanged(m_ptCanvasSizeRequired.X, m_ptCanvasSizeRequired.Y);

            this.Invalidate();
		}

        public override void ContentsAreEmpty()
        {
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            
            base.OnInvalidated (e);
        }
        

		/// <summary>
		/// Screen painting and SaveAsJpeg share OnPaintInternal, so both produce the same picture.
		/// </summary>
		protected override void OnPaint(PaintEventArgs paintEvent)
		{
            Graphics graph = paintEvent.Graphics;
            OnPaintInternal(graph);
		}

        /// <summary>
        /// Renders the whole canvas into an in-memory bitmap and writes it to sPath. Returns 1 on
        /// success, or logs and returns 0 if saving throws. Each side is at least MIN_IMAGE_SIZE: a
        /// 0 by 120 canvas logs a message and gives a 50 by 120 image, and a 300 by 20 canvas gives
        /// 300 by 50.
        /// </summary>
        public int SaveAsJpeg(string sPath)
        {
            //Had to do this because there may be cases where there is a profile with no triggers and no states produced
            if (m_ptCanvasSizeRequired.X == 0 || m_ptCanvasSizeRequired.Y == 0)
            {
                Log.Write(Log.ll_low, "The canvas width or height is 0, creating blank image");
			}

            int nMaxX = Math.Max(MIN_IMAGE_SIZE, m_ptCanvasSizeRequired.X);
            int nMaxY = Math.Max(MIN_IMAGE_SIZE, m_ptCanvasSizeRequired.Y);

            Bitmap bmpForPainting = new Bitmap(nMaxX, nMaxY);

            Graphics graph = Graphics.FromImage(bmpForPainting);
            this.OnPaintInternal(graph);     

            try
            {
                bmpForPainting.Save(sPath);
            }
            catch(Exception ex)
            {
                Log.Write(Log.ll_low, "Caught exception while saving bitmap = " + ex.ToString());
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Draws the lists in a fixed order, each later list over the earlier ones. The order is
        /// expanded widgets, their states, triggers and actions, then states, pinned states,
        /// triggers, collapsed triggers, expanded-widget collapsed triggers, actions, the two
        /// connector lists, pinnable states and widgets. Errors come last, on top, and only for a
        /// state-machine profile. This is not the priority order GetElementUnderMouse uses for hit
        /// tests.
        /// </summary>
        protected void OnPaintInternal(Graphics graph)
        {
            //This is required for proper font rendering
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            // Filling with white matters for the bitmap export, whose pixels start fully
            // transparent.
            graph.Clear(Color.White);

            foreach (UIRepExpandedWidget uro in m_lClusters)
            {
                uro.Render(graph);
            }
            foreach (UIRepExpandedWidgetState grs in m_lExpandedStates)
            {
                grs.Render(graph);
            }
            foreach (UIRepExpandedWidgetTrigger grt in m_lExpandedWidgetTriggers)
            {
                grt.Render(graph);
            }
            foreach(UIRepExpandedWidgetAction gar in m_lExpandedWidgetActions)
            {
                gar.Render(graph);
            }
            foreach (UIRepState grs in m_lStates)
            {
                grs.Render(graph);
            }
            foreach (UIRepPinnedState pns in m_lPinnedStates)
            {
                pns.Render(graph);
            }
            foreach (UIRepTrigger grt in m_lTriggers)
            {
                grt.Render(graph);
            }
            foreach (UIRepCollapsedTrigger cgr in m_lCollapsedTriggers)
            {
                cgr.Render(graph);
            }

            foreach (UIRepExpandedWidgetCollapsedTrigger uro in m_lExpandedWidgetCollapsedTriggers)
            {
                uro.Render(graph);
            }
            foreach (UIRepAction gar in m_lActions)
            {
                gar.Render(graph);
            }
            foreach (UIRepPinnedStateToWidgetConnector psc in m_lPinnedStateConnectors)
            {
                psc.Render(graph);
            }
            foreach (UIRepPinnableStateToWidgetConnector pssc in m_lPinnableStateConnectors)
            {
                pssc.Render(graph);
            }
            foreach (UIRepPinnableState pns in m_lPinnableStates)
            {
                pns.Render(graph);
            }
            foreach (UIRepWidget uro in m_lWidgets)
            {
                uro.Render(graph);
            }

            if (m_sptCurrent == ShownProfileType.spt_state_machine)
            {
                foreach (UIRepError er in m_lErrors)
                {
                    er.Render(graph);
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_curDrag != null)
                {
                    this.m_curDrag.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Code Generated by MS .NET IDE
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StateEngineEditorControl));
            this.m_llEnableEditing = new System.Windows.Forms.LinkLabel();
            this.m_lbEditingDesc = new System.Windows.Forms.Label();
            this.m_pbAccessProfile = new System.Windows.Forms.PictureBox();
            this.m_tmScroll = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAccessProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // m_llEnableEditing
            // 
            resources.ApplyResources(this.m_llEnableEditing, "m_llEnableEditing");
            this.m_llEnableEditing.BackColor = System.Drawing.Color.Transparent;
            this.m_llEnableEditing.Name = "m_llEnableEditing";
            this.m_llEnableEditing.TabStop = true;
            this.m_llEnableEditing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llEnableEditing_LinkClicked);
            // 
            // m_lbEditingDesc
            // 
            this.m_lbEditingDesc.BackColor = System.Drawing.Color.Transparent;
            this.m_lbEditingDesc.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.m_lbEditingDesc, "m_lbEditingDesc");
            this.m_lbEditingDesc.Name = "m_lbEditingDesc";
            // 
            // m_pbAccessProfile
            // 
            this.m_pbAccessProfile.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_pbAccessProfile, "m_pbAccessProfile");
            this.m_pbAccessProfile.Name = "m_pbAccessProfile";
            this.m_pbAccessProfile.TabStop = false;
            // 
            // m_tmScroll
            // 
            this.m_tmScroll.Interval = 40;
            this.m_tmScroll.Tick += new System.EventHandler(this.m_tmScroll_Tick);
            // 
            // StateEngineEditorControl
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_pbAccessProfile);
            this.Controls.Add(this.m_lbEditingDesc);
            this.Controls.Add(this.m_llEnableEditing);
            this.DoubleBuffered = true;
            this.Name = "StateEngineEditorControl";
            this.DragOver += new DragEventHandler(this.OnDragOver);
            this.Click += new EventHandler(this.OnClick);
            this.MouseMove += new MouseEventHandler(this.OnMouseMove);
            this.DragDrop += new DragEventHandler(this.OnDragDrop);
            this.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.KeyPress += new KeyPressEventHandler(OnKeyPress);
            this.Enter += new EventHandler(OnEnter);
            this.DragLeave += new EventHandler(OnDragLeave);
            this.MouseUp += new MouseEventHandler(this.OnMouseUp);
            this.Move += new EventHandler(OnMove);
            this.DragEnter += new DragEventHandler(OnDragEnter);
            this.KeyDown += new KeyEventHandler(OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAccessProfile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		
        /// <summary>
        /// Handles three jobs in order. First, it pans the canvas while the left button drags empty
        /// space. Second, it starts drag-and-drop once a pressed trigger or action has moved far
        /// enough. Third, it tracks hovering, which drives tooltips, the hand cursor and repaints.
        /// In simple-support mode only the panning and the auto-scroll reset run.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            //After how much movement in mouse pos we actually start a drag
            int MOVEMENT_THRESHOLD = 3;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Panning sends the move to MoveToCanvasEvent as a screen-space delta. Screen
                // coordinates keep the delta correct even if the host moves this control in
                // response. Example: a last position of (300, 200) and a new one of (305, 198)
                // give (5, -2).
                if (m_bDraggingCanvas)
                {
                    Cursor.Current = m_curDrag;

                    Point ptMouse = this.PointToScreen(new Point(e.X, e.Y));

                    if (this.MoveToCanvasEvent != null)
                    {
                        if (e.X - m_ptLastMovePos.X != 0 || e.Y - m_ptLastMovePos.Y != 0)
                            this.MoveToCanvasEvent(ptMouse.X - m_ptLastMovePos.X, ptMouse.Y - m_ptLastMovePos.Y);
                    }
                    m_ptLastMovePos.X = ptMouse.X;
                    m_ptLastMovePos.Y = ptMouse.Y;
                }

            }

            // Any move without the left button ends a drag-out and stops the auto-scroll timer.
            if(e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                if (m_bDraggedOut)
                {
                    m_bDraggedOut = false;
                    m_tmScroll.Stop();
                }
            }
            

            if (m_sptCurrent == ShownProfileType.spt_simple_support)
                return;

            // The drag starts only after the pointer leaves a 7 by 7 pixel square around the
            // mouse-down point, that is, moves more than 3 pixels along either axis. Example: with
            // the mouse down at (100, 100), moving to (103, 100) does nothing, while (104, 100) or
            // (100, 96) starts the drag. DoDragDrop does not return until the drop or cancel,
            // after which the mouse is captured again.
            if (m_bInitiateDragDrop && !m_bDragDropStarted && m_goDndData != null)
            {
                if (e.X - m_ptAtMouseDown.X > MOVEMENT_THRESHOLD ||
                    e.X - m_ptAtMouseDown.X < -MOVEMENT_THRESHOLD ||
                    e.Y - m_ptAtMouseDown.Y > MOVEMENT_THRESHOLD ||
                    e.Y - m_ptAtMouseDown.Y < -MOVEMENT_THRESHOLD)
                {
                    m_bDragDropStarted = true;
                    this.DoDragDrop(m_goDndData, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
                    this.Capture = true;
                }
            }

            bool bFoundOver = false;
            bool bStConChanged = false;
            bool bTriggerChanged = false;
            bool bPinStChanged = false;
            bool bCollapTrigChanged = false;
            bool bActionChanged = false;
            bool bErrorChanged = false;
            bool bWidgetChanged = false;
            bool bClusterChanged = false;
            
            UIRepObject uroCur = null;

            //check each type..etc              
            //& collect all
            //now check which is one is top of the stack
            //based on pos in array list

            bFoundOver = GetObjectUnderMouse<UIRepPinnedState>(e.X, e.Y, m_lPinnedStates, out uroCur, ref bPinStChanged); 
            UIRepObject uroPinSt = uroCur;

            // Unlike GetElementUnderMouse, this probes every list even after a hit, so each list
            // reports its own hit and its own hover-change flag. The intermediate bFoundOver
            // results are overwritten and recomputed below.
            bFoundOver = GetObjectUnderMouse<UIRepState>(e.X, e.Y, m_lStates, out uroCur, ref bStConChanged); 
            UIRepObject uroSt = uroCur;
            
            bFoundOver = GetObjectUnderMouse<UIRepTrigger>(e.X, e.Y, m_lTriggers, out uroCur, ref bTriggerChanged); 
            UIRepObject uroTrig = uroCur;

            bFoundOver = GetObjectUnderMouse<UIRepCollapsedTrigger>(e.X, e.Y, m_lCollapsedTriggers, out uroCur, ref bCollapTrigChanged); 
            UIRepObject uroCTrig = uroCur;

            bFoundOver = GetObjectUnderMouse<UIRepAction>(e.X, e.Y, m_lActions, out uroCur, ref bActionChanged); 
            UIRepObject uroAct = uroCur;

            bFoundOver = GetObjectUnderMouse<UIRepError>(e.X, e.Y, m_lErrors, out uroCur, ref bErrorChanged); 
            UIRepObject uroError = uroCur;

            bFoundOver = GetObjectUnderMouse<UIRepWidget>(e.X, e.Y, m_lWidgets, out uroCur, ref bWidgetChanged);
            UIRepObject uroWidget = uroCur;

            bFoundOver = GetObjectUnderMouse<UIRepExpandedWidget>(e.X, e.Y, m_lClusters, out uroCur, ref bClusterChanged);
            UIRepObject uroCluster = uroCur;

            // A pinned state takes precedence over a state at the same point, so the state under
            // it gets no enter event.
            if (uroPinSt != null)
                uroSt = null;

            // Each hit object in turn becomes the hover object and leaves the previous one. When
            // several are hit at once, the last one in this sequence ends up as
            // m_gorCurrentMouseOver and owns the tooltip.
            this.HandleMouseEnterLeave(uroPinSt != null, uroPinSt);
            this.HandleMouseEnterLeave(uroSt != null, uroSt);
            this.HandleMouseEnterLeave(uroTrig != null, uroTrig);
            this.HandleMouseEnterLeave(uroCTrig != null, uroCTrig);
            this.HandleMouseEnterLeave(uroAct != null, uroAct);
            this.HandleMouseEnterLeave(uroError != null, uroError);
            this.HandleMouseEnterLeave(uroWidget != null, uroWidget);
            this.HandleMouseEnterLeave(uroCluster != null, uroCluster);

            bFoundOver = uroPinSt != null || uroSt != null || uroTrig != null || uroCTrig != null || uroAct != null || uroError != null || uroWidget != null || uroCluster != null;

            // The cursor is set only when it changes and reset only if it is the hand, so a cursor
            // set elsewhere is left alone.
            if (bFoundOver)
            {
                if (this.Cursor != Cursors.Hand)
                {                    
                    this.Cursor = Cursors.Hand;
                    
                }

            }
            else
            {
                if(this.Cursor == Cursors.Hand)
                    this.Cursor = Cursors.Default;
            }

            if (!bFoundOver)
                HandleMouseOverNothing();
            
            
            // Repaints only when some list reported a hover change, not on every move.
            if (bStConChanged || bPinStChanged || bTriggerChanged || bCollapTrigChanged || bActionChanged || bErrorChanged || bWidgetChanged || bClusterChanged)
            {
                this.Invalidate();
            }

            return;

        }
        /// <summary>
        /// Leaving all objects hides the tooltip of the last one.
        /// </summary>
        private void HandleMouseOverNothing()
        {
            if (m_gorCurrentMouseOver != null)
            {
                this.OnMouseLeftObject(m_gorCurrentMouseOver);
                m_gorCurrentMouseOver = null;
            }
        }
        /// <summary>
        /// Handles only entering. A false flag does nothing, so leaving to empty canvas is left to
        /// HandleMouseOverNothing, and re-entering the object already tracked also does nothing.
        /// </summary>
        private void HandleMouseEnterLeave(bool bFoundOver, UIRepObject gorCur)
        {
            if (bFoundOver)
            {
                if (m_gorCurrentMouseOver != gorCur)
                {
                    if (m_gorCurrentMouseOver != null)
                    {
                        this.OnMouseLeftObject(m_gorCurrentMouseOver);
                    }
                    this.OnMouseEnteredObject(gorCur);
                    m_gorCurrentMouseOver = gorCur;
                }
            }
        }
        /// <summary>
        /// Builds and shows a tooltip from a comment provider. A collapsed trigger is its own
        /// provider; any other object uses its node info if that implements ICommentProvider.
        /// Nothing is shown when the comment and summary are both null or empty. With both present,
        /// the text is the comment, a blank line, the localized Summary heading underlined with one
        /// dash per character, then the summary; a seven-letter heading gets seven dashes.
        /// </summary>
        private void OnMouseEnteredObject(UIRepObject uro)
        {
            if (uro == null)
                return;

            ICommentProvider provider = null;
            if (uro.Type == NodeRepType.nrt_collapsed_trigger)
                provider = uro as ICommentProvider;
            else
            {
                NormalNodeInfo ni = GetNodeInfoForGraphObjRep(uro);
                provider = ni as ICommentProvider;
            }
            
            if (provider != null)
            {                
                string sComment = provider.Comment;
                string sSummary = provider.Summary;
                string sCommentToShow = "";

                if ((sComment == null || sComment.Length == 0) && (sSummary == null || sSummary.Length == 0)) 
                    return;

                if (sComment != null && sComment.Length > 0)
                    sCommentToShow += sComment;

                if (sSummary != null && sSummary.Length > 0)
                {
                    if (sCommentToShow.Length > 0)
                    {
                        sCommentToShow += "\n\n";
                        sCommentToShow += ASResourceProvider.GetInstance().GetString("AS_RES_Summary");
                        sCommentToShow += "\n";
                        sCommentToShow += "".PadLeft(ASResourceProvider.GetInstance().GetString("AS_RES_Summary").Length, '-');
                        sCommentToShow += "\n";
                    }
                    sCommentToShow += sSummary;
                }
                // A fresh ToolTip is made per enter, and OnMouseLeftObject hides and disposes it.
                // It pops up at once and stays up to 10 seconds.
                m_ttComment = new ToolTip();
                m_ttComment.InitialDelay = 0;
                m_ttComment.AutoPopDelay = 10000;
                m_ttComment.ReshowDelay = 0;
                m_bCommentShown = true;

                if (!ASConfig.InstalledLangIsRtl())
                {
                    if (sComment != null && sComment.Length > 0)
                        m_ttComment.ToolTipTitle = ASResourceProvider.GetInstance().GetString("AS_RES_Description");
                    else if (sSummary.Length > 0)
                    {
                        m_ttComment.ToolTipTitle = ASResourceProvider.GetInstance().GetString("AS_RES_Summary");
                    }
                    m_ttComment.Show(sCommentToShow, this);
                }
                else
                {
                    // In right-to-left mode, the heading goes on the first line of the text
                    // instead of into the title. The tooltip is attached to the control and
                    // owner-drawn right-aligned, rather than shown at once.
                    if (sComment != null && sComment.Length > 0)
                        sCommentToShow = ASResourceProvider.GetInstance().GetString("AS_RES_Description") + "\n" + sCommentToShow;
                    else if (sSummary.Length > 0)
                        sCommentToShow = ASResourceProvider.GetInstance().GetString("AS_RES_Summary") + "\n" + sCommentToShow;
                    
                    m_ttComment.OwnerDraw = true;
                    m_ttComment.Draw += new DrawToolTipEventHandler(m_ttComment_OwnerDrawn);
                    m_ttComment.SetToolTip(this, sCommentToShow);
                }
            }
        }

        /// <summary>
        /// Paints the tooltip background, border and right-to-left text, right-aligned.
        /// </summary>
        private void m_ttComment_OwnerDrawn(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);
            e.DrawBorder();
            e.DrawText(TextFormatFlags.Right | TextFormatFlags.RightToLeft);
        }

        /// <summary>
        /// Ignores its argument. There is at most one tooltip, so leaving any object hides and
        /// disposes it and repaints.
        /// </summary>
        private void OnMouseLeftObject(UIRepObject uro)
        {
            if (m_bCommentShown)
            {
                m_ttComment.Hide(this);
                m_ttComment.Dispose();
                m_ttComment = null;
                m_bCommentShown = false;
                this.Invalidate();
            }

        }

        /// <summary>
        /// Handles a trigger's tail dropped on a state. The states node moves the trigger into that
        /// state, then the target state is selected if its drawing is found by id.
        /// </summary>
        private void MoveTriggerToState(string sTriggerId, string sStateId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.MoveTriggerToState(sTriggerId, sStateId);
                UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sStateId);
                if (uroState != null)
                {
                    this.SelectGraphObject(uroState);
                }
            }
        }

        /// <summary>
        /// Searches linearly by id within the one list for the type and returns the first match.
        /// Only states, pinned states, triggers, actions, widgets and expanded widgets are covered.
        /// Any other type, such as an error or a collapsed trigger, gives null, which makes
        /// SelectGraphObject log and return.
        /// </summary>
        private UIRepObject GetGraphObjectWithIdAndType(NodeRepType nrt, string sId)
        {
            if (nrt == NodeRepType.nrt_state)
            {
                foreach (UIRepState grs in m_lStates)
                {
                    if (grs.Id == sId)
                    {
                         return grs;
                    }
                }
                return null;
            }
            else if (nrt == NodeRepType.nrt_pinned_state)
            {
                foreach (UIRepPinnedState pns in m_lPinnedStates)
                {
                    if (pns.Id == sId)
                    {
                        return pns;
                    }
                }
                return null;
            }
            else if (nrt == NodeRepType.nrt_trigger)
            {
                foreach (UIRepTrigger grt in m_lTriggers)
                {
                    if (grt.Id == sId)
                    {
                         return grt;
                    }
                }
                return null;
            }
            else if (nrt == NodeRepType.nrt_action)
            {
                foreach (UIRepAction action in m_lActions)
                {
                    if (action.Id == sId)
                    {
                         return action;
                    }
                }
                return null;
            }
            else if (nrt == NodeRepType.nrt_widget)
            {
                foreach (UIRepWidget uro in m_lWidgets)
                {
                    if (uro.Id == sId)
                    {
                        return uro;
                    }
                }
                return null;
            }
            else if (nrt == NodeRepType.nrt_expanded_widget)
            {
                foreach (UIRepExpandedWidget uro in m_lClusters)
                {
                    if (uro.Id == sId)
                    {
                        return uro;
                    }
                }
                return null;     
            }
            return null;
        }

        /// <summary>
        /// Handles a trigger's head dropped on a state. Pending edits are committed, the dragged
        /// trigger's node info gets the state as its next state, and the state is selected. Nothing
        /// happens if the trigger's drawing or node info is missing.
        /// </summary>
        private void SetNextStateOfTrigger(UIRepState gsr, UIRepTriggerDndData gtdd)
        {
            //Go ahead and move the trigger to the state
            this.CommitSelectedObject();

            UIRepTrigger triggerToMove = (UIRepTrigger)this.GetGraphObjectWithIdAndType(NodeRepType.nrt_trigger, gtdd.Id);
            if (triggerToMove != null)
            {
                BaseTriggerNodeInfo ni = (BaseTriggerNodeInfo)this.GetNodeInfoForGraphObjRep(triggerToMove);
                if (ni != null)
                {
                    ni.SetNextStateId(gsr.Id);
                    UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, gsr.Id);
                    if (uroState != null)
                    {
                        this.SelectGraphObject(uroState);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses an action by which part of the trigger was dragged. The tail moves the trigger
        /// into the state, and the head makes the state its next state. Any other part copies or
        /// moves the trigger there, depending on bMove.
        /// </summary>
        private void DoDragDropTriggerOnState(bool bMove, UIRepState gsr, UIRepTriggerDndData gtdd)
        {
            if (gsr == null || gtdd == null)
            {
                Log.Write(Log.ll_low, "UIRepState or UIRepTriggerDndData passed is null");
                return;
            }

            if (gtdd.DraggedPartType == TriggerPartType.Tail)
            {
                //Move trigger
                MoveTriggerToState(gtdd.Id, gsr.Id);
            }
            else if (gtdd.DraggedPartType == TriggerPartType.Head)
            {
                SetNextStateOfTrigger(gsr, gtdd);
            }
            else
            {
                TransferTriggerToState(bMove, gtdd.Id, gsr.Id);
            }
        }

        private void DoDragDropActionOnTrigger(bool bMove, UIRepTrigger gtr, UIRepActionDndData gadd)
        {
            if (gtr == null || gadd == null)
            {
                Log.Write(Log.ll_low, "GraphTriggerRep or UIRepActionDndData passed is null");
                return;
            }

            TransferActionToTrigger(bMove, gadd.Id, gtr.Id);
        }

        private void DoDragDropActionOnAction(bool bMove, UIRepAction gar, UIRepActionDndData gadd)
        {
            if (gar == null || gadd == null)
            {
                Log.Write(Log.ll_low, "GraphActionRep or UIRepActionDndData passed is null");
                return;
            }

            TransferActionAfterAction(bMove, gadd.Id, gar.Id);
        }

        /// <summary>
        /// The three Transfer helpers share one pattern: commit the selected object's pending
        /// edits, let StatesNodeInfo do the copy or move, then select the affected object by id.
        /// Here the dragged action is placed after the target action and then selected.
        /// </summary>
        private void TransferActionAfterAction(bool bMove, string sToMoveActionId, string sAfterActionId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }
            this.CommitSelectedObject();
            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.TransferActionAfterAction(bMove, sToMoveActionId, sAfterActionId);
                UIRepObject uroToMove = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_action, sToMoveActionId);
                if (uroToMove != null)
                {
                    this.SelectGraphObject(uroToMove);
                }
            }
        }

        private void TransferActionToTrigger(bool bMove, string sActionId, string sTriggerId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }
            this.CommitSelectedObject();
            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.TransferActionToTrigger(bMove, sActionId, sTriggerId);
                UIRepObject uroAction = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_action, sActionId);
                if (uroAction != null)
                {
                    this.SelectGraphObject(uroAction);
                }
            }
        }

        private void TransferTriggerToState(bool bMove, string sTriggerId, string sStateId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }
            this.CommitSelectedObject();
            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.TransferTriggerToState(bMove, sTriggerId, sStateId);
                UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sStateId);
                if (uroState != null)
                {
                    this.SelectGraphObject(uroState);
                }
            }
        }

        /// <summary>
        /// The drag flags are cleared first because, when the drag began in this control,
        /// DoDragDrop in OnMouseMove has not yet returned. Holding exactly Ctrl copies; no
        /// modifier, or Ctrl together with another modifier, moves. DragEventArgs carries screen
        /// coordinates, so they are converted before hit-testing. Valid drops are a collapsed
        /// trigger or trigger on a state, an action on a trigger, and an action on an action;
        /// anything else is ignored.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            m_bDragDropStarted = false;
            m_bInitiateDragDrop = false;
            m_goDndData = null;

			bool bMove = true;
			if(Control.ModifierKeys == Keys.Control)
				bMove = false;

            Point ptMouse = new Point();
            ptMouse.X = e.X;
            ptMouse.Y = e.Y;

            ptMouse = PointToClient(ptMouse);
            
            UIRepObject uroUnderMouse = null;
            if (GetElementUnderMouse(ptMouse.X, ptMouse.Y, out uroUnderMouse))
            {
                UIRepState gsr = uroUnderMouse as UIRepState;
                if (gsr != null)
                {
                    //Case of a UIRepCollapsedTriggerDataDnd
                    UIRepCollapsedTriggerDndData gctd = (UIRepCollapsedTriggerDndData)e.Data.GetData(typeof(UIRepCollapsedTriggerDndData));
                    if (gctd != null)
                    {
                        DoDragDropCollapsedTriggerOnState(bMove, gsr, gctd);
                    }
                    else
                    {
                        //Case such as UIRepTrigger and UIRepCollapsedTrigger                       
                        UIRepTriggerDndData gtdd = (UIRepTriggerDndData)e.Data.GetData(typeof(UIRepTriggerDndData));
                        if (gtdd != null)
                        {
                            DoDragDropTriggerOnState(bMove, gsr, gtdd);
                        }
                        else
                        {
                            Log.Write(Log.ll_low, "Dragged over a state, but the trigger dnd data is null");
                        }
                    }
                }
                else
                {
                    UIRepTrigger gtr = uroUnderMouse as UIRepTrigger;
                    if (gtr != null)
                    {
                        UIRepActionDndData gadd = (UIRepActionDndData)e.Data.GetData(typeof(UIRepActionDndData));
                        if (gadd != null)
                        {
                            DoDragDropActionOnTrigger(bMove, gtr, gadd);
                        }
                        else
                        {
                            Log.Write(Log.ll_low, "Dragged over a trigger, but the action dnd data is null");
                        }
                    }
                    else
                    {
                        UIRepAction gar = uroUnderMouse as UIRepAction;
                        if (gar != null)
                        {
                            UIRepActionDndData gadd = (UIRepActionDndData)e.Data.GetData(typeof(UIRepActionDndData));
                            if (gadd != null)
                            {
                                DoDragDropActionOnAction(bMove, gar, gadd);
                            }
                            else
                            {
                                Log.Write(Log.ll_low, "Dragged over a trigger, but the action dnd data is null");
                            }
                        }
                    }
                }
            }
            return;
      }

        /// <summary>
        /// Collapsed-trigger counterpart of DoDragDropTriggerOnState, passing the drag data's
        /// BaseId and NextId. These paths do not commit the selected object first.
        /// </summary>
        private void DoDragDropCollapsedTriggerOnState(bool bMove, UIRepState gsr, UIRepCollapsedTriggerDndData gctdd)
        {
            if (gsr == null || gctdd == null)
            {
                Log.Write(Log.ll_low, "UIRepState or UIRepTriggerDndData passed is null");
                return;
            }

            if (gctdd.DraggedPartType == TriggerPartType.Tail)
            {
                //Move trigger                
                this.MoveCollapsedTriggersToState(gctdd.BaseId, gctdd.NextId, gsr.Id);
            }
            else if (gctdd.DraggedPartType == TriggerPartType.Head)
            {
                this.SetNextStateOfCollapsedTriggers(gctdd.BaseId, gctdd.NextId, gsr.Id);
            }
            else
            {
                this.TransferCollapsedTriggersToState(bMove, gctdd.BaseId, gctdd.NextId, gsr.Id);
            }
        }

        /// <summary>
        /// The three collapsed-trigger helpers forward BaseId and NextId to StatesNodeInfo, then
        /// select the target state if its drawing is found.
        /// </summary>
        private void TransferCollapsedTriggersToState(bool bMove, string sBaseId, string sNextId, string sStateId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.TransferCollapsedTriggersToState(bMove, sBaseId, sNextId, sStateId);
                UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sStateId);
                if (uroState != null)
                {
                    this.SelectGraphObject(uroState);
                }
            }
        }

        private void SetNextStateOfCollapsedTriggers(string sBaseId, string sNextId, string sStateId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }
            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.SetNextStateOfCollapsedTriggers(sBaseId, sNextId, sStateId);
                UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sStateId);
                if (uroState != null)
                {
                    this.SelectGraphObject(uroState);
                }
            }
        }

        private void MoveCollapsedTriggersToState(string sBaseId, string sNextId, string sStateId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "SSOSiteNodeInfo object is null");
                return;
            }
            StatesNodeInfo sni = (StatesNodeInfo)m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni != null)
            {
                sni.MoveCollapsedTriggersToState(sBaseId, sNextId, sStateId);
                UIRepObject uroState = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sStateId);
                if (uroState != null)
                {
                    this.SelectGraphObject(uroState);
                }
            }
        }

        /// <summary>
        /// Takes focus and captures the mouse for any button. Over a trigger or action, drag data
        /// is prepared and the drag waits for the movement threshold. Over other objects nothing
        /// more happens. Over empty canvas, panning begins from the current screen position.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
			this.Focus();
            this.Capture = true;

            m_goDndData = null;
            UIRepObject uroUnderMouse = null;
			if (GetElementUnderMouse(e.X, e.Y, out uroUnderMouse))
			{
                UIRepTrigger gtr = uroUnderMouse as UIRepTrigger;
                UIRepAction gar = uroUnderMouse as UIRepAction;
                if (gtr != null || gar != null)
                {
                    this.SetDndData(uroUnderMouse, e.X, e.Y);
                }
			}            
            else
            {
                m_bDraggingCanvas = true;
                Cursor.Current = m_curDrag;
                m_ptLastMovePos = this.PointToScreen(new Point(e.X, e.Y));
            }
		}

        /// <summary>
        /// Records the press point and the object's drag payload, arming a drag that has not
        /// started yet.
        /// </summary>
        private void SetDndData(UIRepObject uro, int x, int y)
        {
            m_ptAtMouseDown.X = x;
            m_ptAtMouseDown.Y = y;
            UIRepObjectDnDData data = uro.GetDndData();
            m_goDndData = data;
            m_bInitiateDragDrop = true;
            m_bDragDropStarted = false;
        }
		/// <summary>
		/// Returns true with uro set to the first object, in list order, whose CheckMouseOver
		/// reports a hit; otherwise returns false with uro null. bChanged is reset, then passed to
		/// each CheckMouseOver call, so the caller sees whatever those calls leave in it. Objects
		/// after the hit are not checked. Entries that are not UIRepObject are logged and skipped.
		/// </summary>
		private bool GetObjectUnderMouse<T>(int x, int y, List<T> luro, out UIRepObject uro, ref bool bChanged)
        {
            uro = null;
            bool bOver = false;
            bChanged = false;
            foreach (T obj in luro)
            {
                UIRepObject gor = obj as UIRepObject;
                if (gor == null)
                {
                    Log.Write(Log.ll_low, "Passed templated param which is not derived from GraphObjectRep, passed type = " + obj.GetType().ToString());
                    continue;                
                }

                bOver = gor.CheckMouseOver(new Point(x, y), ref bChanged);
                if (bOver)
                {
                    uro = gor;
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Hit test used for clicks and drops. The || chain stops at the first list with a hit,
		/// which sets the priority: pinned states, states, triggers, collapsed triggers, actions,
		/// errors, widgets, expanded widgets. Example: a point inside both a trigger and an
		/// expanded widget returns the trigger. uro is null when nothing is hit.
		/// </summary>
		private bool GetElementUnderMouse(int x, int y, out UIRepObject uro)
        {
            bool bMouseOverChanged = false;
            uro = null;
            bool bOver = false;

            bOver = GetObjectUnderMouse<UIRepPinnedState>(x, y, m_lPinnedStates, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepState>(x, y, m_lStates, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepTrigger>(x, y, m_lTriggers, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepCollapsedTrigger>(x, y, m_lCollapsedTriggers, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepAction>(x, y, m_lActions, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepError>(x, y, m_lErrors, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepWidget>(x, y, m_lWidgets, out uro, ref bMouseOverChanged) ||
                GetObjectUnderMouse<UIRepExpandedWidget>(x, y, m_lClusters, out uro, ref bMouseOverChanged);

            return bOver;
        }

        /// <summary>
        /// While action data is dragged, the object under the mouse gets the move locator, or the
        /// locator is cleared over empty canvas. A dragged trigger head or tail shows the link
        /// effect. Otherwise Ctrl alone shows copy and anything else shows move, the same rule
        /// OnDragDrop applies.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            UIRepActionDndData gadd = e.Data.GetData(typeof(UIRepActionDndData)) as UIRepActionDndData;

            if(gadd != null)
            {
                Point ptMouse = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                ptMouse = PointToClient(ptMouse);
                UIRepObject uro;
                GetElementUnderMouse(ptMouse.X, ptMouse.Y, out uro);
                SetMoveLocator(uro);

            }
            UIRepTriggerDndData gtdd = e.Data.GetData(typeof(UIRepTriggerDndData)) as UIRepTriggerDndData;
            if (gtdd != null && gtdd.DraggedPartType != TriggerPartType.Body)
            {
                //dragging over a state or trigger, which will involve linking
                e.Effect = DragDropEffects.Link;
                return;
            }
            if(Control.ModifierKeys == Keys.Control)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.Move;
        }

        UIRepObject m_gorMoveLocator = null;
        /// <summary>
        /// Keeps at most one object flagged with ShowMoveLocator and repaints only when the flagged
        /// object changes.
        /// </summary>
        private void SetMoveLocator(UIRepObject uro)
        {
            if ( uro == null && m_gorMoveLocator == null)
            {
                return;
            }
            else if (uro == null && m_gorMoveLocator != null)
            {
                // 1) On, off
                m_gorMoveLocator.ShowMoveLocator = false;
                m_gorMoveLocator = uro;
                this.Invalidate();
            }
            else if( uro != null && m_gorMoveLocator == null)
            {
                // 2) Off, on
                m_gorMoveLocator = uro;
                m_gorMoveLocator.ShowMoveLocator = true;
                this.Invalidate();
            }
            else if (uro != null && m_gorMoveLocator != null)
            {
                if(m_gorMoveLocator == uro)
                {
                    return;
                }
                // 3) Off, on
                m_gorMoveLocator.ShowMoveLocator = false;
                m_gorMoveLocator = uro;
                m_gorMoveLocator.ShowMoveLocator = true;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Clears selection on every state and trigger drawing, without repainting.
        /// </summary>
        private void DeselectAll()
        {
            bool bInvalid = false;
            foreach (UIRepState grs in m_lStates)
            {
                grs.Deselect(ref bInvalid);
            }
            foreach (UIRepTrigger grt in m_lTriggers)
            {
                grt.Deselect(ref bInvalid);
            }		
		}

        public delegate void EnablePasteEvent(bool bEnable);
        /// <summary>
        /// Raised by SetPasteState and on error clicks, without a null check.
        /// </summary>
        public event EnablePasteEvent EnablePaste;

        /// <summary>
        /// Does nothing for a null node info. Otherwise it raises EnablePaste with whether that
        /// node accepts a paste.
        /// </summary>
        private void SetPasteState(NormalNodeInfo ni)
        {
            if (ni == null)
                return;
 
            NormalNodeInfo nni = ni;
            if (nni == null)
                this.EnablePaste(false);

            bool bNorm = nni.IsPasteAllowed();
            this.EnablePaste(bNorm); 
        }

        /// <summary>
        /// Moves the selection to uro, where null means the SSO site, or nothing when no profile is
        /// loaded. There are five cases. For a non-null uro, its node info is selected, the paste
        /// state is updated, and the object is looked up again by type and id, so the selection
        /// lands on the instance in the current lists. If that lookup fails, the method logs and
        /// returns before changing m_gorSelected. Completed paths raise ItemSelected, except
        /// null-to-null with no site, and every path that completes repaints.
        /// </summary>
        private void SelectGraphObject(UIRepObject uro)
        {
           
            bool bInvalid = false;
            bool bConInvalid = false;
			if(m_gorSelected == uro && uro == null)
			{
				//nothing is selected
				if(m_niSSOSite != null)
                {                    
                    m_niSSOSite.SelectNode();
                    this.ItemSelected(m_niSSOSite, NodeRepType.nrt_sso_site, "");
                }
                this.Invalidate();
                return;
			}
			else if(m_gorSelected == uro && uro != null)
			{
				//The same thing was selected again
				uro.Select(ref bInvalid);

				NormalNodeInfo ni = GetNodeInfoForGraphObjRep(uro);
				if(ni != null)
                {                    
                    ni.SelectNode();
                    SetPasteState(ni);
                }

                UIRepObject uroNew = this.GetGraphObjectWithIdAndType(uro.Type, uro.Id);
                if (uroNew == null)
                {
                    Log.Write(Log.ll_low, "Couldn't retrieve graph object with type = " + uro.Type.ToString() + " and id = " + uro.Id);
                    return;
                }
                uroNew.Select(ref bConInvalid);
                m_gorSelected = uroNew;

                this.ItemSelected(m_niSSOSite, uroNew.Type, uroNew.Id);
                this.Invalidate();
				return;
			}
            else if (m_gorSelected != uro && uro == null && m_gorSelected != null)
            {
                m_gorSelected.Deselect(ref bInvalid);
                m_gorSelected = uro;

                if (m_niSSOSite != null)
                {
                    m_niSSOSite.SelectNode();
                    this.ItemSelected(m_niSSOSite, NodeRepType.nrt_sso_site, "");
                }
                else
                {
                    this.ItemSelected(null, NodeRepType.nrt_none, "");
                }
                this.Invalidate();
                return;
            }
            else if (m_gorSelected != uro && uro != null && m_gorSelected == null)
            {
                NormalNodeInfo ni = GetNodeInfoForGraphObjRep(uro);
                if (ni != null)
                {
                    ni.SelectNode();
                    SetPasteState(ni);
                }

                UIRepObject uroNew = this.GetGraphObjectWithIdAndType(uro.Type, uro.Id);
                if (uroNew == null)
                {
                    Log.Write(Log.ll_low, "Couldn't retrieve graph object with type = " + uro.Type.ToString() + " and id = " + uro.Id);
                    return;
                }
                uroNew.Select(ref bConInvalid);
                m_gorSelected = uroNew;

                this.ItemSelected(m_niSSOSite, uroNew.Type, uroNew.Id);                
                this.Invalidate();
                return;
            }
            else
            {
                m_gorSelected.Deselect(ref bInvalid);

                NormalNodeInfo ni = GetNodeInfoForGraphObjRep(uro);
                if (ni != null)
                {
                    ni.SelectNode();
                    SetPasteState(ni);
                }

                UIRepObject uroNew = this.GetGraphObjectWithIdAndType(uro.Type, uro.Id);
                if (uroNew == null)
                {
                    Log.Write(Log.ll_low, "Couldn't retrieve graph object with type = " + uro.Type.ToString() + " and id = " + uro.Id);
                    return;
                }
                uroNew.Select(ref bConInvalid);
                m_gorSelected = uroNew;

                this.ItemSelected(m_niSSOSite, uroNew.Type, uroNew.Id);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Adds a widget for the profile id through the StateEngineSupportNodeInfo. Logs and does
        /// nothing when there is no site or no such node.
        /// </summary>
        public void AddWidget(string sProfileId)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "There is no SSO Site present");
                return;
            }
            StateEngineSupportNodeInfo seni = m_niSSOSite.GetFirstDescendentNodeOfType("StateEngineSupportNodeInfo") as StateEngineSupportNodeInfo;
            if (seni == null)
            {
                Log.Write(Log.ll_low, "Got a null node for child of type 'StateEngineSupportNodeInfo'");
                return;
            }
            seni.AddWidgetsNodeInfo(sProfileId);
        }

        /// <summary>
        /// Adds a state through the states node's menu handler. If the profile has no states node,
        /// one is first created under StateEngineSupportNodeInfo.
        /// </summary>
        public void AddState()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_low, "There is no SSO Site present");
                return;
            }

            StatesNodeInfo sni = m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
            if (sni == null)
            {
                StateEngineSupportNodeInfo seni = m_niSSOSite.GetFirstDescendentNodeOfType("StateEngineSupportNodeInfo") as StateEngineSupportNodeInfo;
                if (seni == null)
                {
                    Log.Write(Log.ll_low, "Got a null node for child of type 'StateEngineSupportNodeInfo'");
                    return;
                }
                sni = seni.AddStatesNode();
                if (sni == null)
                {
                    Log.Write(Log.ll_low, "Got a null node for the child of type 'StatesNodeInfo'");
                    return;
                }
            }
            sni.ConMenuAddStateHandler(null, null);
        }

		/// <summary>
		/// The Click EventArgs is cast to MouseEventArgs, which WinForms supplies for mouse clicks.
		/// Clicking an error writes its text to the log viewer, reports nrt_error, disables paste
		/// and returns without changing the selection. A left click on the text of a widget or
		/// expanded widget toggles its expansion and still selects it. A right click selects first,
		/// then opens the context menu at the current mouse position.
		/// </summary>
		private void OnClick(object sender, EventArgs e)
		{
			UIRepObject uroUnderMouse;
			GetElementUnderMouse(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y, out uroUnderMouse);
			MouseEventArgs me = (MouseEventArgs)e;

            if (uroUnderMouse != null && uroUnderMouse.Type == NodeRepType.nrt_error)
			{
                UIRepError uroError = (UIRepError)uroUnderMouse;
                RealTimeLogViewer.GetInstance().AppendToGeneralTab(uroError.ErrorText, RealTimeLogViewer.LogType.Error);				
                this.ItemSelected(m_niSSOSite, NodeRepType.nrt_error, "");
                this.EnablePaste(false);
                return;
			}
            if (uroUnderMouse != null && uroUnderMouse.Type == NodeRepType.nrt_widget && me.Button == MouseButtons.Left)
            {
                bool bInvalid = false;
                UIRepWidget uroWidget = (UIRepWidget)uroUnderMouse;
                bool bOverText = uroWidget.CheckMouseOverText(new Point(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y), ref bInvalid);
                if (bOverText)
                {
                    WidgetNodeInfo wni = this.m_niSSOSite.GetDescendentNodeWithTypeAndId("WidgetNodeInfo", uroWidget.Id) as WidgetNodeInfo;
                    if (wni != null)
                    {
                        wni.ToggleExpandedState();
                    }
                }
            }

            if (uroUnderMouse != null && uroUnderMouse.Type == NodeRepType.nrt_expanded_widget && me.Button == MouseButtons.Left)
            {
                bool bInvalid = false;
                UIRepExpandedWidget uroCluster = (UIRepExpandedWidget)uroUnderMouse;
                bool bOverText = uroCluster.CheckMouseOverText(new Point(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y), ref bInvalid);
                if (bOverText)
                {
                    WidgetNodeInfo wni = this.m_niSSOSite.GetDescendentNodeWithTypeAndId("WidgetNodeInfo", uroCluster.Id) as WidgetNodeInfo;
                    if (wni != null)
                    {
                        wni.ToggleExpandedState();
                    }
                }
            }

            SelectGraphObject(uroUnderMouse);
			if(me.Button == MouseButtons.Right)
			{
				Point ptMouse = new Point(Control.MousePosition.X, Control.MousePosition.Y);
				ptMouse = PointToClient(ptMouse);
				ShowContextMenu(uroUnderMouse, ptMouse);
			}
		}

        /// <summary>
        /// Right-clicking empty canvas shows the StateEngineSupportNodeInfo menu. A collapsed
        /// trigger shows its own menu, and the method then also tries the node-info menu for it.
        /// Any other object shows its node info's menu if one is found.
        /// </summary>
        private void ShowContextMenu(UIRepObject uro, Point pt)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }
            
            if (uro == null)
            {
                //Statemachine Region 1 (This is the right click on an empty canvas right click case)
                //show context menu
                StateEngineSupportNodeInfo seni = m_niSSOSite.GetFirstDescendentNodeOfType("StateEngineSupportNodeInfo") as StateEngineSupportNodeInfo;              
                if(seni != null)
                    seni.HandleMenuRequest(this, pt);
                
                return;                    
            }
            
            UIRepCollapsedTrigger cgr = uro as UIRepCollapsedTrigger;
            if(cgr != null)
            {
                //Just print a list of events it's attached to..
                cgr.ShowContextMenu(this, m_niSSOSite, pt);
            }

            NormalNodeInfo ni = GetNodeInfoForGraphObjRep(uro);
            if(ni != null)
                ni.HandleMenuRequest(this, pt);
        }

        /// <summary>
        /// Finds the node info with the drawing object's type and id in the site tree. Returns null
        /// when there is no site or no match.
        /// </summary>
        private NormalNodeInfo GetNodeInfoForGraphObjRep(UIRepObject uro)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return null;
            }
			
			return m_niSSOSite.GetDescendentNodeWithNumericTypeAndId(uro.Type, uro.Id);
        }

        /// <summary>
        /// Ends panning, capture, auto-scroll and any armed or running drag, for every button.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_bDraggingCanvas = false;

            this.Capture = false;

            m_bDraggedOut = false;
            m_tmScroll.Stop();
            m_bDragDropStarted = false;
            m_bInitiateDragDrop = false;
            m_goDndData = null;
        }

        
        private void OnMove(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Converts a simple-support profile into a state-engine one. The XPath picks the element
        /// whose child is simple_sso_support, and that element's parent is treated as the document
        /// root. The converted element is imported into the owner document and swapped in as the
        /// root's last child. The parent observer is then notified, with cookie -1, about the
        /// root's grandparent, which is m_xnNode itself given the relative path, and the control
        /// reloads from that node. A zero result or null element from the converter leaves the XML
        /// untouched.
        /// </summary>
        private void m_llEnableEditing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ///We'll peel back two layers.. and find the parent.. which is the DocRoot
            ///in case of Simple Support ,SimpleSupport -> parent of SimpleSupport -> DocRoot
            XmlNode xnSimpleSupport = this.m_xnNode.SelectSingleNode("storage_template_id_value_pair/value/sso_support/simple_sso_support/parent::*[1]");
            if (xnSimpleSupport != null)
            {
                XmlNode xnDocRoot = xnSimpleSupport.ParentNode;
                XmlNode xnStateMachine;
                int nFound = DataUtils.ConvertSimpleToStateEngineSupport(xnSimpleSupport, out xnStateMachine);
                if (nFound != 0 && xnStateMachine != null)
                {
                    //Replace SimpleSupport with the Actual element
                    xnStateMachine = xnDocRoot.OwnerDocument.ImportNode(xnStateMachine, true);
                    xnDocRoot.RemoveChild(xnSimpleSupport);
                    xnDocRoot.AppendChild(xnStateMachine);

                    m_oObserver.Notify(xnDocRoot.ParentNode.ParentNode, false, -1, new List<ModifiedDataHints>());

                    this.Update(xnDocRoot.ParentNode.ParentNode, new List<ModifiedDataHints>());
                }                
            }
        }

        /// <summary>
        /// FadeAll and the five methods after it share one shape: they forward to the
        /// StatesNodeInfo of the loaded site. Each logs and returns when no profile is loaded and
        /// returns silently when the profile has no states node. The direct cast throws if the node
        /// found is of another type.
        /// </summary>
        public void FadeAll()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.FadeAll();
        }
        public void DarkenAll()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.DarkenAll();
        }

        public void CollapseAll()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.CollapseAll();
        }

        public void CollapseFaded()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.CollapseFaded();
        }

        public void ExpandDarkened()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.ExpandDarkened();
        }
        public void ExpandAll()
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return;
            }

            StatesNodeInfo sni = (StatesNodeInfo) m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo");
            if (sni == null)
            {
                return;
            }

            sni.ExpandAll();
        }

        
        /// <summary>
        /// Copy and cut act only on a selected action or trigger, checked in that order. Each does
        /// nothing when no matching node info is found.
        /// </summary>
        public void CopySelected()
        {
            if (m_gorSelected == null)
            {
                Log.Write(Log.ll_low, "No object selected");
                return;
            }

            NormalNodeInfo ni =  GetNodeInfoForGraphObjRep(m_gorSelected);

            BaseActionNodeInfo ahni = ni as BaseActionNodeInfo;
            if (ahni != null)
            {
                ahni.ConMenuCopyHandler(null, null);
                return;
            }

            BaseTriggerNodeInfo tni = ni as BaseTriggerNodeInfo;
            if (tni != null)
            {
                tni.ConMenuCopyHandler(null, null);
            }
        }


        public void CutSelected()
        {
            if (m_gorSelected == null)
            {
                Log.Write(Log.ll_low, "No object selected");
                return;
            }
            NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);

            BaseActionNodeInfo ahni = ni as BaseActionNodeInfo;
            if (ahni != null)
            {
                ahni.ConMenuCutHandler(null, null);
                return;
            }

            BaseTriggerNodeInfo tni = ni as BaseTriggerNodeInfo;
            if (tni != null)
            {
                tni.ConMenuCutHandler(null, null);
            }
        }

        /// <summary>
        /// Paste targets a selected state or trigger. A selected action is ignored here, although
        /// Ctrl+V does accept one.
        /// </summary>
        public void PasteToSelected()
        {
            if (m_gorSelected == null)
            {
                Log.Write(Log.ll_low, "No object selected");
                return;
            }
            NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);

            StateNodeInfo gsni = ni as StateNodeInfo;
            if (gsni != null)
            {
                gsni.ConMenuPasteHandler(null, null);
                return;
            }

            BaseTriggerNodeInfo tni = ni as BaseTriggerNodeInfo;
            if (tni != null)
            {
                tni.ConMenuPasteHandler(null, null);
            }
        }

        /// <summary>
        /// Checks for an action, trigger, state, pinned state and widget node info in that order
        /// and calls the first match's delete handler.
        /// </summary>
        public void DeleteSelected()
        {
            if (m_gorSelected == null)
            {
                Log.Write(Log.ll_low, "No object selected");
                return;
            }

            NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);

            BaseActionNodeInfo ahni = ni as BaseActionNodeInfo;
            if (ahni != null)
            {
                ahni.ConMenuDeleteHandler(null, null);
                return;
            }

            BaseTriggerNodeInfo tni = ni as BaseTriggerNodeInfo;
            if (tni != null)
            {
                tni.ConMenuDeleteHandler(null, null);
                return;
            }

            StateNodeInfo gsni = ni as StateNodeInfo;
            if (gsni != null)
            {
                gsni.ConMenuDeleteHandler(null, null);
                return;
            }

            PinnedStateNodeInfo pni = ni as PinnedStateNodeInfo;
            if (pni != null)
            {
                ni.ConMenuDeleteHandler(null, null);
                return;
            }

            WidgetNodeInfo wni = ni as WidgetNodeInfo;
            if (wni != null)
            {
                wni.ConMenuDeleteHandler(null, null);
            }

        }

        /// <summary>
        /// Directions for MoveCanvasEvent, numbered from 1.
        /// </summary>
        public enum MoveDirection
        {
            md_left = 1,
            md_right,
            md_top,
            md_bottom
        }
        public delegate void MoveCanvas(MoveDirection md);
        /// <summary>
        /// Raised by the auto-scroll timer, possibly twice per tick when the mouse is past a
        /// corner.
        /// </summary>
        public event MoveCanvas MoveCanvasEvent;

        public delegate void MoveToCanvas(int ndx, int ndy);
        /// <summary>
        /// Raised during canvas panning with the screen-space mouse delta since the last move.
        /// </summary>
        public event MoveToCanvas MoveToCanvasEvent;

        /// <summary>
        /// A drag leaving the control starts auto-scrolling.
        /// </summary>
        private void OnDragLeave(object sender, EventArgs e)
        {
            m_bDraggedOut = true;
            m_tmScroll.Start();            
            
        }

        /// <summary>
        /// Compares the mouse with the parent's client area in screen coordinates and requests a
        /// scroll for each side it has passed. Example: if the parent's client area spans screen x
        /// 100 to 900 and y 50 to 650, a mouse at (80, 700) asks for left and bottom on every 40 ms
        /// tick. Needs a parent control, and does nothing without a MoveCanvasEvent subscriber.
        /// </summary>
        private void m_tmScroll_Tick(object sender, EventArgs e)
        {
            if (this.MoveCanvasEvent == null)
                return;

            Point ptParentTopLeft = this.Parent.PointToScreen(new Point(this.Parent.ClientRectangle.Left, this.Parent.ClientRectangle.Top));    
            Point ptParentBottomRight = this.Parent.PointToScreen(new Point(this.Parent.ClientRectangle.Right, this.Parent.ClientRectangle.Bottom));    

            if (Control.MousePosition.X < ptParentTopLeft.X)
                this.MoveCanvasEvent(MoveDirection.md_left);

            if (Control.MousePosition.Y < ptParentTopLeft.Y)
                this.MoveCanvasEvent(MoveDirection.md_top);
            
            if (Control.MousePosition.X > ptParentBottomRight.X)
                this.MoveCanvasEvent(MoveDirection.md_right);
                        
            if (Control.MousePosition.Y > ptParentBottomRight.Y)
                this.MoveCanvasEvent(MoveDirection.md_bottom);                
        }

        /// <summary>
        /// Re-entering the control with a drag stops auto-scrolling.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            m_bDraggedOut = false;
            m_tmScroll.Stop();
        }

        /// <summary>
        /// Gaining focus also stops auto-scrolling.
        /// </summary>
        private void OnEnter(object sender, EventArgs e)
        {
            m_bDraggedOut = false;
            m_tmScroll.Stop();
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts are checked one block after another, so a key can pass through more
        /// than one block. Delete deletes the selection. F2 fades the selected state and reselects
        /// it. Ctrl+Z undoes. Ctrl+C, Ctrl+X and Delete copy, cut or delete a selected trigger or
        /// action. F12 moves a trigger's head to a new state. F9 and F10 cycle the selection.
        /// Ctrl+V pastes. F4 expands and F3 collapses. Ctrl+F2 and Ctrl+Shift+F2 call FadeAll and
        /// DarkenAll.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = false;
            if (e.KeyCode == Keys.Delete && m_gorSelected != null)
            {
                DeleteSelected();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.F2 && !e.Alt && !e.Shift && !e.Control && m_gorSelected != null && m_gorSelected.Type == NodeRepType.nrt_state)
            {
                StateNodeInfo sni = (StateNodeInfo) GetNodeInfoForGraphObjRep(m_gorSelected);
                
                if (sni != null && e.KeyCode == Keys.F2)
                {
                    string sId = m_gorSelected.Id;
                    // The id is saved before fading and the state is looked up again afterwards,
                    // so reselection uses the drawing now in m_lStates.
                    sni.ConFadeHandler(null, null);

                    UIRepObject uroSelect = this.GetGraphObjectWithIdAndType(NodeRepType.nrt_state, sId);
                    SelectGraphObject(uroSelect);
                    e.Handled = true;
                }
            }
            
            // Ctrl+Z returns at once, so no later shortcut is checked. Undo runs with or without a
            // selection.
            if (e.KeyCode == Keys.Z && e.Control && !e.Shift && !e.Alt)
            {
                Undo();
                return;
            }
            // && binds tighter than ||, so this is true for Ctrl+C or Ctrl+X without Shift or Alt,
            // or for Delete with no modifiers. With a trigger or action selected, its node info
            // copies, cuts or deletes it. With nothing selected, only Ctrl+C does anything,
            // copying through the states node.
            if ((e.KeyCode == Keys.C || e.KeyCode == Keys.X ) && (e.Control && !e.Shift && !e.Alt) || e.KeyCode == Keys.Delete && !e.Shift && !e.Control && !e.Alt )
            {
                if (m_gorSelected != null)
                {
                    if (m_gorSelected.Type == NodeRepType.nrt_trigger || m_gorSelected.Type == NodeRepType.nrt_action)
                    {
                        NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);
                        if (ni == null)
                        {
                            Log.Write(Log.ll_low, "Didn't get a NormalNodeInfo for the graph object");
                            return;
                        }

                        if (e.KeyCode == Keys.C)
                        {
                            ni.ConMenuCopyHandler(null, null);
                        }
                        else if (e.KeyCode == Keys.X)
                        {
                            ni.ConMenuCutHandler(null, null);
                        }
                        else if (e.KeyCode == Keys.Delete)
                        {
                            ni.ConMenuDeleteHandler(null, null);
                        }
                        e.Handled = true;
                    }
                    
                }
                if (m_gorSelected == null && m_niSSOSite != null)
                {
                    StatesNodeInfo sni = m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
                    if (sni == null)
                    {
                        Log.Write(Log.ll_medium, "No states node found");
                        return;
                    }

                    if (e.KeyCode == Keys.C)
                    {
                        sni.ConMenuCopyHandler(null, null);
                        e.Handled = true;
                    }
                }
            }

            // F12 alone, with a trigger selected.
            if (e.KeyCode == Keys.F12 && !e.Control && !e.Alt && !e.Shift && m_gorSelected != null && m_gorSelected.Type == NodeRepType.nrt_trigger )
            {
                BaseTriggerNodeInfo btni = (BaseTriggerNodeInfo)GetNodeInfoForGraphObjRep(m_gorSelected);
                if (btni == null)
                {
                    Log.Write(Log.ll_low, "Didn't get a BaseTriggerNodeInfo for the graph object");
                    return;
                }
                btni.MoveHeadToNewState();
            }
            // Applies to a selected trigger, action or state. F10 calls SelectNextItemOfSameType
            // and F9 calls SelectNextItem, and Shift switches each to its Previous counterpart.
            // The node info is cast directly to ISelectionCycleSupport, which throws if it does
            // not implement that interface.
            if( (e.KeyCode == Keys.F10 || e.KeyCode == Keys.F9) && !e.Control && !e.Alt && m_gorSelected != null )
            {
                if (m_gorSelected.Type == NodeRepType.nrt_trigger || m_gorSelected.Type == NodeRepType.nrt_action || m_gorSelected.Type == NodeRepType.nrt_state)
                {
                    ISelectionCycleSupport sco = (ISelectionCycleSupport)GetNodeInfoForGraphObjRep(m_gorSelected);
                    if (sco == null)
                    {
                        Log.Write(Log.ll_low, "Didn't get a ISelectionCycleSupport for the graph object");
                        return;
                    }

                    if (e.Shift && e.KeyCode == Keys.F10)
                    {
                        sco.SelectPreviousItemOfSameType();
                    }
                    else if (!e.Shift && e.KeyCode == Keys.F10)
                    {
                        sco.SelectNextItemOfSameType();
                    }
                    else if (!e.Shift && e.KeyCode == Keys.F9)
                    {
                        sco.SelectNextItem();
                    }
                    else if (e.Shift && e.KeyCode == Keys.F9)
                    {
                        sco.SelectPreviousItem();
                    }
                    e.Handled = true;
                }
            }
            // Ctrl+V pastes into a selected state, trigger or action. With nothing selected, it
            // pastes through the states node.
            if (e.KeyCode == Keys.V && e.Control && !e.Shift && !e.Alt)
            {

                if (m_gorSelected != null)
                {
                    if (m_gorSelected.Type == NodeRepType.nrt_state || m_gorSelected.Type == NodeRepType.nrt_trigger || m_gorSelected.Type == NodeRepType.nrt_action)
                    {
                        // The paste goes to the node info of the selected state, trigger or
                        // action.
                        NormalNodeInfo ni = GetNodeInfoForGraphObjRep(m_gorSelected);
                        if (ni == null)
                        {
                            Log.Write(Log.ll_low, "Didn't get a NormalNodeInfo for the graph object");
                            return;
                        }
                        ni.ConMenuPasteHandler(null, null);
                        e.Handled = true;
                    }
                }
                if (m_gorSelected == null && m_niSSOSite != null)
                {
                    //No object is selected.. the user needs to paste into empty canvas

                    StatesNodeInfo sni = m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
                    if (sni == null)
                    {
                        Log.Write(Log.ll_medium, "No states node found");
                        return;
                    }

                    if (e.KeyCode == Keys.V)
                    {
                        sni.ConMenuPasteHandler(null, null);
                        e.Handled = true;
                    }
                }
            }
            // F4 expands the triggers of a selected state, or a selected trigger itself. F3 below
            // collapses them the same way, but its trigger branch leaves Handled false.
            if (e.KeyCode == Keys.F4 && !e.Alt && !e.Shift && !e.Control &&  m_gorSelected != null )
            {
                NormalNodeInfo nni = GetNodeInfoForGraphObjRep(m_gorSelected);
                StateNodeInfo sni = nni as StateNodeInfo;
                if (sni != null)
                {
                    sni.ConExpandTriggersHandler(null, null);
                    e.Handled = true;
                }

                BaseTriggerNodeInfo tni = nni as BaseTriggerNodeInfo;
                if (tni != null)
                {
                     tni.ConMenuExpandHandler(null, null);
                     e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.F3 && !e.Alt && !e.Shift && !e.Control && m_gorSelected != null )
            {
                NormalNodeInfo nni = GetNodeInfoForGraphObjRep(m_gorSelected);

                StateNodeInfo sni = nni as StateNodeInfo;
                if (sni != null)
                {
                     sni.ConCollapseTriggersHandler(null, null);
                     e.Handled = true;
                }

                BaseTriggerNodeInfo tni = nni as BaseTriggerNodeInfo;
                if (tni != null)
                {
                    tni.ConMenuCollapseHandler(null, null);
                }
            }
            // Ctrl+F2 calls FadeAll on the states node and Ctrl+Shift+F2 calls DarkenAll. Holding
            // Alt disables both.
            if (e.KeyCode == Keys.F2 && !e.Alt && e.Control)
            {
                if (!e.Shift)
                {                    
                    if (m_niSSOSite == null)
                    {
                        Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                        return;
                    }
                    
                    StatesNodeInfo sni = m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
                    if (sni == null)
                    {
                        return;
                    }
                    
                    sni.FadeAll();
                    e.Handled = true;
                }
                else
                {
                    if (m_niSSOSite == null)
                    {
                        Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                        return;
                    }
                    
                    StatesNodeInfo sni = m_niSSOSite.GetFirstDescendentNodeOfType("StatesNodeInfo") as StatesNodeInfo;
                    if (sni == null)
                    {
                        return;
                    }
                    sni.DarkenAll();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs StateEngineValidator on the current XML and appends its output to the log viewer as
        /// info lines, trimmed and then split on CRLF or LF. Example: "a\r\nb\n" becomes the lines
        /// "a" and "b", and an empty result becomes one empty line.
        /// </summary>
        public void DoHeuristicValidation()
        {
            string sParseResult = "";
            StateEngineValidator.GetInstance().ValidateStateEngine(m_xnNode, out sParseResult);
            RealTimeLogViewer.GetInstance().AppendToGeneralTab(new List<string>(sParseResult.Trim().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None)), RealTimeLogViewer.LogType.Info);
        }


        /// <summary>
        /// Replaces text across the site tree and returns the count the site reports, or 0 when no
        /// profile is loaded. Clearing the selection afterwards reselects the site node.
        /// </summary>
        internal int ReplaceText(string sSearch, string sReplace)
        {
            if (m_niSSOSite == null)
            {
                Log.Write(Log.ll_medium, "The SSOSiteNodeInfo member is null, most probably no profile is loaded in AS");
                return 0;
            }
            
            int nNumTimes = m_niSSOSite.ReplaceText(sSearch, sReplace);            

            //Make it blink
            this.SelectGraphObject(null);
            return nNumTimes;
        }

        /// <summary>
        /// Clears the selection and takes a node from UndoFacility.Retrieve. If there is one, it is
        /// handed to the SSO site's Notify with the merge flag set and this control's cookie. The
        /// flag set around that call keeps the restored XML from being saved again as a new
        /// snapshot. Undo availability is reported afterwards whether or not anything was restored.
        /// </summary>
        internal void Undo()
        {
            this.SelectGraphObject(null);
            XmlNode xnForUndo = UndoFacility.GetInstance().Retrieve();
            if (xnForUndo != null)
            {
                m_bSendingUndoNotificationUp = true;
                m_niSSOSite.Notify(xnForUndo, true, m_nCookie, new List<ModifiedDataHints>());
                m_bSendingUndoNotificationUp = false;
            }


            if (this.UndoAvailable != null)            
                this.UndoAvailable(UndoFacility.GetInstance().UndoAvailable);            
        }

        /// <summary>
        /// Right-aligns the three conversion controls with fixed margins. Example: in a 600 pixel
        /// wide control, a 32 pixel wide picture box gets Left 560.
        /// </summary>
        private void RepositionConvertLink()
        {
            this.m_pbAccessProfile.Left = this.Width - 8 - m_pbAccessProfile.Width;
            this.m_lbEditingDesc.Left = this.Width - 6 - m_lbEditingDesc.Width;
            this.m_llEnableEditing.Left = this.Width - 24 - m_llEnableEditing.Width;
        }


        /// <summary>
        /// Marks the drawn state with this id as played, if one is found; the trigger handler below
        /// does the same for triggers.
        /// </summary>
        public void OnSatePlayedEvent(string sStateId)
        {
            PlayableUIRepObject pr = this.m_lStates.Find(sStateId);
            if (pr != null)
            {   
                pr.DoPlay();           
            }
        }
        public void OnTriggerPlayedEvent(string sTriggerId)
        {
            PlayableUIRepObject pr = this.m_lTriggers.Find(sTriggerId);
            if(pr != null)
            {
                pr.DoPlay();
            }
        }
        /// <summary>
        /// Clears the playback marks on states and triggers and the status dictionary shared by
        /// PlayableUIRepObject, then repaints.
        /// </summary>
        public void OnStop()
        {
            this.m_lTriggers.ClearPlaybackStatus();
            this.m_lStates.ClearPlaybackStatus();
            PlayableUIRepObject.ClearStatusDictionary();
            this.Invalidate();
        }
    }
}
