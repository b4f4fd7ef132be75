using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UCListBoxWithInPlaceEdit.
	/// This is the custom user control "ListBox with in place edit" which allows
	/// one to view a custom display string on the list and provide the ability
	/// to edit the display string. This class inherits from ListBox Class definition.
	/// </summary>
	public class UCListBoxWithInPlaceEdit : System.Windows.Forms.ListBox
	{
		private static int XPOS_OFFSET = 0; //Position relative to List Item's X-Pos
		private static int YPOS_OFFSET = 0; //Position relative to List Item's Y-Pos
		private System.Drawing.Point m_ptLocation = new Point( XPOS_OFFSET, YPOS_OFFSET );
		private  string  m_strPrevValue = "";

		private int m_b_LastSelectedIndex = -1;

		private static string STR_DEF_EDIT_PROP = "ValueString";
		private string m_strEditPropName = STR_DEF_EDIT_PROP;
		private bool isDoubleClick;
		private Rectangle doubleClickRectangle = new Rectangle( );
		private int milliseconds;
		private bool isFirstClick = true;
		private Timer doubleClickTimer = new Timer( );
		private IContainer components;
		private TextBox textBox1;
		/// <summary>
		/// Gets or sets the name of the string property of the list items that is edited in place.
		/// e.g. Assume the item class has a string property called "MyColor", then 
		/// set EditPropertyName = "MyColor". Default property name is "ValueString". 
		/// </summary>
		public string EditPropertyName
		{
			get
			{
				return m_strEditPropName;
			}
			set
			{
				// Null or empty names fall back to ValueString, so the name is never empty.
				if ( value == null || value.Length == 0 )
				{
					m_strEditPropName = STR_DEF_EDIT_PROP;
					return;
				}
				m_strEditPropName = value;
			}
		}

		public Color BackColorEdit
		{
			get
			{
				return this.textBox1.BackColor;
			}
			set
			{
				this.textBox1.BackColor = value;
			}
		}

		public HorizontalAlignment TextAlignEdit
		{
			get
			{
				return this.textBox1.TextAlign;
			}
			set
			{
				this.textBox1.TextAlign = value;
			}
		}

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public UCListBoxWithInPlaceEdit( )
		{
			InitializeComponent( );
			doubleClickTimer.Interval = 100;
			doubleClickTimer.Tick += new EventHandler( doubleClickTimer_Tick );
			// List items are shown through their SimpleDisplayString property, and the edit box
			// writes to EditPropertyName, which may be a different property.
			DisplayMember = "SimpleDisplayString";
            SelectedIndexChanged += new EventHandler( UCListBoxWithInPlaceEdit_SelectedIndexChanged );
			Resize += new EventHandler( UCListBoxWithInPlaceEdit_Resize );
			MouseDown += new MouseEventHandler( Form1_MouseDown );
			KeyUp += new KeyEventHandler( UCListBoxWithInPlaceEdit_KeyUp );
			textBox1.TextChanged += new System.EventHandler( this.textBox1_TextChanged );
			textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler( this.textBox1_KeyUp );
			this.textBox1.Visible = false;
			// The edit box is a child of the list, so its Location is in the list's own
			// coordinates.
			this.textBox1.Parent = this;
			this.textBox1.Height = ItemHeight;
			this.textBox1.Width = this.Width;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.TextAlign = HorizontalAlignment.Center;
			PositionTextBox();
		}
		#endregion
		
		#region Overriden Event Handler methods
		/// <summary>
		/// Handle <F2> Key and Inplace Replace the TextBox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UCListBoxWithInPlaceEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//<Case 1>: If not an <F2> Key, Nothing To Do, So, Leave
			if( e.KeyCode != Keys.F2 )
			{
				return;
			}
			//<Case 2>: If inplace editor already visible, don't bother
			if( this.textBox1.Visible )
			{
				return;
			}
			DisplayEditViewer();
		}

		/// <summary>
		/// Handle inplace edit by double clicking the list box
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Form1_MouseDown( Object sender , MouseEventArgs e )
		{
			//<Case 1>: Count the Mose Clicks
			if ( isFirstClick )
			{
				isFirstClick = false;
				// With a DoubleClickSize of 4 by 4 and a first press at (50, 20), the rectangle
				// spans X 48 to 52 and Y 18 to 22.
				doubleClickRectangle.X = e.X - SystemInformation.DoubleClickSize.Width / 2;       
				doubleClickRectangle.Y = e.Y - SystemInformation.DoubleClickSize.Height / 2;       
				doubleClickRectangle.Width = 		SystemInformation.DoubleClickSize.Width;		
				doubleClickRectangle.Height = 		SystemInformation.DoubleClickSize.Height;
				Invalidate();
				
				milliseconds = 0;
				doubleClickTimer.Start();
			}
				//<Case 2>: Test for Size of Double Click and Double Click Time set for this machine settings
			else if ( (doubleClickRectangle.Contains(e.Location)) &&  milliseconds < SystemInformation.DoubleClickTime )
			{
				isDoubleClick = true;
			}
		}

		/// <summary>
		/// Timer Event Handler used to set the flag to enable in place edit or not
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void doubleClickTimer_Tick( object sender , EventArgs e )
		{
			// Elapsed time is counted in steps of the 100 ms timer interval, so it can run up to
			// one interval behind the real time.
			milliseconds += 100;

			if (milliseconds >= SystemInformation.DoubleClickTime)
			{
				doubleClickTimer.Stop();
				if (isDoubleClick)
				{
					DisplayEditViewer();
				}

				// Resetting here lets the next press start a fresh window whether or not a double
				// click was seen.
				isFirstClick = true;
				isDoubleClick = false;
				milliseconds = 0;
			}
		}

		/// <summary>
		/// Override this method to handle Escape Key for default focus transition.
		/// If inplace textbox was active, text change is cancelled.
		/// </summary>
		/// <param name="keyData">Key that was pressed</param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape would otherwise be consumed as a dialog key before any KeyUp reaches the edit
			// box. Returning true marks it handled.
			if ( this.textBox1.Visible && keyData == Keys.Escape)
			{
				textBox1_KeyUp( this, new KeyEventArgs( keyData ) );
				return true;
			}
			else
				return base.ProcessDialogKey( keyData );
		}

		/// <summary>
		/// Triggered in case of return key or escape key press, removes inplace textbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			//Case 1: Nothing To Do, So, Leave
			if( e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape )
			{
				return ;
			}
			lock ( this )
			{
				//If it's a escape key, reset the text value
				if( e.KeyCode == Keys.Escape && textBox1.Text != m_strPrevValue )
				{
					textBox1.Text = m_strPrevValue;
				}
				//Remove Inplace TextBox visibility
				textBox1.Visible = false;

				//Remove Event handler temporarily to avoid recursive calls while reloading items
                SelectedIndexChanged -= new EventHandler( UCListBoxWithInPlaceEdit_SelectedIndexChanged );
				ReloadItems();
				this.Focus();
				e.Handled = true;
				//Reinsert event handler
                SelectedIndexChanged += new EventHandler( UCListBoxWithInPlaceEdit_SelectedIndexChanged );
			}
		}

		/// <summary>
		/// If it's editable then assign the text on the inplace edit 
		/// control to the selected object.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox1_TextChanged( object sender, System.EventArgs e )
		{
			//Case 1: Check if it's an editable property
			if( !IsEditable( this.Items[ this.SelectedIndex ] ) )
			{
				return ;
			}
			SetEditPropValue( this.Items[ this.SelectedIndex ], textBox1.Text );
		}

		/// <summary>
		/// Resize method triggered whenever the listbox size is changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UCListBoxWithInPlaceEdit_Resize( object sender, System.EventArgs e )
		{
			// The edit box keeps the full width of the list and one row's height.
			textBox1.Width = this.Width;
			textBox1.Height = this.ItemHeight;
			this.Refresh( );
		}

		/// <summary>
		/// Handle Change of Selected Index, removes inplace textbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UCListBoxWithInPlaceEdit_SelectedIndexChanged( object sender , EventArgs e )
		{
			lock ( this )
			{
				//Remove old textbox
				isDoubleClick = false;
				this.textBox1.Visible = false;

                // Reassigning an item in ReloadItems can raise SelectedIndexChanged again, so the
                // handler is detached around it to keep it from re-entering itself.
                SelectedIndexChanged -= new EventHandler( UCListBoxWithInPlaceEdit_SelectedIndexChanged );
				ReloadItems();
				// Recorded only after the reload, so the next reload refreshes this row rather
				// than the one already refreshed.
				m_b_LastSelectedIndex = SelectedIndex;
				this.Focus();
                SelectedIndexChanged += new EventHandler( UCListBoxWithInPlaceEdit_SelectedIndexChanged );
			}
		}
		#endregion
		/// <summary>
		/// Change the string in selected row to an editable property and show it
		/// </summary>
		private void DisplayEditViewer()
		{
			// Hidden first so that every early return below leaves no edit box over a row.
			this.textBox1.Visible = false;

			//<Case 1>: If nothing is selected or it's not editable, leave
			if ( -1 == this.SelectedIndex || ! IsEditable( this.Items[ this.SelectedIndex ] ) )
			{
				return;
			}
			string value = "";
			//<Case 2>: If could not get the editable property value, leave
			if ( ! GetEditPropValue( this.Items[ this.SelectedIndex ], out value ) )
			{
				return;
			}
			//Init
			m_strPrevValue = value;
			this.textBox1.Text = m_strPrevValue;

			//Position & Show TextBox
			if( PositionTextBox() )
			{
				this.textBox1.Visible = true;
				this.textBox1.Focus( );
			}
		}
		/// <summary>
		/// Used Internally to refresh the last selected row.
		/// </summary>
		private void ReloadItems()
		{
			lock ( this )
			{
				// This is the row that was selected before the current change, so leaving a row
				// refreshes the text it showed while being edited. Out-of-range values, including
				// the initial -1, do nothing.
				int a_b_LastIndex = m_b_LastSelectedIndex;
				if ( a_b_LastIndex < 0 || a_b_LastIndex > this.Items.Count-1 )
				{
					return ;
				}
				//Get original value
				object objTempValue = this.Items[ a_b_LastIndex ];
				//Re-assign to itself which forces the displayed string to be refreshed.
				this.Items[ a_b_LastIndex ] = objTempValue;
			}
		}
		/// <summary>
		/// Positions Textbox relative to List Item
		/// </summary>
		private bool PositionTextBox()
		{
			// With no selection there is no row to cover, and the caller leaves the box hidden.
			if( SelectedIndex == -1 )
			{
				return false;
			}
			// Each row is ItemHeight tall, so with an ItemHeight of 13 and TopIndex 0 the box for
			// index 3 is placed at Y = 39.
			m_ptLocation.Y = YPOS_OFFSET + ( SelectedIndex - TopIndex ) * ItemHeight;
			this.textBox1.Location = m_ptLocation;
			return true;
		}

		/// <summary>
		/// Checks to see if obj has a string property called EditPropertyName
		/// </summary>
		/// <param name="obj">Object whose public property to be tested whether that property is defined or not</param>
		/// <returns>true if the property can be written, false otherwise</returns>
		private bool IsEditable( object obj )
		{
			try
			{
				PropertyInfo editProp = obj.GetType( ).GetProperty( EditPropertyName , System.Type.GetType( "System.String" ) );
				if ( editProp == null || ! editProp.CanWrite )
				{
					return false;
				}
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the string property called EditPropertyName of obj
		/// </summary>
		/// <param name="obj">Object whose public property to be read</param>
		/// <param name="value">Output parameter for obj property to be read off</param>
		/// <returns>True if reading a property value and assigning it to value succeeded, false otherwise.</returns>
		private bool GetEditPropValue( object obj , out string value )
		{
			// Out parameters must be set on every path; callers get an empty string when false is
			// returned.
			value = "";
			try
			{
				PropertyInfo editProp = obj.GetType( ).GetProperty( EditPropertyName , System.Type.GetType( "System.String" ) );
				if ( editProp == null || ! editProp.CanRead )
				{
					return false;
				}
				// The property's type is String, so this cast holds. A null property value comes
				// back as null.
				value = (string) editProp.GetValue( obj , null );
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the string property called EditPropertyName of obj
		/// </summary>
		/// <param name="value">Value to be written to the obj property</param>
		/// <param name="obj">Object whose public property to be written</param>
		/// <returns>True if writing value to the property succeeded, false otherwise.</returns>
		private bool SetEditPropValue( object obj , string value )
		{
			try
			{
				PropertyInfo editProp = obj.GetType( ).GetProperty( EditPropertyName , System.Type.GetType( "System.String" ) );
				if ( editProp == null || ! editProp.CanWrite )
				{
					return false;
				}
				editProp.SetValue( obj , value , null );
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Redeclared with only a getter, so the property cannot be set through this type.
		/// </summary>
		public new bool MultiColumn
		{
			get
			{
				return base.MultiColumn;
			}
		}
		#region Disposal of Resources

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
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 13);
			this.textBox1.TabIndex = 0;
			// 
			// UCListBoxWithInPlaceEdit
			// 
			this.Size = new System.Drawing.Size(120, 95);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
