/*
 * Edits one match-text rule as a form: a regex text box plus optional starting and ending line and
 * column boxes, bound to XML by LoadFormEditor and SaveFormEditor. Both methods build their XPath
 * through GetXPathFromCurrentNode, so the pane works either on the match_text_section child of a
 * section node or on the current node itself. On save, line and column bounds are stored as
 * from/to attributes of line and column elements, and an element is removed when both of its boxes
 * are empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_match_text_section.
	/// </summary>
	public class UC_match_text_section : BasePaneWithSubjectAndXMLEditUI
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtMatchText;
		private System.Windows.Forms.TextBox txtFromLine;
		private System.Windows.Forms.TextBox txtToLine;
		private System.Windows.Forms.TextBox txtFromCol;
		private System.Windows.Forms.TextBox txtToCol;
		private System.Windows.Forms.Label label20;

		public UC_match_text_section()
		{
			//
			// Required for Windows Form Designer support
			//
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
            this.label2 = new System.Windows.Forms.Label();
            this.txtMatchText = new System.Windows.Forms.TextBox();
            this.txtFromLine = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtToLine = new System.Windows.Forms.TextBox();
            this.txtFromCol = new System.Windows.Forms.TextBox();
            this.txtToCol = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleName = "check_flag_label";
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Starting line";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtMatchText
            // 
            this.txtMatchText.Location = new System.Drawing.Point(128, 8);
            this.txtMatchText.Name = "txtMatchText";
            this.txtMatchText.Size = new System.Drawing.Size(312, 20);
            this.txtMatchText.TabIndex = 115;
            this.txtMatchText.Tag = "ct_match_text";
            // 
            // txtFromLine
            // 
            this.txtFromLine.Location = new System.Drawing.Point(128, 31);
            this.txtFromLine.Name = "txtFromLine";
            this.txtFromLine.Size = new System.Drawing.Size(104, 20);
            this.txtFromLine.TabIndex = 117;
            this.txtFromLine.Tag = "ct_from_line";
            // 
            // label1
            // 
            this.label1.AccessibleName = "check_flag_label";
            this.label1.Location = new System.Drawing.Point(10, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 16);
            this.label1.TabIndex = 116;
            this.label1.Text = "Ending line";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtToLine
            // 
            this.txtToLine.Location = new System.Drawing.Point(128, 53);
            this.txtToLine.Name = "txtToLine";
            this.txtToLine.Size = new System.Drawing.Size(104, 20);
            this.txtToLine.TabIndex = 118;
            this.txtToLine.Tag = "ct_to_line";
            // 
            // txtFromCol
            // 
            this.txtFromCol.Location = new System.Drawing.Point(128, 76);
            this.txtFromCol.Name = "txtFromCol";
            this.txtFromCol.Size = new System.Drawing.Size(104, 20);
            this.txtFromCol.TabIndex = 119;
            this.txtFromCol.Tag = "ct_from_col";
            // 
            // txtToCol
            // 
            this.txtToCol.Location = new System.Drawing.Point(128, 98);
            this.txtToCol.Name = "txtToCol";
            this.txtToCol.Size = new System.Drawing.Size(104, 20);
            this.txtToCol.TabIndex = 120;
            this.txtToCol.Tag = "ct_to_col";
            // 
            // label20
            // 
            this.label20.AccessibleName = "check_flag_label";
            this.label20.Location = new System.Drawing.Point(10, 78);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(110, 16);
            this.label20.TabIndex = 121;
            this.label20.Text = "Starting column";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.AccessibleName = "check_flag_label";
            this.label4.Location = new System.Drawing.Point(10, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 16);
            this.label4.TabIndex = 122;
            this.label4.Text = "Ending column";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AccessibleName = "check_flag_label";
            this.label5.Location = new System.Drawing.Point(9, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 123;
            this.label5.Text = "* Match text (regex)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(240, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(200, 16);
            this.label6.TabIndex = 124;
            this.label6.Text = "[default: first line of screen]";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(240, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 16);
            this.label7.TabIndex = 125;
            this.label7.Text = "[default: last line of the screen]";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(240, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200, 16);
            this.label8.TabIndex = 126;
            this.label8.Text = "[default: starting column of the screen]";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(240, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(200, 16);
            this.label9.TabIndex = 127;
            this.label9.Text = "[default: ending column of the screen]";
            // 
            // UC_match_text_section
            // 
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtToCol);
            this.Controls.Add(this.txtFromCol);
            this.Controls.Add(this.txtToLine);
            this.Controls.Add(this.txtFromLine);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMatchText);
            this.Controls.Add(this.label2);
            this.Name = "UC_match_text_section";
            this.Size = new System.Drawing.Size(450, 370);
            this.Tag = "pn_match_text_section";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		// <summary>
		// This function takes in an XML node, examines it for the expected children nodes
		// and appends them if they don't exist
		// </summary>
		// <param name="xnIn">The XML node that we are checking and appending if required</param>
		// <returns>
		//	1 on success and the xnIn node has the xml that is expected for this pane's functioning
		//	0 on error and xnIn is unusable
		// </returns>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
			// This pane adds no checks of its own: normalization is left to the base pane, and any
			// base result other than 1 becomes 0.
			int nRet = base.CheckAndNormalizeXml(xnIn);
			if (nRet != 1)
			{
				Log.Write(Log.ll_low, "Base CheckAndNormalizeXml call failed");
				return 0;
			}
			return 1;
		}

		public override void ClearFormEditor(XmlNode xn)
		{
			// Clearing only empties the five text boxes; the XML node passed in is left untouched.
			txtFromCol.Text = "";
			txtToCol.Text = "";
			txtFromLine.Text = "";
			txtToLine.Text = "";
			txtMatchText.Text = "";
		}
		protected string GetXPathFromCurrentNode()
		{
			// When the current node's signature is section/match_text_section, the data lives in
			// its child element, so the path steps into ./match_text_section; for any other node
			// the path is the node itself.
			if (DataUtils.GetSignature( m_xnCurrent).Equals("section/match_text_section"))
				return "./match_text_section";
			else
				return ".";
        }

		#region Data Validation

        // <summary>
        // This function saves the data in the text boxes into the xml that is passed in
        // </summary>
        // <param name="xn">XmlNode that the text box data is saved in</param>
        // <returns> 
        //	1 on success 
        // </returns>

		public override int SaveFormEditor(XmlNode xn)
		{
			XmlNode xnMatchText, xnColumn;

			// xnMatchText is the element that receives the line and column children. It is found
			// with the same relative path that every save below uses.
			string sXpath = GetXPathFromCurrentNode();
			xnMatchText = xn.SelectSingleNode( sXpath);

			// match_text is saved on every call, while the line and column bounds below are each
			// handled as a pair.
			SaveTextBoxWithXmlNode(txtMatchText, xn, sXpath, "match_text", null);

			// Column bounds share one element. When both boxes are empty, any existing column
			// element is deleted rather than kept with empty attributes.
			if (txtFromCol.Text == "" && txtToCol.Text == "")
			{
				//Attempt to remove the column node
				XmlNode xnCol = xn.SelectSingleNode(sXpath + "/column");
				if (xnCol != null)
				{
					xnCol.ParentNode.RemoveChild( xnCol);
				}

			}
			else
			{
				//One of the text boxes has some value, hence we must save both of them
				CheckAndAppendElement( ref xnMatchText, "column", out xnColumn);
				// Once either box has a value, CheckAndAppendElement ensures a column element
				// exists and both from and to are saved through SaveTextBoxWithXmlAttrib with an
				// empty default; for example, From "5" with an empty To still writes both
				// attributes.
				SaveTextBoxWithXmlAttrib(txtFromCol, xn, sXpath + "/column","from","");
				SaveTextBoxWithXmlAttrib(txtToCol, xn, sXpath + "/column","to","");
			}

			if (txtFromLine.Text == "" && txtToLine.Text == "")
			{
				//Attempt to remove the line node
				XmlNode xnLine = xn.SelectSingleNode( sXpath + "/line");
				if (xnLine != null)
				{
					xnLine.ParentNode.RemoveChild(xnLine);
				}
			}
			else
			{
				// Line bounds follow the same pair rule as columns and are stored on a line
				// element under the same match-text element.
				CheckAndAppendElement(ref xnMatchText, "line", out xnColumn);
				SaveTextBoxWithXmlAttrib(txtFromLine, xn, sXpath + "/line","from","");
				SaveTextBoxWithXmlAttrib(txtToLine, xn, sXpath + "/line","to","");
			}
			return 1;
		}

        // <summary>
        // This function loads the data from the xml values to the text boxes
        // </summary>
        // <param name="xn">XmlNode that contains the data</param>
        // <returns> 
        //	1 on success 
        // </returns>
        public override int LoadFormEditor(XmlNode xn)
		{
			// Loading reads back the same layout: match_text as element text, and the bounds from
			// the from/to attributes of column and line, e.g. ./match_text_section/line/@from for
			// a section node.
			string sXpath = GetXPathFromCurrentNode();
			LoadTextBoxWithXmlNode(txtMatchText, xn, sXpath + "/match_text");
			LoadTextBoxWithXmlNode(txtFromCol, xn, sXpath + "/column/@from");	//from column attrib
			LoadTextBoxWithXmlNode(txtToCol, xn, sXpath + "/column/@to");
			LoadTextBoxWithXmlNode(txtFromLine, xn, sXpath + "/line/@from");
			LoadTextBoxWithXmlNode(txtToLine, xn, sXpath + "/line/@to");
			return 1;
		}
		#endregion
	}
}
