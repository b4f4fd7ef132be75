/*
 * Wizard pane that edits the match texts of a change-password screen held in the wizard state.
 * RefreshPaneFromState loads the last screen's MatchTextList into listBox1 and sets
 * m_bUseExistingScreen, so a following ReflectPaneToState writes back into that same screen.
 * Without a refresh first, ReflectPaneToState appends a new screen instead. Writing replaces the
 * screen's list with the list box contents rather than merging them.
 */
using System;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Summary description for UCTmplMfChPwdMatchText.
	/// </summary>
	public class UCTmplMfChPwdMatchText : UCTmplMfMatchText
	{
		private System.ComponentModel.IContainer components;


		public UCTmplMfChPwdMatchText()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		#region Component Designer generated code

		/// <summary>
		/// Creates no controls: the base constructor runs first and builds the inherited labels and
		/// list box, so this only applies this type's resources over them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfChPwdMatchText));
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			// 
			// UCTmplMfChPwdMatchText
			// 
			this.Name = "UCTmplMfChPwdMatchText";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public override void ReflectPaneToState( WizardState ws )
		{
			System.Collections.ArrayList screens = GetScreens( ws );

			MFChangePwdScreen curScreen = null;
			if ( m_bUseExistingScreen )
			{
				if (screens.Count < 1)
				{
					LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
					curScreen = new MFChangePwdScreen();
					curScreen.ScreenName = "Change password screen";
					screens.Add( curScreen );
				} else
				{
					// The last screen in the list is taken as the current one, and the cast throws
					// InvalidCastException if it is another screen type.
					curScreen = (MFChangePwdScreen) screens[screens.Count-1];
				}
			}
			else
			{
				curScreen = new MFChangePwdScreen();
				curScreen.ScreenName = "Change password screen";
				screens.Add( curScreen );
			}

			// When the flag is set but no screen exists, a new screen has been appended above.
			AddTextListToScreen( curScreen, listBox1.Items );
		}

		public override void RefreshPaneFromState( WizardState ws )
		{
			m_bUseExistingScreen = true;

			System.Collections.ArrayList screens = GetScreens( ws );

			MFChangePwdScreen curScreen = null;
			if (screens.Count < 1)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
			} else
			{
				curScreen = (MFChangePwdScreen) screens[screens.Count-1];
			}
			// Cleared first so repeated refreshes don't stack entries; with no screen found the
			// box stays empty.
			listBox1.Items.Clear();
			if ( curScreen != null )
				PopulateTextList( curScreen, listBox1.Items );
			ReportUserInput(null);
			listBox1.Refresh();
		}
		protected virtual void AddTextListToScreen( MFChangePwdScreen curScreen, System.Windows.Forms.ListBox.ObjectCollection p_items )
		{
			curScreen.MatchTextList.Clear();
			foreach (string sText in listBox1.Items )
			{
				curScreen.MatchTextList.Add( sText );
			}
		}
		protected virtual void PopulateTextList( MFChangePwdScreen curScreen, System.Windows.Forms.ListBox.ObjectCollection p_items )
		{
			foreach (string sText in curScreen.MatchTextList )
			{
				listBox1.Items.Add( sText );
			}
		}
	}
}
