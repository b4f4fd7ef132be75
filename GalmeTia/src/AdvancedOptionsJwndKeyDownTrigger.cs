/*
 * Edits three yes/no modifier flags of a key-down trigger, stored as alt, ctrl and shft attributes
 * of a key element under the trigger node's child element. Loading reads each attribute with "0"
 * as the fallback, and clearing sets every list's default to "0". Saving writes the key element
 * only when some flag differs from BaseDropListComboBox.DefaultRetString or a key element already
 * exists. Both save paths end in the base save.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for AdvancedOptionsJwndKeyDownTrigger.
	/// </summary>
	public class AdvancedOptionsJwndKeyDownTrigger : AdvancedOptionsTriggerBase
	{

        /// Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_lblCheckAlt;
        private GalmeTia.YesNoComboBox yesNoAlt;
        private System.Windows.Forms.Label m_lblCheckCtrl;
        private GalmeTia.YesNoComboBox yesNoCtrl;
        private System.Windows.Forms.Label m_lblCheckShift;
        private GalmeTia.YesNoComboBox yesNoShft;

		public AdvancedOptionsJwndKeyDownTrigger()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }

		/// <summary>
		/// Passes straight through; the panel adds no checks.
		/// </summary>
		public override int CheckAndNormalizeXml( XmlNode xnIn )
		{
			return base.CheckAndNormalizeXml(xnIn);
		}

		public override int LoadFormEditor( XmlNode xnIn )
		{
            LoadBaseDropListWithXmlNode(yesNoAlt, xnIn, "./child::*/key/@alt", "0");
			LoadBaseDropListWithXmlNode( yesNoCtrl, xnIn, "./child::*/key/@ctrl", "0" );
			LoadBaseDropListWithXmlNode( yesNoShft, xnIn, "./child::*/key/@shft", "0" );

			return base.LoadFormEditor(xnIn);
		}


		public override void ClearFormEditor( XmlNode xn )
		{
			// Replaces the empty default from InitializeComponent with "0", the same value
			// LoadFormEditor falls back to.
			yesNoAlt.DefaultItem = "0";
			yesNoCtrl.DefaultItem = "0";
			yesNoShft.DefaultItem = "0";

			yesNoAlt.RefreshView();
			yesNoCtrl.RefreshView();
			yesNoShft.RefreshView();

			base.ClearFormEditor(xn);
		}


		public override int SaveFormEditor( XmlNode xnIn )
		{
			XmlNode		xnKey;
			XmlNode		xnMain;

            xnMain = xnIn.SelectSingleNode("./child::*");

			// For the KeyDown trigger, we've got fancy logic to see if we have any key stuff
			// selected, and if not, we don't insert the "key" elelemnt because it will default
			// to EnKey* which means any key will fire the trigger.
			//
			if( ( yesNoAlt.SelectedItem == BaseDropListComboBox.DefaultRetString ) && 
				( yesNoCtrl.SelectedItem == BaseDropListComboBox.DefaultRetString ) &&
				( yesNoShft.SelectedItem == BaseDropListComboBox.DefaultRetString ) &&
                ( xnMain.SelectSingleNode( "key" ) == null ) )
			{
				// The base save still runs on this early return, so the inherited controls are
				// saved even when no key element is written.
				return base.SaveFormEditor( xnIn );
			}

            // Reached when any flag is set or a key element already exists; in the latter case,
            // all three attributes are saved again even if every list holds the default.
            DataUtils.CheckAndAppendElement( xnMain, "key", out xnKey );

			// The "." path targets the key element itself, so the attributes land on key rather
			// than on a child of it.
			SaveBaseDropListWithXmlAttrib( yesNoAlt, xnKey, ".", "alt");
			SaveBaseDropListWithXmlAttrib( yesNoCtrl, xnKey, ".", "ctrl" );
			SaveBaseDropListWithXmlAttrib( yesNoShft, xnKey, ".", "shft" );

			return base.SaveFormEditor(xnIn);
		}

        /// Clean up any resources being used.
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
		
		//***************************************************
		//						Windows Form Designer generated code
		//***************************************************
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsJwndKeyDownTrigger));
            this.m_lblCheckAlt = new System.Windows.Forms.Label();
            this.yesNoAlt = new GalmeTia.YesNoComboBox();
            this.m_lblCheckCtrl = new System.Windows.Forms.Label();
            this.yesNoCtrl = new GalmeTia.YesNoComboBox();
            this.m_lblCheckShift = new System.Windows.Forms.Label();
            this.yesNoShft = new GalmeTia.YesNoComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // yesNoComboBox1
            // 
            resources.ApplyResources(this.yesNoComboBox1, "yesNoComboBox1");
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_lblCheckAlt
            // 
            resources.ApplyResources(this.m_lblCheckAlt, "m_lblCheckAlt");
            this.m_lblCheckAlt.Name = "m_lblCheckAlt";
            // 
            // yesNoAlt
            // 
            this.yesNoAlt.DefaultItem = "";
            resources.ApplyResources(this.yesNoAlt, "yesNoAlt");
            this.yesNoAlt.Name = "yesNoAlt";
            this.yesNoAlt.SelectedIndex = -1;
            this.yesNoAlt.SelectedItem = "";
            this.yesNoAlt.Tag = "ct_check_alt";
            // 
            // m_lblCheckCtrl
            // 
            resources.ApplyResources(this.m_lblCheckCtrl, "m_lblCheckCtrl");
            this.m_lblCheckCtrl.Name = "m_lblCheckCtrl";
            // 
            // yesNoCtrl
            // 
            this.yesNoCtrl.DefaultItem = "";
            resources.ApplyResources(this.yesNoCtrl, "yesNoCtrl");
            this.yesNoCtrl.Name = "yesNoCtrl";
            this.yesNoCtrl.SelectedIndex = -1;
            this.yesNoCtrl.SelectedItem = "";
            this.yesNoCtrl.Tag = "ct_check_ctrl";
            // 
            // m_lblCheckShift
            // 
            resources.ApplyResources(this.m_lblCheckShift, "m_lblCheckShift");
            this.m_lblCheckShift.Name = "m_lblCheckShift";
            // 
            // yesNoShft
            // 
            this.yesNoShft.DefaultItem = "";
            resources.ApplyResources(this.yesNoShft, "yesNoShft");
            this.yesNoShft.Name = "yesNoShft";
            this.yesNoShft.SelectedIndex = -1;
            this.yesNoShft.SelectedItem = "";
            this.yesNoShft.Tag = "ct_check_shift";
            // 
            // AdvancedOptionsJwndKeyDownTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.yesNoShft);
            this.Controls.Add(this.m_lblCheckShift);
            this.Controls.Add(this.yesNoCtrl);
            this.Controls.Add(this.m_lblCheckCtrl);
            this.Controls.Add(this.yesNoAlt);
            this.Controls.Add(this.m_lblCheckAlt);
            this.Name = "AdvancedOptionsJwndKeyDownTrigger";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblCheckAlt, 0);
            this.Controls.SetChildIndex(this.yesNoAlt, 0);
            this.Controls.SetChildIndex(this.m_lblCheckCtrl, 0);
            this.Controls.SetChildIndex(this.yesNoCtrl, 0);
            this.Controls.SetChildIndex(this.m_lblCheckShift, 0);
            this.Controls.SetChildIndex(this.yesNoShft, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
