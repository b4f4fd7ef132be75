/*
 * Edits a widget's name through one text box tied to the widget_name child of the widget node.
 * CheckAndNormalizeXml makes sure that child exists. LoadFormEditor copies its text into the box
 * and SaveFormEditor writes the trimmed box text back, so normalization must come before either.
 * ClearFormEditor only empties the box and leaves the node untouched. The other three methods
 * return 0 for a null node and 1 otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
	/// <summary>
	/// XML editor of the Widget.
	/// </summary>
	public class UC_widget : BasePaneWithSubjectAndXMLEditUI
	{
        private System.Windows.Forms.Label m_lblStateName;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox m_tbWidgetName;
        private Comment comment1;
        private System.ComponentModel.Container components = null;

		public UC_widget()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_widget));
            this.m_lblStateName = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.m_tbWidgetName = new System.Windows.Forms.TextBox();
            this.comment1 = new GalmeTia.Comment();
            this.SuspendLayout();
            // 
            // m_lblStateName
            // 
            resources.ApplyResources(this.m_lblStateName, "m_lblStateName");
            this.m_lblStateName.ForeColor = System.Drawing.Color.Black;
            this.m_lblStateName.Name = "m_lblStateName";
            // 
            // m_tbStateName
            // 
            resources.ApplyResources(this.m_tbWidgetName, "m_tbStateName");
            this.m_tbWidgetName.Name = "m_tbStateName";
            this.m_tbWidgetName.Tag = "ct_state_id";
            // 
            // comment1
            // 
            this.comment1.BackColor = System.Drawing.SystemColors.Control;
            this.comment1.ChildItemCount = 0;
            resources.ApplyResources(this.comment1, "comment1");
            this.comment1.MinimumSize = new System.Drawing.Size(285, 0);
            this.comment1.Name = "comment1";
            this.comment1.Tag = "pn_state";
            this.comment1.XPathToParent = ".";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comment1);
            this.Controls.Add(this.m_tbWidgetName);
            this.Controls.Add(this.m_lblStateName);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "UC_widget";
            this.Tag = "pn_state";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

    

        #region BasePaneWithXMLEditUI Overrides
        /// <summary>
        /// The node argument is ignored, so a null node is accepted here.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            this.m_tbWidgetName.Clear();
        }

        public override int SaveFormEditor(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }

            // Set widget name
            XmlNode xnStateName= xnIn.SelectSingleNode("widget_name");
            // Like LoadFormEditor, this throws if widget_name is absent. Trimming strips outer
            // whitespace, so "  Main " is saved as "Main".
            xnStateName.InnerText = this.m_tbWidgetName.Text.Trim();

            return 1;
        }

        public override int LoadFormEditor(XmlNode xnState)
        {
            if (xnState == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }

            // Throws if widget_name is absent; CheckAndNormalizeXml is the step that guarantees it
            // exists. InnerText is read, so the name appears unescaped in the box.
            this.m_tbWidgetName.Text = xnState.SelectSingleNode("widget_name").InnerText;
           

            return 1;
        }

        public override int CheckAndNormalizeXml(XmlNode xnIn)
        {
            if (xnIn == null)
            {
                LogUtils.Log.Write(LogUtils.Log.ll_low, "Input xml node is null");
                return 0;
            }

            

            XmlNode xnStateName;
            // Only the effect on xnIn matters; the returned xnStateName is not used afterwards.
            DataUtils.CheckAndAppendElement(xnIn, "widget_name", out xnStateName);
            return 1;
        }


        #endregion
      
	}
}
