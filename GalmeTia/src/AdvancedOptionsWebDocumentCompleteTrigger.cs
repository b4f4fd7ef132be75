/*
 * Adds one yes/no list for whether a document-complete trigger matches the current domain, stored
 * in a match_current_domain element under the trigger node's child element. ClearFormEditor and
 * LoadFormEditor both use "0" as the default, replacing the empty default from
 * InitializeComponent. Each of the three editor methods handles the list before calling the base
 * method.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for AdvancedOptionsWebDocumentComplete.
	/// </summary>
	public class AdvancedOptionsWebDocumentCompleteTrigger : AdvancedOptionsTriggerBase
	{

        /// Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_lblMatchDomain;
        private GalmeTia.YesNoComboBox yesNoComboBox2;

		public AdvancedOptionsWebDocumentCompleteTrigger()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }

		public override void ClearFormEditor( XmlNode xn )
		{
			yesNoComboBox2.DefaultItem = "0";
			yesNoComboBox2.RefreshView();

			base.ClearFormEditor(xn);
		}

		public override int LoadFormEditor( XmlNode xnIn )
		{
			// The "0" fallback agrees with the default that ClearFormEditor sets.
			LoadBaseDropListWithXmlNode( yesNoComboBox2, xnIn, "./child::*/match_current_domain", "0" );

			return base.LoadFormEditor(xnIn);
		}

		public override int SaveFormEditor( XmlNode xnIn )
		{
			// Saved as an element at the path LoadFormEditor reads, under the trigger node's child
			// element.
			SaveBaseDropListWithXmlElem( yesNoComboBox2, xnIn, "./child::*", "match_current_domain" );

			return base.SaveFormEditor(xnIn);
		}

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose; the base dispose
            // runs in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
		//**********************************************************
		//
		//		Windows Form Designer generated code
		//
		//**********************************************************
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWebDocumentCompleteTrigger));
            this.m_lblMatchDomain = new System.Windows.Forms.Label();
            this.yesNoComboBox2 = new GalmeTia.YesNoComboBox();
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
            // m_lblMatchDomain
            // 
            resources.ApplyResources(this.m_lblMatchDomain, "m_lblMatchDomain");
            this.m_lblMatchDomain.Name = "m_lblMatchDomain";
            // 
            // yesNoComboBox2
            // 
            this.yesNoComboBox2.DefaultItem = "";
            resources.ApplyResources(this.yesNoComboBox2, "yesNoComboBox2");
            this.yesNoComboBox2.Name = "yesNoComboBox2";
            this.yesNoComboBox2.SelectedIndex = -1;
            this.yesNoComboBox2.SelectedItem = "";
            this.yesNoComboBox2.Tag = "ct_match_current_domain";
            // 
            // AdvancedOptionsWebDocumentCompleteTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.yesNoComboBox2);
            this.Controls.Add(this.m_lblMatchDomain);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWebDocumentCompleteTrigger";
            this.Controls.SetChildIndex(this.m_lblMatchDomain, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox2, 0);
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
