using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeTia
{
    // Summary:
    //      A class that contains help information and the task information for various nodes in the tree
    public class HelpAndTaskInfo
    {
        // Summary:
        //      The node name
        private String m_sName;

        // Summary:
        //      The description of the node, as it would appear in the task pane
        private String m_sDesc;

        // Summary:
        //      The description of the node, as it would appear in the properties pane (with line breaks)
        private String m_sDescBreaks;
        public HelpAndTaskInfo(string sName, string sDesc, string sDescWithLineBreaks)
        {
            m_sName = sName;
            m_sDesc = sDesc;
            m_sDescBreaks = sDescWithLineBreaks;
        }

        // Summary:
        //      The name of this help item
        public string Name
        {
            get
            {
                return m_sName;
            }
        }
        // Summary:
        //      The description of this help item
        public string Description
        {
            get
            {
                return m_sDesc;
            }
        }
        // Summary:
        //      The description of this help item
        public string DescriptionWithLineBreaks
        {
            get
            {
                return m_sDescBreaks;
            }
        }
    }

    // Summary:
    //      Test Type combo box
    public class TestTypeComboBox : BaseDropListComboBox
    {
        // Summary:
        //      Constructor
        public TestTypeComboBox()
        {
            // "=" matches asdcbiEquals.m_sId, so Equals is preselected.
            DefaultItem = "=";
        }

        // Summary:
        //      Overridden GetItemsList
        // Returns: 
        //  list of test types
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> olItems = new List<AsDataComboBoxItem>();
            AsDataComboBoxItem asdcbiEquals = new AsDataComboBoxItem();
            AsDataComboBoxItem asdcbiNotEquals = new AsDataComboBoxItem();
            // These ids are kept as the comparison operators themselves; only the text is
            // localized.
            asdcbiEquals.m_sId = "=";
            asdcbiEquals.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_Equals");

            asdcbiNotEquals.m_sId = "!=";
            asdcbiNotEquals.m_sText = ASResourceProvider.GetInstance().GetString("AS_RES_NotEquals");

            olItems.Add(asdcbiEquals);
            olItems.Add(asdcbiNotEquals);

            return olItems;
        }
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestTypeComboBox));
            this.SuspendLayout();
            // 
            // TestTypeComboBox
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "TestTypeComboBox";
            this.ResumeLayout(false);

        }
    }

    //
    // UCOrderedListBoxWide Class
    //

    // Summary:
    //  Implements UCOrderedListBox to have a wider dimension.

    public class UCOrderedListBoxWide : UCOrderedListBox
    {
        const int m_cnBottomMargin = 5; // Bottom margin for buttons
        private System.ComponentModel.IContainer components;
        private System.EventHandler SelectedIndexChangedEventHandler;
        
        public UCOrderedListBoxWide()
        {
            // This call is required by the Designer.
            InitializeComponent();
            ResetTopPositionsOfButtons();
        }

        // Summary:
        //  Reset the top position of the buttons
        private void ResetTopPositionsOfButtons()
        {
            // Lines the three buttons up just under the list box; it must run after
            // InitializeComponent has placed listBoxTarget.
            buttonUp.Top = buttonDown.Top = buttonRemove.Top = listBoxTarget.Bottom + m_cnBottomMargin;
        }

        // Summary:
        //  Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonUp.Location = new System.Drawing.Point(2, 102);
            this.buttonUp.Size = new System.Drawing.Size(48, 24);
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonDown.Location = new System.Drawing.Point(59, 102);
            this.buttonDown.Size = new System.Drawing.Size(48, 24);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonRemove.Location = new System.Drawing.Point(114, 102);
            this.buttonRemove.Size = new System.Drawing.Size(48, 24);
            // 
            // listBoxTarget
            // 
            this.listBoxTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxTarget.Location = new System.Drawing.Point(1, 3);
            this.listBoxTarget.Size = new System.Drawing.Size(159, 95);
            this.listBoxTarget.SelectedIndexChanged += new EventHandler(listBoxTarget_OnSelectedIndexChanged);
            // 
            // UCOrderedListBoxWide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Name = "UCOrderedListBoxWide";
            this.Size = new System.Drawing.Size(163, 142);
            this.ResumeLayout(false);
        }

        #region

        // Summary:
        //      Add an event so that the caller can listen in to the changed events of the
        //      child 'listBoxTarget' control.
        public event System.EventHandler SelectedIndexChanged
        {
            add
            {
                System.EventHandler oldValue;
                System.EventHandler decideVal;
                do
                {
                    oldValue = SelectedIndexChangedEventHandler;
                    System.EventHandler intendedValue = (System.EventHandler)System.Delegate.Combine(oldValue, value);
                    // Lock-free add: the new delegate is only set if the field still holds the
                    // value read, otherwise the loop tries again.
                    decideVal = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref SelectedIndexChangedEventHandler, intendedValue, oldValue);
                }
                while (decideVal != oldValue);
            }

            remove
            {
                System.EventHandler oldValue;
                System.EventHandler decideVal;
                do
                {
                    oldValue = SelectedIndexChangedEventHandler;
                    System.EventHandler intendedValue = (System.EventHandler)System.Delegate.Remove(oldValue, value);
                    // The same compare-and-swap loop; taking away a handler that was never added
                    // leaves the list unchanged.
                    decideVal = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref SelectedIndexChangedEventHandler, intendedValue, oldValue);
                }
                while (decideVal != oldValue);
            }
        }

        // Summary:
        //      Implementation of the abstract class on the receipt of the 'listBoxTarget'
        //      control's 'SelectedIndexChanged' event.
        protected virtual void listBoxTarget_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Forward the event to the caller if they're listening.
            if (SelectedIndexChangedEventHandler != null)
            {
                SelectedIndexChangedEventHandler(this, e); // Perform the event invokation.
            }
        }
       #endregion
    }
}
