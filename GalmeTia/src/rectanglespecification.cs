using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    public class RectangleSpecification : GalmeTia.CollapsibleControl
    {
        #region Designer Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblBottom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox m_txtBottom;
        private System.Windows.Forms.TextBox m_txtRight;
        private System.Windows.Forms.TextBox m_txtTop;
        private System.Windows.Forms.TextBox m_txtLeft;
        private System.Windows.Forms.Label m_lblTop;
        private System.Windows.Forms.Label m_lblLeft;
        private System.Windows.Forms.Label m_lblRight;

        #endregion

        public RectangleSpecification()
            : base()
        {
            InitializeComponent();
        }



        protected override void LoadLocalizedResources()
        {
            base.LoadLocalizedResources();

            this.SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Rectangle"));
        }






        public override void ClearFormEditor(XmlNode xn)
        {
            // The boxes are emptied before the base call, so no coordinates from a previously
            // loaded node remain visible.
            m_txtTop.Clear();
            m_txtLeft.Clear();
            m_txtRight.Clear();
            m_txtBottom.Clear();

            base.ClearFormEditor(xn);
        }





        public override int LoadFormEditor(XmlNode xnIn)
        {
            // These paths are relative to xnIn and use the same element names, top, bottom, left
            // and right, that SaveFormEditor writes under the rectangle element.
            LoadTextBoxWithXmlNode(m_txtTop, xnIn, "./child::*/rectangle/top");
            LoadTextBoxWithXmlNode(m_txtBottom, xnIn, "./child::*/rectangle/bottom");
            LoadTextBoxWithXmlNode(m_txtLeft, xnIn, "./child::*/rectangle/left");
            LoadTextBoxWithXmlNode(m_txtRight, xnIn, "./child::*/rectangle/right");

            return base.LoadFormEditor(xnIn);
        }






        public override int SaveFormEditor(XmlNode xnIn)
        {

            // The rectangle is kept if any one side has text. For example, Top = "10" with the
            // other three blank still takes this branch.
            if (m_txtLeft.Text.Length > 0 || m_txtRight.Text.Length > 0 || m_txtTop.Text.Length > 0 || m_txtBottom.Text.Length > 0)
            {
                XmlNode xnRect;
                XmlNode xnActionNode = xnIn.SelectSingleNode("child::*");

                DataUtils.CheckAndAppendElementEx(xnActionNode, "rectangle", "rectangle", out xnRect);

                SaveTextBoxWithXmlNode(m_txtTop, xnIn, "./child::*/rectangle", "top", "");
                SaveTextBoxWithXmlNode(m_txtLeft, xnIn, "./child::*/rectangle", "left", "");
                SaveTextBoxWithXmlNode(m_txtBottom, xnIn, "./child::*/rectangle", "bottom", "");
                SaveTextBoxWithXmlNode(m_txtRight, xnIn, "./child::*/rectangle", "right", "");

            }
            else
            {
                // All four boxes are empty, so the rectangle element is removed from the first
                // child element rather than left with blank sides.
                DeleteChildNode(xnIn.SelectSingleNode("child::*"), "rectangle");
            }

            return base.SaveFormEditor(xnIn);
        }


        #region Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }








        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RectangleSpecification));
            this.m_lblBottom = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.m_txtBottom = new System.Windows.Forms.TextBox();
            this.m_txtRight = new System.Windows.Forms.TextBox();
            this.m_txtTop = new System.Windows.Forms.TextBox();
            this.m_txtLeft = new System.Windows.Forms.TextBox();
            this.m_lblTop = new System.Windows.Forms.Label();
            this.m_lblLeft = new System.Windows.Forms.Label();
            this.m_lblRight = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbLine
            // 
            resources.ApplyResources(this.m_gbLine, "m_gbLine");
            // 
            // m_llTopTextLine
            // 
            resources.ApplyResources(this.m_llTopTextLine, "m_llTopTextLine");
            // 
            // m_lblBottom
            // 
            resources.ApplyResources(this.m_lblBottom, "m_lblBottom");
            this.m_lblBottom.Name = "m_lblBottom";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // m_txtBottom
            // 
            resources.ApplyResources(this.m_txtBottom, "m_txtBottom");
            this.m_txtBottom.Name = "m_txtBottom";
            this.m_txtBottom.Tag = "ct_bottom";
            // 
            // m_txtRight
            // 
            resources.ApplyResources(this.m_txtRight, "m_txtRight");
            this.m_txtRight.Name = "m_txtRight";
            this.m_txtRight.Tag = "ct_right";
            // 
            // m_txtTop
            // 
            resources.ApplyResources(this.m_txtTop, "m_txtTop");
            this.m_txtTop.Name = "m_txtTop";
            this.m_txtTop.Tag = "ct_top";
            // 
            // m_txtLeft
            // 
            resources.ApplyResources(this.m_txtLeft, "m_txtLeft");
            this.m_txtLeft.Name = "m_txtLeft";
            this.m_txtLeft.Tag = "ct_left";
            // 
            // m_lblTop
            // 
            resources.ApplyResources(this.m_lblTop, "m_lblTop");
            this.m_lblTop.Name = "m_lblTop";
            // 
            // m_lblLeft
            // 
            resources.ApplyResources(this.m_lblLeft, "m_lblLeft");
            this.m_lblLeft.Name = "m_lblLeft";
            // 
            // m_lblRight
            // 
            resources.ApplyResources(this.m_lblRight, "m_lblRight");
            this.m_lblRight.Name = "m_lblRight";
            // 
            // RectangleSpecification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lblRight);
            this.Controls.Add(this.m_lblBottom);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.m_txtBottom);
            this.Controls.Add(this.m_txtRight);
            this.Controls.Add(this.m_txtTop);
            this.Controls.Add(this.m_txtLeft);
            this.Controls.Add(this.m_lblTop);
            this.Controls.Add(this.m_lblLeft);
            resources.ApplyResources(this, "$this");
            this.Name = "RectangleSpecification";
            this.Controls.SetChildIndex(this.m_gbLine, 0);
            this.Controls.SetChildIndex(this.m_llTopTextLine, 0);
            this.Controls.SetChildIndex(this.m_pbCollapsed, 0);
            this.Controls.SetChildIndex(this.m_pbExpanded, 0);
            this.Controls.SetChildIndex(this.m_lblLeft, 0);
            this.Controls.SetChildIndex(this.m_lblTop, 0);
            this.Controls.SetChildIndex(this.m_txtLeft, 0);
            this.Controls.SetChildIndex(this.m_txtTop, 0);
            this.Controls.SetChildIndex(this.m_txtRight, 0);
            this.Controls.SetChildIndex(this.m_txtBottom, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.m_lblBottom, 0);
            this.Controls.SetChildIndex(this.m_lblRight, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbCollapsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbExpanded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }

}
