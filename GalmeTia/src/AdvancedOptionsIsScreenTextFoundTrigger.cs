/*
 * Edits a trigger's polling interval and poll count, stored as poll_interval and poll_count
 * elements under the trigger node's child element. The interval goes through the base class's
 * decimal text box helpers. The poll count is read and written directly: on save, a blank or "0"
 * count removes the element, and any other value creates or updates it. Each editor method calls
 * the base method last for the inherited controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace GalmeTia
{
	/// Summary description for AdvancedOptionsIsScreenTextFoundTrigger.
	public class AdvancedOptionsIsScreenTextFoundTrigger : AdvancedOptionsTriggerBase
	{
        /// Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_lblPollingInterval;
        private System.Windows.Forms.Label m_lblMaxPollCount;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.TextBox txtCount;

		public AdvancedOptionsIsScreenTextFoundTrigger()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }


		public override void ClearFormEditor(XmlNode xn)
		{
			// "0" is the value SaveFormEditor treats as no poll count, so saving a cleared form
			// writes no poll_count element.
			txtCount.Text = "0";
			txtInterval.Text = "1";
			base.ClearFormEditor(xn);
		}


		public override int LoadFormEditor( XmlNode xnIn )
		{
            XmlNode xnPollCount = xnIn.SelectSingleNode("./child::*/poll_count");

			LoadDecimalTextBoxWithXmlNode( txtInterval, xnIn, "./child::*/poll_interval" );

            // When poll_count is absent, the text box keeps its current text, such as the "0" left
            // by ClearFormEditor.
            if (xnPollCount != null)
            {
                txtCount.Text = xnPollCount.InnerText;
            }
            
            return base.LoadFormEditor(xnIn);
        }


		public override int SaveFormEditor( XmlNode xnIn )
		{
            string		strPollingCount;
            XmlNode		xnPollCount;
            XmlNode		xnMain;

            xnMain = xnIn.SelectSingleNode("./child::*");

            // Trimming makes " 7 " save as "7" and turns whitespace-only input into the empty
            // case.
            strPollingCount = txtCount.Text.Trim();

            xnPollCount = xnIn.SelectSingleNode("./child::*/poll_count");

            // The two conditions are exact opposites, so exactly one of the two blocks runs; "00"
            // is not equal to "0" and is saved as given.
            if( ( strPollingCount.Length == 0 ) || ( strPollingCount == "0" ) )
            {
                if( xnPollCount != null )
                {
                    xnPollCount.ParentNode.RemoveChild( xnPollCount );
                }
            }
            
            if( ( strPollingCount.Length > 0 ) && ( strPollingCount != "0" ) )
            {
                DataUtils.CheckAndAppendElement( xnMain, "poll_count", out xnPollCount );
                xnPollCount.InnerText = strPollingCount;
            }

            SaveTextBoxWithDecimalXmlNode( txtInterval, xnIn, "./child::*", "poll_interval", "1" );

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
		
		//**************************************************************
		//
		//						Windows Form Designer generated code
		//
		//**************************************************************
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsIsScreenTextFoundTrigger));
            this.m_lblPollingInterval = new System.Windows.Forms.Label();
            this.m_lblMaxPollCount = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.txtCount = new System.Windows.Forms.TextBox();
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
            // m_lblPollingInterval
            // 
            resources.ApplyResources(this.m_lblPollingInterval, "m_lblPollingInterval");
            this.m_lblPollingInterval.Name = "m_lblPollingInterval";
            // 
            // m_lblMaxPollCount
            // 
            resources.ApplyResources(this.m_lblMaxPollCount, "m_lblMaxPollCount");
            this.m_lblMaxPollCount.Name = "m_lblMaxPollCount";
            // 
            // txtInterval
            // 
            resources.ApplyResources(this.txtInterval, "txtInterval");
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Tag = "ct_poll_interval";
            // 
            // txtCount
            // 
            resources.ApplyResources(this.txtCount, "txtCount");
            this.txtCount.Name = "txtCount";
            this.txtCount.Tag = "ct_poll_count";
            // 
            // AdvancedOptionsIsScreenTextFoundTrigger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lblPollingInterval);
            this.Controls.Add(this.m_lblMaxPollCount);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.txtCount);
            this.Name = "AdvancedOptionsIsScreenTextFoundTrigger";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.yesNoComboBox1, 0);
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.txtCount, 0);
            this.Controls.SetChildIndex(this.txtInterval, 0);
            this.Controls.SetChildIndex(this.m_lblMaxPollCount, 0);
            this.Controls.SetChildIndex(this.m_lblPollingInterval, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
