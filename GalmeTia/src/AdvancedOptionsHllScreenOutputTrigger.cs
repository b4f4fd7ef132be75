/*
 * Adds one yes/no drop-list to the trigger options panel inherited from
 * AdvancedOptionsTriggerBase, tied to a match_screen_difference element under the trigger node's
 * child element. LoadFormEditor, SaveFormEditor and ClearFormEditor each handle this list first
 * and then call the base method, which handles the inherited controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace GalmeTia
{
	/// Summary description for AdvancedOptionsHllScreenOutputTrigger.
	public class AdvancedOptionsHllScreenOutputTrigger : AdvancedOptionsTriggerBase
	{

		/// Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_lblMatchDiff;
        private GalmeTia.YesNoComboBox yesNoMatchDifference;


		public AdvancedOptionsHllScreenOutputTrigger()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}


		/// <summary>
		/// Adds no checks of its own; the result is the base class's.
		/// </summary>
		public override int CheckAndNormalizeXml( XmlNode xnIn )
		{
			return base.CheckAndNormalizeXml( xnIn );
		}


		public override int SaveFormEditor( XmlNode xnIn )
		{
			SaveBaseDropListWithXmlElem( yesNoMatchDifference, xnIn, "./child::*", "match_screen_difference" );

			return base.SaveFormEditor(xnIn);
		}


		public override int LoadFormEditor( XmlNode xnIn )
		{
			// The fallback argument "1" matches the DefaultItem set by ClearFormEditor, not the
			// "0" set in InitializeComponent.
			LoadBaseDropListWithXmlNode( yesNoMatchDifference, xnIn, "./child::*/match_screen_difference", "1" );

            return base.LoadFormEditor(xnIn);
		}

		public override void ClearFormEditor( XmlNode xn )
		{
			// Replaces the "0" default from InitializeComponent with "1", before RefreshView and
			// the base reset run.
			yesNoMatchDifference.DefaultItem = "1";
			yesNoMatchDifference.RefreshView();
			base.ClearFormEditor(xn);
		}


        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from a
            // finalizer; the base dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


		//**************************************************************
		//
		//						Windows Form Designer generated code
		//
		//**************************************************************
		#region Windows Form Designer generated code
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsHllScreenOutputTrigger));
            this.m_lblMatchDiff = new System.Windows.Forms.Label();
            this.yesNoMatchDifference = new GalmeTia.YesNoComboBox();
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
            // m_lblMatchDiff
            // 
            resources.ApplyResources(this.m_lblMatchDiff, "m_lblMatchDiff");
            this.m_lblMatchDiff.Name = "m_lblMatchDiff";
            // 
            // yesNoMatchDifference
            // 
            this.yesNoMatchDifference.DefaultItem = "0";
            resources.ApplyResources(this.yesNoMatchDifference, "yesNoMatchDifference");
            this.yesNoMatchDifference.Name = "yesNoMatchDifference";
            this.yesNoMatchDifference.SelectedIndex = -1;
            this.yesNoMatchDifference.SelectedItem = "";
            this.yesNoMatchDifference.Tag = "ct_match_difference";
            // 
            // AdvancedOptionsHllScreenOutputTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lblMatchDiff);
            this.Controls.Add(this.yesNoMatchDifference);
            this.Name = "AdvancedOptionsHllScreenOutputTrigger";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.yesNoMatchDifference, 0);
            this.Controls.SetChildIndex(this.m_lblMatchDiff, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
