/*
 * A collapsible description box that keeps the text of a rich text box in a "comment" element
 * under a configurable parent path. Saving writes the text as CDATA and loading reads it back from
 * XPathToParent + "/comment". Validation always reports 1, and clearing only empties the box.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace GalmeTia 
{
	public class Comment : CollapsibleControl 
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// "." points at the node passed in, so by default the element read is "./comment".
		/// </summary>
		private string m_sXPathToParent = ".";
		private System.Windows.Forms.RichTextBox textBox1;

        public Comment() 
		{
			InitializeComponent();
		}

		protected override void LoadLocalizedResources()
		{
			base.LoadLocalizedResources();

			SetTopTextLine(ASResourceProvider.GetInstance().GetString("AS_RES_Description"));
		}

		public string XPathToParent
		{
			get { return m_sXPathToParent; }
			set { m_sXPathToParent = value; }
		}
		
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			// Does no checking and always reports 1.
			return 1;
		}

		public override int SaveFormEditor(XmlNode xnIn)
		{
			SaveRichTextBoxWithXmlCDATA(textBox1, xnIn, XPathToParent, "comment", "");
			return 1;
		}

		public override int LoadFormEditor(XmlNode xnIn)
		{
			LoadRichTextBoxWithXmlCDATA(textBox1, xnIn, XPathToParent + "/comment");
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			textBox1.Clear();
		}
		/// <summary>
		/// Keeps a 5-pixel right margin: with Width 300 and Left 10, the box becomes 285 wide.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			textBox1.Width = this.Width - textBox1.Left - 5;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The text box is disposed directly, in addition to the designer container.
			if( disposing && (textBox1 != null))
			{
				textBox1.Dispose();
			}

			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Comment));
			this.textBox1 = new System.Windows.Forms.RichTextBox();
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
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.Tag = "ct_comment";
			// 
			// Comment
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.textBox1);
			this.Name = "Comment";
			this.Resize += new System.EventHandler(this.OnResize);
			this.Controls.SetChildIndex(this.textBox1, 0);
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
