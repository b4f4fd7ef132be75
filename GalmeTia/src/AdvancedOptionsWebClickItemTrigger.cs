/*
 * Edits two yes/no options of a web click trigger: before_javascript, an attribute on the trigger
 * node's child element, and use_javascript, a child element beneath it. Both use "1" as the
 * default on load and on clear. Each editor method handles its own lists before calling the base
 * method.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for AdvancedOptionsWebClickItemTrigger.
	/// </summary>
	public class AdvancedOptionsWebClickItemTrigger : AdvancedOptionsTriggerBase
	{

        /// Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_lblUseJavaScript;
        private GalmeTia.YesNoComboBox yesNoUseJs;
        private System.Windows.Forms.Label m_lblFireBeforeJS;
        private GalmeTia.YesNoComboBox yesNoBeforeJS;

		public AdvancedOptionsWebClickItemTrigger()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }

		public override int LoadFormEditor( XmlNode xnIn )
		{
			// This attribute path must stay paired with the attribute helper in SaveFormEditor,
			// and the element path below must stay paired with the element helper.
			LoadBaseDropListWithXmlNode( yesNoBeforeJS, xnIn, "./child::*/@before_javascript", "1" );
			LoadBaseDropListWithXmlNode( yesNoUseJs, xnIn, "./child::*/use_javascript", "1" );

			return base.LoadFormEditor(xnIn);
		}

		public override void ClearFormEditor( XmlNode xn )
		{
			yesNoBeforeJS.DefaultItem="1";
			yesNoBeforeJS.RefreshView();

			yesNoUseJs.DefaultItem="1";
			yesNoUseJs.RefreshView();
			// Only this list is also given an explicit selection of "1"; the before-JavaScript
			// list gets only its new default.
			yesNoUseJs.SelectedItem = "1";
			
			base.ClearFormEditor( xn );
		}

		public override int SaveFormEditor( XmlNode xnIn )
		{
			// Written as an attribute of the child element, while use_javascript is written as an
			// element inside it.
			SaveBaseDropListWithXmlAttrib( yesNoBeforeJS, xnIn, "./child::*", "before_javascript" );
			SaveBaseDropListWithXmlElem( yesNoUseJs, xnIn, "./child::*", "use_javascript" );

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
		//
		//		Windows Form Designer generated code
		//
		//***************************************************
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsWebClickItemTrigger));
            this.m_lblUseJavaScript = new System.Windows.Forms.Label();
            this.yesNoUseJs = new GalmeTia.YesNoComboBox();
            this.m_lblFireBeforeJS = new System.Windows.Forms.Label();
            this.yesNoBeforeJS = new GalmeTia.YesNoComboBox();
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
            // m_lblUseJavaScript
            // 
            resources.ApplyResources(this.m_lblUseJavaScript, "m_lblUseJavaScript");
            this.m_lblUseJavaScript.Name = "m_lblUseJavaScript";
            // 
            // yesNoUseJs
            // 
            this.yesNoUseJs.DefaultItem = "";
            resources.ApplyResources(this.yesNoUseJs, "yesNoUseJs");
            this.yesNoUseJs.Name = "yesNoUseJs";
            this.yesNoUseJs.SelectedIndex = -1;
            this.yesNoUseJs.SelectedItem = "";
            this.yesNoUseJs.Tag = "ct_use_javascript";
            // 
            // m_lblFireBeforeJS
            // 
            resources.ApplyResources(this.m_lblFireBeforeJS, "m_lblFireBeforeJS");
            this.m_lblFireBeforeJS.Name = "m_lblFireBeforeJS";
            // 
            // yesNoBeforeJS
            // 
            this.yesNoBeforeJS.DefaultItem = "";
            resources.ApplyResources(this.yesNoBeforeJS, "yesNoBeforeJS");
            this.yesNoBeforeJS.Name = "yesNoBeforeJS";
            this.yesNoBeforeJS.SelectedIndex = -1;
            this.yesNoBeforeJS.SelectedItem = "";
            this.yesNoBeforeJS.Tag = "ct_before_javascript";
            // 
            // AdvancedOptionsWebClickItemTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.yesNoBeforeJS);
            this.Controls.Add(this.m_lblFireBeforeJS);
            this.Controls.Add(this.yesNoUseJs);
            this.Controls.Add(this.m_lblUseJavaScript);
            resources.ApplyResources(this, "$this");
            this.Name = "AdvancedOptionsWebClickItemTrigger";
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblUseJavaScript, 0);
            this.Controls.SetChildIndex(this.yesNoUseJs, 0);
            this.Controls.SetChildIndex(this.m_lblFireBeforeJS, 0);
            this.Controls.SetChildIndex(this.yesNoBeforeJS, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
