/*
 * Wizard pane that chooses how a change-password screen recognises success: Continue means no
 * success texts, and Identify means the texts in listBox1. Both methods work on the last screen
 * from GetScreens and neither creates one, so they only log when the list is empty.
 * RefreshPaneFromState sets the radio choice from whether SuccessTextList has entries, and
 * ReflectPaneToState turns the choice back into a cleared or filled list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeTia.Wizard
{
	/// <summary>
	/// Summary description for UCTmplMfChPwdSuccessScreen.
	/// </summary>
	public class UCTmplMfChPwdSuccessScreen : UCTmplMfSuccessScreen
	{
		private System.ComponentModel.IContainer components;

		public UCTmplMfChPwdSuccessScreen()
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
		/// Only reapplies this type's resources to controls that the base constructor has already
		/// built.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTmplMfChPwdSuccessScreen));
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonIdentify
			// 
			resources.ApplyResources(this.radioButtonIdentify, "radioButtonIdentify");
			// 
			// radioButtonContinue
			// 
			resources.ApplyResources(this.radioButtonContinue, "radioButtonContinue");
			// 
			// labelDescr
			// 
			resources.ApplyResources(this.labelDescr, "labelDescr");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			// 
			// UCTmplMfChPwdSuccessScreen
			// 
			this.Name = "UCTmplMfChPwdSuccessScreen";
			resources.ApplyResources(this, "$this");
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public override void ReflectPaneToState( WizardState ws )
		{
			System.Collections.ArrayList screens = GetScreens( ws );

			MFChangePwdScreen curScreen = null;
			if (screens.Count < 1)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
			} else
			{
				curScreen = (MFChangePwdScreen) screens[screens.Count-1];
			}

			if ( curScreen != null )
			{
				// With neither button checked, the stored list is left unchanged.
				if ( radioButtonContinue.Checked )
				{
					curScreen.SuccessTextList.Clear();
				}
				else if ( radioButtonIdentify.Checked )
				{
					AddList( curScreen.SuccessTextList );
				}
			}
			else
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Current screen not found" );
			}
		}

		public override void RefreshPaneFromState( WizardState ws )
		{
			System.Collections.ArrayList screens = GetScreens( ws );

			MFChangePwdScreen curScreen = null;
			if (screens.Count < 1)
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Screen not found when one was expected" );
			} else
			{
				curScreen = (MFChangePwdScreen) screens[screens.Count-1];
			}

			if ( curScreen != null )
			{
				// For example, a stored list of two texts selects Identify, while an empty one
				// selects Continue.
				if ( curScreen.SuccessTextList.Count > 0 )
				{
					radioButtonIdentify.Checked = true;
				}
				else
				{
					radioButtonContinue.Checked = true;
				}
				PopulateList( curScreen.SuccessTextList );
				ReportUserInput(null);
				listBox1.Refresh();
			}
			else
			{
				LogUtils.Log.Write( LogUtils.Log.ll_low, "Current screen not found" );
			}
		}
	}
}
