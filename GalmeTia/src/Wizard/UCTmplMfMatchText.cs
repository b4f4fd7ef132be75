/*
 * Base wizard pane for the text that identifies a host screen, for both MF and HLLAPI site types.
 * The site's app type picks which helper fetches the current screen, which is the last entry of
 * GetScreens. That screen's MatchTextList is then filled from the list box or written to it
 * through the inherited PopulateList and AddList. Sites of neither type leave the screen null, so
 * nothing is read or written.
 */
using System;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Summary description for UCTmplMfMatchText.
	/// </summary>
	public class UCTmplMfMatchText : UCTmplBaseMatchText
	{
		/// <summary>
		/// Protected so derived panes can apply their own resources to these labels.
		/// </summary>
		protected System.Windows.Forms.Label  label1;
		protected System.Windows.Forms.Label  label2;
		protected System.Windows.Forms.Label  label4;
		private   System.ComponentModel.IContainer components;


		public UCTmplMfMatchText()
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfMatchText));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// UCTmplMfMatchText
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Name = "UCTmplMfMatchText";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		public override void ReflectPaneToState( WizardState ws )
		{
			MFHostBasedScreen curScreen = null;
			if ( ws.CurrentSsoSite.IsAppTypeMf() )
			{
				curScreen = GetCurrMFScreen( ws );
			}
			else if ( ws.CurrentSsoSite.IsAppTypeHllapi() )
			{
				curScreen = GetCurrHLLScreen( ws );
			}

			if ( curScreen != null )
			{
				AddList( curScreen.MatchTextList );
			}		
		}

		public override void RefreshPaneFromState( WizardState ws )
		{
			this.UseExistingScreen = true;

			MFHostBasedScreen curScreen = null;
			if ( ws.CurrentSsoSite.IsAppTypeMf() )
			{
				curScreen = GetCurrMFScreen( ws );
			}
			else if ( ws.CurrentSsoSite.IsAppTypeHllapi() )
			{
				curScreen = GetCurrHLLScreen( ws );
			}

			if ( curScreen != null )
			{
				PopulateList( curScreen.MatchTextList );
			}		
			ReportUserInput(null);
			listBox1.Refresh();
		}

		private MFHostBasedScreen GetCurrMFScreen( WizardState ws )
		{
			System.Collections.ArrayList screens = GetScreens( ws );

			MFHostBasedScreen curScreen = null;
			// An empty list is logged and yields null, which callers treat as nothing to do.
			if (screens.Count < 1)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
			} else
			{
				curScreen = (MFHostBasedScreen) screens[screens.Count-1];
			}
			return curScreen;
		}

		/// <summary>
		/// Callers store the result in an MFHostBasedScreen variable, so both screen kinds are
		/// handled through the same MatchTextList.
		/// </summary>
		private HllapiHostBasedScreen GetCurrHLLScreen( WizardState ws )
		{
			System.Collections.ArrayList screens = GetScreens( ws );

			HllapiHostBasedScreen curScreen = null;
			if (screens.Count < 1)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
			} else
			{
				curScreen = (HllapiHostBasedScreen) screens[screens.Count-1];
			}
			return curScreen;
		}

	}
}
