using System;
using System.Drawing;
using System.Windows.Forms;
using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// The state engine page of the access profile view: a tool strip over the state engine editor,
    /// which scrolls inside its container. The tools act on the editor (add a state, copy, cut,
    /// paste and delete the selection, undo, collapse, expand, fade and darken, check the state
    /// engine, save the picture); the editor asks the page to scroll when it centres an object, is
    /// dragged or drags something past the edge, and to resize when its canvas grows.
    /// </summary>
    public class StateEngineEditorWithToolbar : BidiControl
    {
        /// <summary>
        /// Pixels scrolled per tick while something is dragged past the edge.
        /// </summary>
        private const int mc_nScrollStep = 20;

        private System.ComponentModel.IContainer components = null;
        private ToolStrip m_tsTools;
        private ToolStripButton m_tsbAddState;
        private ToolStripSeparator m_tssEdit;
        private ToolStripButton m_tsbCopy;
        private ToolStripButton m_tsbCut;
        private ToolStripButton m_tsbPaste;
        private ToolStripButton m_tsbDelete;
        private ToolStripButton m_tsbUndo;
        private ToolStripSeparator m_tssView;
        private ToolStripButton m_tsbCollapseAll;
        private ToolStripButton m_tsbExpandAll;
        private ToolStripButton m_tsbFadeAll;
        private ToolStripButton m_tsbDarkenAll;
        private ToolStripButton m_tsbCollapseFaded;
        private ToolStripButton m_tsbExpandDarkened;
        private ToolStripSeparator m_tssCheck;
        private ToolStripButton m_tsbValidate;
        private ToolStripButton m_tsbSaveImage;
        private StateEngineEditorContainer m_oSEContainer;

        /// <summary>
        /// Canvas size the editor asked for last.
        /// </summary>
        private Size m_szCanvas = new Size(0, 0);

        public StateEngineEditorWithToolbar()
        {
            InitializeComponent();


            m_oSEContainer.ItemSelected += new StateEngineEditorContainer.ItemSelectedEvent(OnItemSelected);
            m_oSEContainer.ReqCanvasSizeChanged += new StateEngineEditorContainer.RequiredCanvasSizeChanged(OnReqCanvasSizeChanged);
            m_oSEContainer.EnablePaste += new StateEngineEditorContainer.EnablePasteEvent(OnEnablePaste);
            m_oSEContainer.ShowingProfileTypeEvent += new StateEngineEditorContainer.ShowingProfileType(OnShowingProfileType);
            m_oSEContainer.Resize += new EventHandler(OnContainerResize);

            StateEngineEditorControl oEditor = m_oSEContainer.InnerStateEngineControl;
            oEditor.CenterRectangle += new StateEngineEditorControl.CenterRectangleEvent(OnCenterRectangle);
            oEditor.MoveCanvasEvent += new StateEngineEditorControl.MoveCanvas(OnMoveCanvas);
            oEditor.MoveToCanvasEvent += new StateEngineEditorControl.MoveToCanvas(OnMoveToCanvas);
            oEditor.UndoAvailable += new StateEngineEditorControl.UndoAvailableEvent(OnUndoAvailable);

            EnableSelectionTools(NodeRepType.nrt_none);
            m_tsbPaste.Enabled = false;
            m_tsbUndo.Enabled = false;
        }

        /// <summary>
        /// The state engine editor on this page.
        /// </summary>
        public StateEngineEditorControl InnerStateEngineControl
        {
            get { return m_oSEContainer.InnerStateEngineControl; }
        }

        #region Editor events

        /// <summary>
        /// Copy, cut and delete act on a selected trigger or action; a state, a pinned state or a
        /// widget can only be deleted.
        /// </summary>
        private void OnItemSelected(SSOSiteNodeInfo niSSOSite, NodeRepType nrt, string sId)
        {
            EnableSelectionTools(nrt);
        }

        private void EnableSelectionTools(NodeRepType nrt)
        {
            bool bTriggerOrAction = (nrt == NodeRepType.nrt_trigger || nrt == NodeRepType.nrt_action);
            m_tsbCopy.Enabled = bTriggerOrAction;
            m_tsbCut.Enabled = bTriggerOrAction;
            m_tsbDelete.Enabled = bTriggerOrAction || nrt == NodeRepType.nrt_state ||
                nrt == NodeRepType.nrt_pinned_state || nrt == NodeRepType.nrt_widget;
        }

        private void OnEnablePaste(bool bEnable)
        {
            m_tsbPaste.Enabled = bEnable;
        }

        private void OnUndoAvailable(bool bAvailable)
        {
            m_tsbUndo.Enabled = bAvailable;
        }

        /// <summary>
        /// A wizard-made profile is shown read only: only the picture can be saved.
        /// </summary>
        private void OnShowingProfileType(ShownProfileType sptCur)
        {
            bool bEditable = (sptCur == ShownProfileType.spt_state_machine);
            foreach (ToolStripItem tsi in m_tsTools.Items)
            {
                if (tsi != m_tsbSaveImage)
                    tsi.Visible = bEditable;
            }
            if (!bEditable)
            {
                EnableSelectionTools(NodeRepType.nrt_none);
            }
        }

        /// <summary>
        /// The editor is as large as its canvas, and at least as large as the visible part of the
        /// container, which scrolls over it.
        /// </summary>
        private void OnReqCanvasSizeChanged(int x, int y)
        {
            m_szCanvas = new Size(x, y);
            SizeEditorToCanvas();
        }

        private void OnContainerResize(object sender, EventArgs e)
        {
            SizeEditorToCanvas();
        }

        private void SizeEditorToCanvas()
        {
            Size szView = m_oSEContainer.ClientSize;
            InnerStateEngineControl.Size = new Size(Math.Max(m_szCanvas.Width, szView.Width),
                Math.Max(m_szCanvas.Height, szView.Height));
        }

        /// <summary>
        /// Scrolls so that the rectangle (in editor coordinates) is in the middle of the view.
        /// </summary>
        private void OnCenterRectangle(Rectangle rct)
        {
            Size szView = m_oSEContainer.ClientSize;
            ScrollTo(rct.X + rct.Width / 2 - szView.Width / 2, rct.Y + rct.Height / 2 - szView.Height / 2);
        }

        /// <summary>
        /// The canvas follows the mouse that drags it: a move by (dx, dy) scrolls back by as much.
        /// </summary>
        private void OnMoveToCanvas(int ndx, int ndy)
        {
            Point ptCur = m_oSEContainer.AutoScrollPosition;
            ScrollTo(-ptCur.X - ndx, -ptCur.Y - ndy);
        }

        /// <summary>
        /// Something dragged past an edge scrolls the view towards it.
        /// </summary>
        private void OnMoveCanvas(StateEngineEditorControl.MoveDirection md)
        {
            Point ptCur = m_oSEContainer.AutoScrollPosition;
            int x = -ptCur.X;
            int y = -ptCur.Y;
            switch (md)
            {
                case StateEngineEditorControl.MoveDirection.md_left: x -= mc_nScrollStep; break;
                case StateEngineEditorControl.MoveDirection.md_right: x += mc_nScrollStep; break;
                case StateEngineEditorControl.MoveDirection.md_top: y -= mc_nScrollStep; break;
                case StateEngineEditorControl.MoveDirection.md_bottom: y += mc_nScrollStep; break;
            }
            ScrollTo(x, y);
        }

        private void ScrollTo(int x, int y)
        {
            m_oSEContainer.AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
        }

        #endregion

        #region Tools

        private void m_tsbAddState_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.AddState();
        }

        private void m_tsbCopy_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.CopySelected();
        }

        private void m_tsbCut_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.CutSelected();
        }

        private void m_tsbPaste_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.PasteToSelected();
        }

        private void m_tsbDelete_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.DeleteSelected();
        }

        private void m_tsbUndo_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.Undo();
        }

        private void m_tsbCollapseAll_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.CollapseAll();
        }

        private void m_tsbExpandAll_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.ExpandAll();
        }

        private void m_tsbFadeAll_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.FadeAll();
        }

        private void m_tsbDarkenAll_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.DarkenAll();
        }

        private void m_tsbCollapseFaded_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.CollapseFaded();
        }

        private void m_tsbExpandDarkened_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.ExpandDarkened();
        }

        /// <summary>
        /// The findings go to the general tab of the log pane.
        /// </summary>
        private void m_tsbValidate_Click(object sender, EventArgs e)
        {
            InnerStateEngineControl.DoHeuristicValidation();
        }

        /// <summary>
        /// Saves the state engine as drawn to a picture file the user chooses.
        /// </summary>
        private void m_tsbSaveImage_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PNG (*.png)|*.png";
            sfd.DefaultExt = "png";
            if (sfd.ShowDialog(this) != DialogResult.OK)
                return;

            if (InnerStateEngineControl.SaveAsJpeg(sfd.FileName) != 1)
            {
                Log.Write(Log.ll_low, "Could not save the state engine picture to " + sfd.FileName);
                OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_CaughErrorSavingImage"),
                    ASResourceProvider.GetInstance().GetString("AS_RES_Error"), true);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StateEngineEditorWithToolbar));
            this.m_tsTools = new System.Windows.Forms.ToolStrip();
            this.m_tsbAddState = new System.Windows.Forms.ToolStripButton();
            this.m_tssEdit = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.m_tsbCut = new System.Windows.Forms.ToolStripButton();
            this.m_tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.m_tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.m_tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.m_tssView = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.m_tsbExpandAll = new System.Windows.Forms.ToolStripButton();
            this.m_tsbFadeAll = new System.Windows.Forms.ToolStripButton();
            this.m_tsbDarkenAll = new System.Windows.Forms.ToolStripButton();
            this.m_tsbCollapseFaded = new System.Windows.Forms.ToolStripButton();
            this.m_tsbExpandDarkened = new System.Windows.Forms.ToolStripButton();
            this.m_tssCheck = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbValidate = new System.Windows.Forms.ToolStripButton();
            this.m_tsbSaveImage = new System.Windows.Forms.ToolStripButton();
            this.m_oSEContainer = new GalmeTia.StateEngineEditorContainer();
            this.m_tsTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tsTools
            // 
            this.m_tsTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.m_tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddState,
            this.m_tssEdit,
            this.m_tsbCopy,
            this.m_tsbCut,
            this.m_tsbPaste,
            this.m_tsbDelete,
            this.m_tsbUndo,
            this.m_tssView,
            this.m_tsbCollapseAll,
            this.m_tsbExpandAll,
            this.m_tsbFadeAll,
            this.m_tsbDarkenAll,
            this.m_tsbCollapseFaded,
            this.m_tsbExpandDarkened,
            this.m_tssCheck,
            this.m_tsbValidate,
            this.m_tsbSaveImage});
            resources.ApplyResources(this.m_tsTools, "m_tsTools");
            this.m_tsTools.Name = "m_tsTools";
            this.m_tsTools.Tag = "pn_state_engine_editor";
            // 
            // tool strip buttons
            // 
            this.m_tsbAddState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbAddState, "m_tsbAddState");
            this.m_tsbAddState.Name = "m_tsbAddState";
            this.m_tsbAddState.Click += new System.EventHandler(this.m_tsbAddState_Click);
            this.m_tssEdit.Name = "m_tssEdit";
            this.m_tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbCopy, "m_tsbCopy");
            this.m_tsbCopy.Name = "m_tsbCopy";
            this.m_tsbCopy.Click += new System.EventHandler(this.m_tsbCopy_Click);
            this.m_tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbCut, "m_tsbCut");
            this.m_tsbCut.Name = "m_tsbCut";
            this.m_tsbCut.Click += new System.EventHandler(this.m_tsbCut_Click);
            this.m_tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbPaste, "m_tsbPaste");
            this.m_tsbPaste.Name = "m_tsbPaste";
            this.m_tsbPaste.Click += new System.EventHandler(this.m_tsbPaste_Click);
            this.m_tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbDelete, "m_tsbDelete");
            this.m_tsbDelete.Name = "m_tsbDelete";
            this.m_tsbDelete.Click += new System.EventHandler(this.m_tsbDelete_Click);
            this.m_tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbUndo, "m_tsbUndo");
            this.m_tsbUndo.Name = "m_tsbUndo";
            this.m_tsbUndo.Click += new System.EventHandler(this.m_tsbUndo_Click);
            this.m_tssView.Name = "m_tssView";
            this.m_tsbCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbCollapseAll, "m_tsbCollapseAll");
            this.m_tsbCollapseAll.Name = "m_tsbCollapseAll";
            this.m_tsbCollapseAll.Click += new System.EventHandler(this.m_tsbCollapseAll_Click);
            this.m_tsbExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbExpandAll, "m_tsbExpandAll");
            this.m_tsbExpandAll.Name = "m_tsbExpandAll";
            this.m_tsbExpandAll.Click += new System.EventHandler(this.m_tsbExpandAll_Click);
            this.m_tsbFadeAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbFadeAll, "m_tsbFadeAll");
            this.m_tsbFadeAll.Name = "m_tsbFadeAll";
            this.m_tsbFadeAll.Click += new System.EventHandler(this.m_tsbFadeAll_Click);
            this.m_tsbDarkenAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbDarkenAll, "m_tsbDarkenAll");
            this.m_tsbDarkenAll.Name = "m_tsbDarkenAll";
            this.m_tsbDarkenAll.Click += new System.EventHandler(this.m_tsbDarkenAll_Click);
            this.m_tsbCollapseFaded.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbCollapseFaded, "m_tsbCollapseFaded");
            this.m_tsbCollapseFaded.Name = "m_tsbCollapseFaded";
            this.m_tsbCollapseFaded.Click += new System.EventHandler(this.m_tsbCollapseFaded_Click);
            this.m_tsbExpandDarkened.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbExpandDarkened, "m_tsbExpandDarkened");
            this.m_tsbExpandDarkened.Name = "m_tsbExpandDarkened";
            this.m_tsbExpandDarkened.Click += new System.EventHandler(this.m_tsbExpandDarkened_Click);
            this.m_tssCheck.Name = "m_tssCheck";
            this.m_tsbValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbValidate, "m_tsbValidate");
            this.m_tsbValidate.Name = "m_tsbValidate";
            this.m_tsbValidate.Click += new System.EventHandler(this.m_tsbValidate_Click);
            this.m_tsbSaveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.m_tsbSaveImage, "m_tsbSaveImage");
            this.m_tsbSaveImage.Name = "m_tsbSaveImage";
            this.m_tsbSaveImage.Click += new System.EventHandler(this.m_tsbSaveImage_Click);
            // 
            // m_oSEContainer
            // 
            resources.ApplyResources(this.m_oSEContainer, "m_oSEContainer");
            this.m_oSEContainer.Name = "m_oSEContainer";
            // 
            // StateEngineEditorWithToolbar
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_oSEContainer);
            this.Controls.Add(this.m_tsTools);
            this.Name = "StateEngineEditorWithToolbar";
            this.m_tsTools.ResumeLayout(false);
            this.m_tsTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
