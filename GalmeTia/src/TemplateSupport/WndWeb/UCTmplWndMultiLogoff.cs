/*
 * Shows the logoff screens held in the wizard state as a checked list, where a check marks a
 * screen as a last screen for logoff. ClearPane and RefreshPaneFromState fill the list from
 * GetScreens, and ReflectPaneToState writes the list order and check marks back into that same
 * ArrayList. ReportUserInput tells the base pane whether at least one item is checked. Add and
 * edit clicks from the list control are passed on through this pane's own events, and edit clicks
 * also carry the generic-screen flag.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeTia;
using GalmeTia.Wizard;

#endregion

namespace GalmeTia.TemplateSupport.WndWeb
{
/// <summary>
/// Wizard pane listing logoff screens; checked screens are the last screens for logoff.
/// </summary>
public class UCTmplWndMultiLogoff : BasePaneSupport
{
    private UCCheckedListBox ucCheckedListBox1;
    private System.Windows.Forms.GroupBox groupBox1;
    	private System.Windows.Forms.Label check1Lbl;

    #region events to track aobut button = associates it with user click handler
    #region edit button
    public event System.EventHandler OnEditClicked;
    private void editBtn_Clicked(object sender, System.EventArgs e)
    {
        // The cast expects the list control to raise EditBtnClicked with MultScreenEventArgs; any
        // other argument type throws InvalidCastException here.
        MultScreenEventArgs mse = (MultScreenEventArgs) e; 
        // A negative index means no item is selected, so the arguments are forwarded without
        // IsGenericScreen being set.
        if(mse.ScrIndex >= 0)
        {
            GalmeTia.Wizard.Screen screen = 
                ((AsLbiScreenObj)ucCheckedListBox1.Items[mse.ScrIndex]).Screen;
            // If the stored screen is not a LogoffScreen, the cast throws and the flag keeps its
            // default value.
            try
            {
                mse.IsGenericScreen = ((LogoffScreen)screen).IsGenericScreen;
            }
            catch(Exception)
            {
                // ignore - just will be not set
            }
        }

        if(OnEditClicked!=null) 
            OnEditClicked(sender, mse);
    }
    #endregion edit button

    #region Add Button
    public event System.EventHandler OnAddClicked;
    private void addBtn_Clicked(object sender, System.EventArgs e)
    {
        if(OnAddClicked!=null) 
            OnAddClicked(sender, e);
    }
    #endregion Add Button

    /// <summary>
    /// Every selection or check change re-evaluates whether the minimum input is present.
    /// </summary>
    private void checkedListBox1_IndexChanged(object sender, System.EventArgs e)
    {
        // notify user that FIRST has changed...
        ReportUserInput(e);
    }

    #endregion events to track "on buttons clicked"

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public UCTmplWndMultiLogoff()
    {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();
    }

    public override void ReportUserInput( System.EventArgs e )
    {
        // One checked item is enough to enable moving on; with none, the base pane is told that
        // input is missing.
        if(ucCheckedListBox1.IsOneItemChecked())
            OnMinUserInputAvlbl(e);
        else
            OnMinUserInputNotAvlbl(e);
    }

    public override void ClearPane(WizardState ws)
    {
        // here we should populate checked list box with screens
        ArrayList screens = GetScreens(ws);
        
        // clean
        ucCheckedListBox1.Clear();
        
        AsLbiScreenObj anItem;
        // The foreach casts each element to WndWebLogoffScreen, so an element of another type
        // throws; null entries are not skipped here as they are in RefreshPaneFromState.
        foreach(WndWebLogoffScreen screen in screens)
        {
            anItem = new AsLbiScreenObj(screen.ScreenName);
            anItem.Screen = screen;
            ucCheckedListBox1.Items.Add(anItem, screen.IsLastScreenForLogoff);
        }

        // check if some item selcted
        if(ucCheckedListBox1.IsOneItemChecked())
            OnMinUserInputAvlbl(null);

        // if after-done-time edit (editing not a step)
        // then disable both add and edit buttons
        if(!ws.IsEditWizard())
            ucCheckedListBox1.SetEditBtnState(false, false);
    }

    public override void ReflectPaneToState(WizardState ws)
    {
        // The state's own list is emptied in place and rebuilt, so the state sees the new order
        // without reassigning the list.
        ArrayList screens = GetScreens(ws);
        screens.Clear();

        // save all items from list but 
        // remember "last screen" and order of screens
        int order = 1;
        // order is 1-based and chIndex is 0-based; with three items, SequenceIndex becomes 1, 2, 3
        // and the checks are read at 0, 1, 2.
        int chIndex = 0;
        AsLbiScreenObj anItem;
        WndWebLogoffScreen aScreen;
        foreach(AsListBoxItem item in ucCheckedListBox1.Items)
        {
            anItem = (AsLbiScreenObj)item;
            // The items hold the same screen objects that the list had before it was cleared, so
            // these objects are updated and then re-added.
            aScreen = (WndWebLogoffScreen)anItem.Screen;
            
            aScreen.SequenceIndex = order;
            aScreen.IsLastScreenForLogoff = 
                    ucCheckedListBox1.IsItemChecked(chIndex);

            screens.Add(aScreen);
            order++;
            chIndex++;
        }
    }

    public override void RefreshPaneFromState(WizardState ws)
    {
        ucCheckedListBox1.Clear();

        // here we should populate checked list box with screens
        ArrayList screens = GetScreens(ws);
        // With no screens, the list stays empty and the edit button state is left unchanged.
        if(screens.Count<1)
            return;

        // if called for edit step then it should be at least one screen
        // so leave edit step buttons enabled
        if(ws.IsEditWizard())
            ucCheckedListBox1.SetEditBtnState(true, false);

        AsLbiScreenObj anItem;
        foreach(WndWebLogoffScreen screen in screens)
        {
            // Null entries in the state list are skipped rather than shown as items.
            if(screen!=null)
            {
                anItem = new AsLbiScreenObj(screen.ScreenName);
                anItem.Screen = screen;
                ucCheckedListBox1.Items.Add(anItem, screen.IsLastScreenForLogoff);
            }
        }
    }
    #region Component Designer generated code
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
        // Base disposal runs whether or not disposing is true, after the designer components are
        // released.
        base.Dispose( disposing );
    }

    /// <summary>
    /// Component Designer generated code
    /// </summary>
    private void InitializeComponent()
    {
        this.ucCheckedListBox1 = new GalmeTia.UCCheckedListBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.check1Lbl = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // ucCheckedListBox1
        // 
        this.ucCheckedListBox1.DisplayMember = "SimpleDisplayString";
        this.ucCheckedListBox1.Location = new System.Drawing.Point(98, 43);
        this.ucCheckedListBox1.Name = "ucCheckedListBox1";
        this.ucCheckedListBox1.SelectedIndex = -1;
        this.ucCheckedListBox1.Size = new System.Drawing.Size(240, 126);
        this.ucCheckedListBox1.TabIndex = 10;
        this.ucCheckedListBox1.OnListboxIndexChanged +=
                new System.EventHandler(this.checkedListBox1_IndexChanged);
        this.ucCheckedListBox1.AddBtnClicked += new System.EventHandler(this.addBtn_Clicked);
        this.ucCheckedListBox1.EditBtnClicked += new System.EventHandler(this.editBtn_Clicked);
        // 
        // groupBox1
        // 
        this.groupBox1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
        this.groupBox1.Location = new System.Drawing.Point(86, 29);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(264, 145);
        this.groupBox1.TabIndex = 11;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Screens (last screen if checked)";
        // 
        // check1Lbl
        // 
        this.check1Lbl.AutoSize = true;
        this.check1Lbl.Location = new System.Drawing.Point(57, 6);
        this.check1Lbl.Name = "check1Lbl";
        this.check1Lbl.Size = new System.Drawing.Size(323, 13);
        this.check1Lbl.TabIndex = 13;
        this.check1Lbl.Text = 
            "At least one screen should be checked as a \"last screen\" for logoff";
                
        // 
        // UCTmplWndMultiLogoff
        // 
        this.Controls.Add(check1Lbl);
        this.Controls.Add(this.ucCheckedListBox1);
        this.Controls.Add(this.groupBox1);
        this.Name = "UCTmplWndMultiLogoff";
        this.Size = new System.Drawing.Size(436, 240);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
}
