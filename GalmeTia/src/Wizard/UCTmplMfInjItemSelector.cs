/*
 * User control that copies injection items from a fixed source list into an ordered target list.
 * The constructor fills the source with seven preset items and selects the first. The >> button
 * clones the selected item into the target, selects it and raises CountChanged, which the target's
 * remove button also raises. The button is enabled only while a source item is selected, and item
 * creation and reset are virtual.
 */
#region Using directives
using System;
using System.Windows.Forms;
#endregion

namespace GalmeTia.Wizard
{
    public class UCTmplMfInjItemSelector : GalmeTia.BidiControl
	{
		protected System.Windows.Forms.Button button1;
		protected System.Windows.Forms.ListBox listBoxSrc;
		protected GalmeTia.UCOrderedListBox ucTmplOrderedListBox1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Live items of the target list, holding the clones added so far.
		/// </summary>
		public ListBox.ObjectCollection Items
		{
			get { return ucTmplOrderedListBox1.Items;}
		}
        public UCTmplMfInjItemSelector()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_ciuser"));
            listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_cspwd"));
			listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.AditID,"aditi_cisecondkey"));
			listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar,"Enter"));
			listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.CtrlChar,"Tab"));
			listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay,"1.0"));
			listBoxSrc.Items.Add( AsLbiFactory.CreateListBoxItem(AsListBoxItem.ItemType.Delay,"2.0"));
			Clear();
			button1.Text = ">>";
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer-created code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfInjItemSelector));
            this.listBoxSrc = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.ucTmplOrderedListBox1 = new GalmeTia.UCOrderedListBox();
            this.SuspendLayout();
            // 
            // listBoxSrc
            // 
            resources.ApplyResources(this.listBoxSrc, "listBoxSrc");
            this.listBoxSrc.BackColor = System.Drawing.SystemColors.Control;
            this.listBoxSrc.DisplayMember = "SimpleDisplayString";
            this.listBoxSrc.Name = "listBoxSrc";
            this.listBoxSrc.SelectedIndexChanged += new System.EventHandler(this.listBoxSrc_SelectedIndexChanged);
            this.listBoxSrc.Enter += new System.EventHandler(this.listBoxSrc_Enter);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ucTmplOrderedListBox1
            // 
            resources.ApplyResources(this.ucTmplOrderedListBox1, "ucTmplOrderedListBox1");
            this.ucTmplOrderedListBox1.DisplayMember = "SimpleDisplayString";
            this.ucTmplOrderedListBox1.Name = "ucTmplOrderedListBox1";
            this.ucTmplOrderedListBox1.SelectedIndex = -1;
            this.ucTmplOrderedListBox1.RemoveClicked += new System.EventHandler(this.ucTmplOrderedListBox1_RemoveClicked);
            // 
            // UCTmplMfInjItemSelector
            // 
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBoxSrc);
            this.Controls.Add(this.ucTmplOrderedListBox1);
            this.Name = "UCTmplMfInjItemSelector";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
		#endregion

		#region Event handlers
		private void button1_Click(object sender, System.EventArgs e)
		{
			ucTmplOrderedListBox1.Items.Add(GetItemToAdd((AsListBoxItem)listBoxSrc.SelectedItem));
			ucTmplOrderedListBox1.SelectedIndex = ucTmplOrderedListBox1.Items.Count -1;
			OnCountChanged(e);
		}
		#endregion
		/// <summary>
		/// Hook for subclasses to change what gets added. The default returns a clone of the source
		/// item, so the same preset can be added several times as separate objects.
		/// </summary>
		virtual protected AsListBoxItem GetItemToAdd(AsListBoxItem aslbi)
		{
			return (AsListBoxItem)aslbi.Clone();
		}
		virtual public void Clear()
		{
			ucTmplOrderedListBox1.Clear();
			// Selecting the first preset keeps a source item ready for the >> button.
			listBoxSrc.SelectedIndex = 0;
			button1.Enabled = true;
			this.Refresh();
        }
		virtual protected void listBoxSrc_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxSrc.SelectedIndex == -1)
			{

				button1.Enabled = false;
			}
			else
			{
				button1.Enabled = true;
			}
		}

		/// <summary>
		/// Re-runs the enable check when the source list gains focus, so the button state matches
		/// the current selection.
		/// </summary>
		virtual protected void listBoxSrc_Enter(object sender, System.EventArgs e)
		{
			listBoxSrc_SelectedIndexChanged(sender,e);
		}

		public void ClearTargetSelection()
		{
			ucTmplOrderedListBox1.ClearSelection();
		}

		/// <summary>
		/// Backing delegate for CountChanged; it is null while nobody subscribes.
		/// </summary>
		private EventHandler ct;
		public event EventHandler CountChanged
		{
			// Combines the handler into ct without a lock. CompareExchange stores the new delegate
			// only if ct still holds the value that was read; otherwise the loop retries with the
			// newer value, so concurrent subscriptions are not lost.
			add 
			{ 
				EventHandler eventHandler = ct;
				EventHandler comparand;
				do
				{
					comparand = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Combine(comparand, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref ct, value2, comparand);
				}
				while ((System.Object)eventHandler != (System.Object)comparand);
			}
			// Same retry loop as add, using Delegate.Remove. Removing a handler that is not
			// subscribed leaves ct unchanged.
			remove 
			{ 
				EventHandler eventHandler = ct;
				EventHandler comparand;
				do
				{
					comparand = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Remove(comparand, value);
					eventHandler = System.Threading.Interlocked.CompareExchange(ref ct, value2, comparand);
				}
				while ((System.Object)eventHandler != (System.Object)comparand);
			}
		}

		/// <summary>
		/// Raised after an item is added to or removed from the target list; it does nothing when
		/// there are no subscribers.
		/// </summary>
		protected void OnCountChanged(EventArgs e)
		{
			if (ct != null)  
				ct(this, e);
		}


		private void ucTmplOrderedListBox1_RemoveClicked(object sender, System.EventArgs e)
		{
			OnCountChanged(e);
		}
	}
}
