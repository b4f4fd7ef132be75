/*
 * Wraps a StateEngineEditorControl in a scrolling container. InitializeComponent creates the inner
 * control and subscribes to its canvas-size, item-selection, paste-enable and profile-type events,
 * and each handler raises the matching event of this container with the same arguments, so callers
 * can subscribe here instead of on the inner control. The scroll and inner-control move handlers
 * are empty, and ScrollToControl is overridden so focusing a child does not change the scroll
 * position. A small menu item subclass stores a node info object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LogUtils;
namespace GalmeTia
{
    public class StateEngineEditorContainer : BidiControl
    {
        /// <summary>
        /// Return codes; SyncWithSubject only ever returns rc_success.
        /// </summary>
        public const int rc_success = 1;
        public const int rc_gen_failure = 0;
        public const int rc_bad_xml = -1;
        private IObserver m_oObserver;
        private System.ComponentModel.Container components = null;
        private FontDialog fontDialog1;
        protected StateEngineEditorControl m_oStateEngineEditorControl;
        public delegate void ItemSelectedEvent(SSOSiteNodeInfo niSSOSite,NodeRepType nrt, string sId);
        public event ItemSelectedEvent ItemSelected;
        /// <summary>
        /// Gets the StateEngineEditorControl contained in the StateEngineEditorContainer.
        /// </summary>
        public StateEngineEditorControl InnerStateEngineControl
        {
            get { return m_oStateEngineEditorControl; }
        }
        /// <summary>
        /// Default constructor. initializes the required parts.
        /// </summary>
        public StateEngineEditorContainer()
        {
            InitializeComponent();
            // With Selectable off, the container itself cannot take focus, so focus goes to the
            // inner editor control.
            this.SetStyle(ControlStyles.Selectable, false);

            //Base class property
            FlipForBidi = false;
        }

        public delegate void RequiredCanvasSizeChanged(int x, int y);
        public event RequiredCanvasSizeChanged ReqCanvasSizeChanged;
        public delegate void EnablePasteEvent(bool bEnable);
        public event EnablePasteEvent EnablePaste;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(StateEngineEditorContainer));
            this.fontDialog1 = new System.Windows.Forms.FontDialog();

            this.m_oStateEngineEditorControl = new GalmeTia.StateEngineEditorControl();
            
            this.SuspendLayout();
            // 
            // m_oStateEngineEditorControl
            // 
            this.m_oStateEngineEditorControl.AllowDrop = true;
            this.m_oStateEngineEditorControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.m_oStateEngineEditorControl, "m_oStateEngineEditorControl");
            this.m_oStateEngineEditorControl.Name = "m_oStateEngineEditorControl";
            this.m_oStateEngineEditorControl.Tag = "pn_state_engine_editor";
            this.m_oStateEngineEditorControl.ReqCanvasSizeChanged += new GalmeTia.StateEngineEditorControl.RequiredCanvasSizeChanged(this.OnReqCanvasSizeChanged);
            this.m_oStateEngineEditorControl.ItemSelected += new StateEngineEditorControl.ItemSelectedEvent(this.OnItemSelected);
            this.m_oStateEngineEditorControl.EnablePaste += new StateEngineEditorControl.EnablePasteEvent(m_oStateEngineEditorControl_EnablePaste);
            this.m_oStateEngineEditorControl.Move += new EventHandler(OnStateEngineEditorControlMove);
            this.m_oStateEngineEditorControl.ShowingProfileTypeEvent += new StateEngineEditorControl.ShowingProfileType(OnShowingProfileType);

            // 
            // StateEngineEditorContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_oStateEngineEditorControl);
            this.Name = "StateEngineEditorContainer";
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScroll);
            this.ResumeLayout(false);

        }
        #endregion
        public int SyncWithSubject()
        {
     		// A null observer is only logged at low level; the method returns rc_success whether
     		// or not an observer is set.
     		if(m_oObserver==null)
            {
                Log.Write(Log.ll_low,"The subject is null, no one to update");
            }
            return rc_success;
        }
        void OnItemSelected(SSOSiteNodeInfo niSSOSite, NodeRepType nrt, string sId)
        {
            ItemSelected(niSSOSite,nrt, sId);
        }
        void OnReqCanvasSizeChanged(int x, int y)
        {
            ReqCanvasSizeChanged(x, y);
        }
        private void OnScroll(object sender, ScrollEventArgs e)
        {
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current DisplayRectangle location, which is the scroll offset, stops
            // WinForms from auto-scrolling to bring an activated child into view.
            return this.DisplayRectangle.Location;
        }

        private void OnStateEngineEditorControlMove(object sender, EventArgs e)
        {
        }

        public delegate void ShowingProfileType(ShownProfileType sptCur);
        public event ShowingProfileType ShowingProfileTypeEvent;

        void OnShowingProfileType(ShownProfileType sptCur)
        {
            ShowingProfileTypeEvent(sptCur);
        }

        void m_oStateEngineEditorControl_EnablePaste(bool bEnable)
        {
            EnablePaste(bEnable);
        }

    }

    /// <summary>
    /// A menu item that carries the node info it was created for.
    /// </summary>
    internal class ToolStripMenuItemWithNodeInfo : ToolStripMenuItem
    {
        private NormalNodeInfo m_niAttached;

        public ToolStripMenuItemWithNodeInfo()
        {
        }

        /// <summary>
        /// A plain get and set with no checks; it stays null until assigned.
        /// </summary>
        public NormalNodeInfo AttachedNodeInfo
        {
            get { return m_niAttached; }
            set { m_niAttached = value; }
        }
    }
}
