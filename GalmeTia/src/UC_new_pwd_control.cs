/*
 * Editor pane for a new-password-control node. The signature control edits the node's inner text
 * and the combo box edits its adit_id attribute. LoadFormEditor copies the node into the controls
 * and SaveFormEditor writes them back. ClearFormEditor resets the signature, with types chosen
 * from the current node's screens ancestor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using LogUtils;


namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_new_pwd_control.
	/// </summary>
	public class UC_new_pwd_control : BasePaneWithSubjectAndXMLEditUI
	{


		#region UserInterface
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private AsADITComboBox comboBox2;
		private SingleSignatureControl singleSignatureControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UC_new_pwd_control()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox2 = new AsADITComboBox();
			this.singleSignatureControl1 = new SingleSignatureControl();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AccessibleName = "check_flag_label";
			this.label2.Location = new System.Drawing.Point(11, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 28);
			this.label2.TabIndex = 89;
			this.label2.Text = "* Account data template item Id";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// label1
			// 
			this.label1.AccessibleName = "next_state_id_label";
			this.label1.Location = new System.Drawing.Point(13, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 40);
			this.label1.TabIndex = 88;
			this.label1.Text = "* Signature of the new-password-control";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// comboBox2
			// 
			this.comboBox2.DefaultItem = "";
			this.comboBox2.Location = new System.Drawing.Point(129, 60);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.SelectedIndex = -1;
			this.comboBox2.SelectedItem = "";
			this.comboBox2.Size = new System.Drawing.Size(307, 24);
			this.comboBox2.TabIndex = 114;
			this.comboBox2.Tag = "ct_acc_data_tmpl_id";
			// 
			// singleSignatureControl1
			// 
			this.singleSignatureControl1.Location = new System.Drawing.Point(129, 8);
			this.singleSignatureControl1.Name = "singleSignatureControl1";
			this.singleSignatureControl1.Signature = "";
			this.singleSignatureControl1.Size = new System.Drawing.Size(307, 48);
			this.singleSignatureControl1.TabIndex = 115;
			this.singleSignatureControl1.Tag = "ct_new_pwd_signature";
			// 
			// UC_new_pwd_control
			// 
			this.Controls.Add(this.singleSignatureControl1);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "UC_new_pwd_control";
			this.Size = new System.Drawing.Size(450, 370);
			this.Tag = "pn_new_pwd_control";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion UserInterface

		#region Functionality

		/// <summary>
		/// xn is ignored, and GetScreenType inspects m_xnCurrent instead. SetTypes takes its flags
		/// in the order exe, web, htm, wnd, which differs from the out order of GetScreenType.
		/// </summary>
		public override void ClearFormEditor( XmlNode xn )
		{
			// Make sure no old signature remains.
			bool bExe = false;
			bool bWeb = false;
			bool bWnd = false;
			bool bHtm = false;
			GetScreenType( out bExe, out bWeb, out bWnd, out bHtm );
            singleSignatureControl1.SetTypes(bExe, bWeb, bHtm, bWnd, false, false);
            singleSignatureControl1.Signature = "";

			comboBox2.RefreshView();
				
		}

		/// <summary>
		/// The combo value is written only when an item is selected and CheckAndAppendAttribute
		/// returns 1. The signature always replaces the node's inner text, which removes any child
		/// elements.
		/// </summary>
		public override int SaveFormEditor( XmlNode xn )
		{
            if (xn == null) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Xml node passed is null");
                return 0;
            }

            // Store the id, in an adit_id attribute that is added when the node has none.
			XmlAttribute xaAditId;
			if(comboBox2.SelectedItem != null && DataUtils.CheckAndAppendAttribute( xn, "adit_id", out xaAditId ) == 1)
				xaAditId.Value = comboBox2.SelectedItem.ToString();
			
			xn.InnerText = singleSignatureControl1.Signature;

			return 1;
		}

		/// <summary>
		/// Without an adit_id attribute the combo keeps its previous selection.
		/// </summary>
		public override int LoadFormEditor( XmlNode xn )
		{
			if( xn == null ) {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Xml node passed is null");
				return 0;
			}

			if( xn.Attributes.GetNamedItem( "adit_id" ) != null )
				comboBox2.SelectedItem = xn.Attributes.GetNamedItem( "adit_id" ).Value;

			singleSignatureControl1.Signature = xn.InnerText;
			
			return 1;
		}

		/// <summary>
		/// A web_screens ancestor wins and sets only bHtm. Otherwise a wnd_screens ancestor sets
		/// bWnd. bExe and bWeb stay false on every path.
		/// </summary>
		private void GetScreenType( out bool bExe, out bool bWeb, out bool bWnd, out bool bHtm )
		{
			bExe = false;
			bWeb = false;
			bWnd = false;
			bHtm = false;

            if (m_xnCurrent == null) {
                LogUtils.Log.Write( LogUtils.Log.ll_low, "Current xml node is null");
				return;
			}
			if( m_xnCurrent.SelectSingleNode("ancestor::web_screens") != null )
			{
				bHtm = true;
				return;
			}
			if( m_xnCurrent.SelectSingleNode("ancestor::wnd_screens") != null )
			{
				bWnd = true;
			}

		}


		#endregion Functionality
	}
}
