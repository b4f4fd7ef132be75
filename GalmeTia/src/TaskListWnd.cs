/*
 * Shows one task pane window whose rows are rebuilt from three inputs: a per-field help item, a
 * per-node help item and the selected node's task list. A node sends these through
 * SetPerNodeTaskItems, which also stores the node's callback and rebuilds the rows at fixed
 * positions. Clicking a task link calls that callback with the task's number, while clicking a
 * title button toggles the matching description. Negative numbers mark the fixed rows: -1 is node
 * help, -2 field help, -3 the next-steps header and -4 extra items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeTia
{
	class TaskListWnd : AsFormWithDocHandling
	{
		/// <summary>
		/// Number of pixels subtracted from the panel width for the view and for every row.
		/// </summary>
		private const int m_cnRightMargin = 20;
		private static TaskListWnd m_owInst;

		private FlowLayoutPanel flowLayoutPanel1;
		/// <summary>
		/// Callback of the node whose tasks are shown; it is replaced on every SetPerNodeTaskItems
		/// call.
		/// </summary>
		private DoTask TaskSender;

		/// <summary>
		/// InitializeComponent must run first because it creates the panel the view is added to.
		/// The blank -1 and -2 items have empty titles, so their rows start hidden.
		/// </summary>
		public TaskListWnd()
		{
			InitializeComponent();
			m_asTaskView = new AsTaskView();
			m_tiPerField = new TaskItem(-2, false, "", "");
			m_tiPerNode = new TaskItem(-1, false, "", "");
			m_arlTasks = new ArrayList();
			flowLayoutPanel1.Controls.Add(m_asTaskView);
			m_asTaskView.Size = flowLayoutPanel1.Size;
		}

		/// <summary>
		/// Creates the window on the first call and returns that same instance on every later call.
		/// </summary>
		public static TaskListWnd GetInstance()
		{
			if (m_owInst == null)
				m_owInst = new TaskListWnd();
			return m_owInst;
		}

		public void OnLinkClicked(int nItem)
		{
			if(TaskSender != null)
				TaskSender(this, nItem);
		}

		/// <summary>
		/// With -3, the header, every link row flips its visibility and each description with a
		/// positive tag is hidden, so collapsing the list leaves no expanded text behind. With any
		/// other number, the first control whose Tag equals it is toggled; descriptions carry their
		/// task number as Tag, so this shows or hides that description. Exceptions are logged and
		/// not rethrown.
		/// </summary>
		public void OnButtonClicked(int nItem)
		{
			try
			{
				if (nItem == -3)  // Open/close posible next steps task item
				{
					foreach (Control ctrl in m_asTaskView.Controls)
					{
						if (ctrl.GetType().Name == "TaskItemDescDisplay" ||
							ctrl.GetType().Name == "TaskItemDescDisplayWithIndent")
						{
							if (ctrl.Tag != null)   // Only those need to be hidden, that have non-null tag.
								if ((int)ctrl.Tag > 0)
									ctrl.Visible = false;
						}
						if (ctrl.GetType().Name == "TaskItemDisplay")
						{
							TaskItemDisplay tid = (TaskItemDisplay)ctrl;
							tid.SetButtonStateToOpen(false);
							ctrl.Visible = !ctrl.Visible;
						}
					}
				}
				else
				{
					foreach (Control ctrl in m_asTaskView.Controls)
					{
						if (ctrl.Tag != null)
							if (ctrl.Tag.Equals(nItem))
							{
								ctrl.Visible = !ctrl.Visible;
								break;
							}
					}
				}
				m_asTaskView.RefreshView();
			}
			catch(Exception ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + ex.ToString());
			}

		}

		/// <summary>
		/// Depends on RefreshView's layout, where position 0 is the field-help title row and
		/// position 1 its description. The title row is hidden when the item has no title.
		/// </summary>
		public void SetCurrentPaneFieldItem(TaskItem otItem)
		{
			try
			{
				TaskItemNoLinkDisplay tndCurTaskDetail = (TaskItemNoLinkDisplay)m_asTaskView.GetControlAtPos(0);
				if (tndCurTaskDetail == null)
					return;
				tndCurTaskDetail.SetItem(otItem);
				if (otItem.m_sTitle.Length != 0)
					tndCurTaskDetail.Visible = true;
				else
					tndCurTaskDetail.Visible = false;
				TaskItemDescDisplay tddDesc = (TaskItemDescDisplay)m_asTaskView.GetControlAtPos(1);
				tddDesc.Tag = otItem.m_nTaskNum;
				tddDesc.SetDesc(otItem.m_sDesc, otItem.m_nTaskNum);

				m_asTaskView.RefreshView();
			}
			catch (Exception ex)
			{
				LogUtils.Log.Write(LogUtils.Log.ll_low, "Caught exception = " + ex.ToString());
			}
		}

		private void InitNoLinkTaskItem(TaskItem ti,
											ref TaskItemNoLinkDisplay tinld)
		{
			tinld.SetItem(ti);
			tinld.Width = m_asTaskView.Width - m_cnRightMargin;
			if (ti.m_sTitle.Length != 0)
				tinld.Visible = true;
			else
				tinld.Visible = false;
		}

		private void AddNoLinkTaskItem(TaskItem ti, ref TaskItemNoLinkDisplay tinld,
																					int nPos)
		{
			InitNoLinkTaskItem(ti, ref tinld);
			m_asTaskView.AddControlAtPos(tinld, nPos);
		}

		/// <summary>
		/// An item without a title gets no row.
		/// </summary>
		private void AddWithLinkTaskItem(TaskItem ti, int nPos)
		{
			if (ti.m_sTitle.Length == 0)
				return;

			TaskItemDisplay tiaTaskDisplay = new TaskItemDisplay();
			tiaTaskDisplay.SetItem(ti);
			tiaTaskDisplay.ButtonClicked += new TaskItemDisplay.ButtonClickedDelegate(OnButtonClicked);
			tiaTaskDisplay.LinkClicked += new TaskItemDisplay.LinkClickedDelegate(OnLinkClicked);
			tiaTaskDisplay.Width = m_asTaskView.Width - m_cnRightMargin;
			m_asTaskView.Controls.Add(tiaTaskDisplay);
			m_asTaskView.AddControlAtPos(tiaTaskDisplay, nPos);
		}

		/// <summary>
		/// Descriptions start hidden and carry their task number in Tag, which OnButtonClicked
		/// matches when toggling them.
		/// </summary>
		private void InitTaskItemDesc(TaskItem ti,
											ref TaskItemDescDisplayWithIndent tidd)
		{
			tidd.Tag = ti.m_nTaskNum;
			tidd.Visible = false;
			tidd.Width = m_asTaskView.Width - m_cnRightMargin;
			tidd.SetDesc(ti.m_sDesc, ti.m_nTaskNum);
		}

		private void AddTaskItemDesc(TaskItem ti, ref TaskItemDescDisplayWithIndent tidd,
																						int nPos)
		{
			InitTaskItemDesc(ti, ref tidd);
			m_asTaskView.Controls.Add(tidd);
			m_asTaskView.AddControlAtPos(tidd, nPos);
		}

		/// <summary>
		/// Same setup as the indented overload, for the plain description control.
		/// </summary>
		private void InitTaskItemDesc(TaskItem ti,
															ref TaskItemDescDisplay tidd)
		{
			tidd.Tag = ti.m_nTaskNum;
			tidd.Visible = false;
			tidd.Width = m_asTaskView.Width - m_cnRightMargin;
			tidd.SetDesc(ti.m_sDesc, ti.m_nTaskNum);
		}

		private void AddTaskItemDesc(TaskItem ti, ref TaskItemDescDisplay tidd, int nPos)
		{
			InitTaskItemDesc(ti, ref tidd);
			m_asTaskView.Controls.Add(tidd);
			m_asTaskView.AddControlAtPos(tidd, nPos);
		}
		/// <summary>
		/// Disposes and clears every row, then rebuilds in order. Field help takes positions 0 and
		/// 1 and node help 2 and 3. If any task number is positive, the header goes at 4 followed
		/// by a link and a description for each task, at 5 and 6, then 7 and 8 for two tasks. Each
		/// -4 item is added last as a title and description pair.
		/// </summary>
		private void RefreshView()
		{
			int nPos = 0;

			TaskItemNoLinkDisplay tndCurTaskDetail;
			TaskItemDescDisplay tddCurTaskDesc= new TaskItemDescDisplay();
			tndCurTaskDetail = new TaskItemNoLinkDisplay();

			TaskItemNoLinkDisplay tndCurSelNodeDetail;
			TaskItemDescDisplay tddCurSelNodeDesc = new TaskItemDescDisplay();
			tndCurSelNodeDetail = new TaskItemNoLinkDisplay();
			TaskItemNoLinkDisplay tndPossibleNextSteps = new TaskItemNoLinkDisplay();

			// Clear current view
			while (m_asTaskView.Controls.Count > 0)
				m_asTaskView.Controls[0].Dispose();
			m_asTaskView.Controls.Clear();

			// Add the current field helper item
			AddNoLinkTaskItem(m_tiPerField, ref tndCurSelNodeDetail, nPos);
			nPos++;
			AddTaskItemDesc(m_tiPerField, ref tddCurSelNodeDesc, nPos);
			tndCurSelNodeDetail.m_buttonClicked +=
				new TaskItemNoLinkDisplay.ButtonClicked(OnButtonClicked);

			nPos++;

			// Add the selected node item
			AddNoLinkTaskItem(m_tiPerNode, ref tndCurTaskDetail, nPos);
			nPos++;
			AddTaskItemDesc(m_tiPerNode, ref tddCurTaskDesc, nPos);
			tndCurTaskDetail.m_buttonClicked +=
				new TaskItemNoLinkDisplay.ButtonClicked(OnButtonClicked);

			// Check WAYS TO PROCEED exists or not. Skip if no task exists
			bool bTasksExist = false;
			if (m_arlTasks != null)
				foreach (TaskItem ti in m_arlTasks)
				{
					// Only positive numbers are clickable tasks; the header is skipped when none
					// exist.
					if (ti.m_nTaskNum > 0)
					{
						bTasksExist = true;
						break;
					}
				}

			// Add the WAYS TO PROCEED header
			if (bTasksExist)
			{
				TaskItem tiHeader = new TaskItem(-3, false,
													"Possible next steps", "");
				nPos++;
				AddNoLinkTaskItem(tiHeader, ref tndPossibleNextSteps, nPos);
				tndPossibleNextSteps.m_buttonClicked +=
					new TaskItemNoLinkDisplay.ButtonClicked(OnButtonClicked);
				tndPossibleNextSteps.SetButtonStateToOpen(true);
				foreach (TaskItem ti in m_arlTasks)
				{
					if (ti.m_nTaskNum > 0) // Negatives are reserved
					{
						nPos++;
						AddWithLinkTaskItem(ti, nPos);
						nPos++;
						TaskItemDescDisplayWithIndent tddiTaskDescDisplay = new TaskItemDescDisplayWithIndent();
						AddTaskItemDesc(ti, ref tddiTaskDescDisplay, nPos);
					}
				}
			}

			// Additional items
			if (m_arlTasks != null)
				foreach (TaskItem ti in m_arlTasks)
				{
					if (ti.m_nTaskNum == -4)
					{
						tndCurTaskDetail = new TaskItemNoLinkDisplay();
						tddCurTaskDesc = new TaskItemDescDisplay();
						nPos++;
						AddNoLinkTaskItem(ti, ref tndCurTaskDetail, nPos);
						// Copied into a local declared inside the loop so that each delegate
						// toggles its own description, since tddCurTaskDesc is reassigned for the
						// next -4 item.
						TaskItemDescDisplay tddAddedDesc = tddCurTaskDesc;
						tndCurTaskDetail.m_buttonClicked +=
							delegate(int nItem) { tddAddedDesc.Visible = !tddAddedDesc.Visible; m_asTaskView.RefreshView(); };
						nPos++;
						AddTaskItemDesc(ti, ref tddCurTaskDesc, nPos);
					}
				}

			m_asTaskView.RefreshView();
		}

		/// <summary>
		/// Resets field help to a blank -2 item, so no field help shows until
		/// SetCurrentPaneFieldItem is called again.
		/// </summary>
		public void SetPerNodeTaskItems(TaskItem tiPerNodeHelp,
										TaskItemsWithFeedback otItems)
		{
			m_tiPerNode = tiPerNodeHelp;
			m_arlTasks.Clear();
			m_tiPerField = new TaskItem(-2, false, "", ""); ;
			m_arlTasks.AddRange(otItems.TaskItems);
			TaskSender = otItems.m_doTask;
			RefreshView();
		}

		private void InitializeComponent()
		{
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();

			flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(342, 266);
			this.flowLayoutPanel1.TabIndex = 0;
			this.flowLayoutPanel1.Resize += new System.EventHandler(this.flowLayoutPanel1_Resize);

			this.ClientSize = new System.Drawing.Size(342, 266);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Name = "TaskListWnd";
			this.SizeChanged += new System.EventHandler(this.TaskListWnd_SizeChanged);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps the view narrower than the panel by the margin whenever the panel or the window is
		/// resized.
		/// </summary>
		private void flowLayoutPanel1_Resize(object sender, EventArgs e)
		{
			m_asTaskView.Width = flowLayoutPanel1.Width - m_cnRightMargin;
			m_asTaskView.RefreshView();
		}

		private void TaskListWnd_SizeChanged(object sender, EventArgs e)
		{
			m_asTaskView.Width = flowLayoutPanel1.Width - m_cnRightMargin;
			m_asTaskView.RefreshView();
		}
		/// <summary>
		/// Holds every row; the positions passed to AddControlAtPos and GetControlAtPos index into
		/// it.
		/// </summary>
		AsTaskView m_asTaskView;
		TaskItem m_tiPerField;
		TaskItem m_tiPerNode;

		/// <summary>
		/// TaskItems from the current node; only positive and -4 numbers produce rows.
		/// </summary>
		ArrayList m_arlTasks; //Stores TaskItems
	}
}
