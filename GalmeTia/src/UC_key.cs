/*
 * Edits a single key value with one labelled text box that mirrors the inner text of the XML node
 * passed to the form-editor methods. Each of those methods does its text-box work first, then
 * defers to the base class and returns the base result unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace GalmeTia
{
    public class UC_key : BasePaneWithSubjectAndXMLEditUI
    {
        #region Generated code
        private System.Windows.Forms.Label label7;
        #endregion
        private System.Windows.Forms.TextBox textBox1;
        private System.ComponentModel.Container components = null;
        public UC_key()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }
        #region Generated code


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows.Forms Designer.
        // It can be modified using the Windows.Forms Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.label7 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AccessibleName = "key";
            this.label7.Location = new System.Drawing.Point(16, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 29);
            this.label7.TabIndex = 117;
            this.label7.Text = "Key";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(120, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(307, 20);
            this.textBox1.TabIndex = 121;
            this.textBox1.Tag = "ct_key";
            
            // 
            // UC_key
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label7);
            this.Name = "UC_key";
            this.Size = new System.Drawing.Size(440, 376);
            this.Tag = "pn_key";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region xml code
        /// <summary>
        /// Empties the text box before the base clears its own state. The node itself is only
        /// passed on to the base.
        /// </summary>
        public override void ClearFormEditor(XmlNode xn)
        {
            textBox1.Text = "";
            base.ClearFormEditor(xn);
        }
        public override int LoadFormEditor(XmlNode xnIn)
        {
            // InnerText joins all descendant text, so any child markup in the node appears
            // flattened in the box.
            textBox1.Text = xnIn.InnerText;
            return base.LoadFormEditor(xnIn);
        }
        public override int SaveFormEditor(XmlNode xnIn)
        {
            // Setting InnerText replaces all existing children of the node with a single text
            // value taken from the box.
            xnIn.InnerText = textBox1.Text;
            return base.SaveFormEditor(xnIn);
        }
        #endregion  

    }

 

}
