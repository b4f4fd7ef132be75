/*
 * Edits an XML node that describes an element on a web document: the element signature in an
 * "element" child, an optional "value" child, a check_inner_text attribute on the node and an
 * is_regex attribute on the value child. CheckAndNormalizeXml must run before LoadFormEditor and
 * SaveFormEditor, since both read "element" without a null check. LoadFormEditor resets the fields
 * through ClearFormEditor and then copies the XML into them; SaveFormEditor writes them back,
 * creating the value node and attributes as needed.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml;

using LogUtils;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for UC_doc_signature.
	/// </summary>
	public class UC_doc_signature : BasePaneWithSubjectAndXMLEditUI
	{
    /// <summary>
    /// Its Signature text is read from and written to the "element" child's inner text.
    /// </summary>
    private SingleSignatureControl singleSignatureControl1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
	/// <summary>
	/// Holds the inner text of the optional "value" child; an empty box never creates that child.
	/// </summary>
	protected System.Windows.Forms.TextBox textBoxValue;
		private LabelAdvanced labelAdvanced1;
    private System.Windows.Forms.Label label3;
    /// <summary>
    /// Is-regex flag, stored as is_regex on the value child; index 0 (Yes) maps to "1" and index 1
    /// (No) to "0".
    /// </summary>
    private System.Windows.Forms.ComboBox comboBox2;
    private System.Windows.Forms.Label label7;
    /// <summary>
    /// Check-inner-text flag, stored as the node's check_inner_text attribute with the same Yes=0,
    /// No=1 index mapping.
    /// </summary>
    private System.Windows.Forms.ComboBox comboBox1;
    private System.ComponentModel.IContainer components;

		public UC_doc_signature()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Only the third signature type is enabled for web document elements.
			singleSignatureControl1.SetTypes(false, false, true, false, false, false);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
      this.singleSignatureControl1 = new SingleSignatureControl();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxValue = new System.Windows.Forms.TextBox();
      this.labelAdvanced1 = new LabelAdvanced();
      this.label3 = new System.Windows.Forms.Label();
      this.comboBox2 = new System.Windows.Forms.ComboBox();
      this.label7 = new System.Windows.Forms.Label();
      this.comboBox1 = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // singleSignatureControl1
      // 
      this.singleSignatureControl1.Location = new System.Drawing.Point(120, 16);
      this.singleSignatureControl1.Name = "singleSignatureControl1";
      this.singleSignatureControl1.Signature = "";
      this.singleSignatureControl1.Size = new System.Drawing.Size(312, 48);
      this.singleSignatureControl1.TabIndex = 51;
      this.singleSignatureControl1.Tag = "ct_signature";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(104, 40);
      this.label1.TabIndex = 52;
      this.label1.Text = "*Signature of an element on the web document.";
      this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // label2
      // 
      this.label2.AccessibleName = "next_state_id_label";
      this.label2.Location = new System.Drawing.Point(8, 288);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(96, 20);
      this.label2.TabIndex = 121;
      this.label2.Text = "Value:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // textBoxValue
      // 
      this.textBoxValue.AccessibleName = "next_state_id";
      this.textBoxValue.Location = new System.Drawing.Point(120, 288);
      this.textBoxValue.Name = "textBoxValue";
      this.textBoxValue.Size = new System.Drawing.Size(284, 20);
      this.textBoxValue.TabIndex = 122;
      this.textBoxValue.Tag = "ct_value";
      // 
      // labelAdvanced1
      // 
      this.labelAdvanced1.Location = new System.Drawing.Point(9, 256);
      this.labelAdvanced1.Name = "labelAdvanced1";
      this.labelAdvanced1.Size = new System.Drawing.Size(432, 16);
      this.labelAdvanced1.TabIndex = 123;
      // 
      // label3
      // 
      this.label3.AccessibleName = "check_flag_label";
      this.label3.Location = new System.Drawing.Point(-8, 312);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(110, 24);
      this.label3.TabIndex = 127;
      this.label3.Text = "Is regex:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // comboBox2
      // 
      this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox2.Items.AddRange(new object[] {
                                                   "Yes",
                                                   "No"});
      this.comboBox2.Location = new System.Drawing.Point(120, 312);
      this.comboBox2.Name = "comboBox2";
      this.comboBox2.Size = new System.Drawing.Size(284, 21);
      this.comboBox2.TabIndex = 126;
      this.comboBox2.Tag = "ct_is_regex";
      // 
      // label7
      // 
      this.label7.AccessibleName = "check_flag_label";
      this.label7.Location = new System.Drawing.Point(-8, 336);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(110, 24);
      this.label7.TabIndex = 125;
      this.label7.Text = "Check inner text:";
      this.label7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // comboBox1
      // 
      this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox1.Items.AddRange(new object[] {
                                                   "Yes",
                                                   "No"});
      this.comboBox1.Location = new System.Drawing.Point(120, 336);
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.Size = new System.Drawing.Size(284, 21);
      this.comboBox1.TabIndex = 124;
      this.comboBox1.Tag = "ct_check_inner_text";
      // 
      // UC_doc_signature
      // 
      this.Controls.Add(this.label3);
      this.Controls.Add(this.comboBox2);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.comboBox1);
      this.Controls.Add(this.labelAdvanced1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.textBoxValue);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.singleSignatureControl1);
      this.Name = "UC_doc_signature";
      this.Size = new System.Drawing.Size(450, 370);
      this.Tag = "pn_doc_signature";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion

		/// <summary>
		/// CheckAndNormalizeXml
		/// </summary>
		/// <param name="xnIn"></param>
		/// <returns></returns>
		public override int CheckAndNormalizeXml(XmlNode xnIn)
		{
      XmlNode xnElement;
      
      // Makes sure an "element" child exists, because Load and Save read its InnerText without a
      // null check.
      CheckAndAppendElement(ref xnIn, "element", out xnElement);
			
			// call base class's version
			return base.CheckAndNormalizeXml (xnIn);
		}

    /// <summary>
    /// ClearFormEditor -- clear the individual form fields
    /// </summary>
    public override void ClearFormEditor(XmlNode xn)
    {
      singleSignatureControl1.Signature = "";
			textBoxValue.Text = "";
      // Index 1 is "No", so both flags default to No when the XML says nothing.
      this.comboBox1.SelectedIndex = 1;
      this.comboBox2.SelectedIndex = 1;
    }

    /// <summary>
    ///  LoadFormEditor
    /// </summary>
    public override int LoadFormEditor(XmlNode xnIn)
    {
      // start afresh
      ClearFormEditor(xnIn);

      // populate the dict for UI
			XmlNode xnElement;
      // Relies on CheckAndNormalizeXml having added "element"; without it this throws.
      xnElement = xnIn.SelectSingleNode("./element");

      singleSignatureControl1.Signature = xnElement.InnerText;

			// The value child is optional; when it is absent the box keeps the empty text set by
			// ClearFormEditor.
			if (xnIn.SelectSingleNode("value") != null)
				textBoxValue.Text = xnIn.SelectSingleNode("value").InnerText;
      // Attribute values other than "1" or "0" leave the cleared default of No.
      if (xnIn.Attributes.GetNamedItem("check_inner_text") != null)
      {
        if (xnIn.Attributes.GetNamedItem("check_inner_text").Value == "1")
        {
          this.comboBox1.SelectedIndex = 0;
        }
        else if (xnIn.Attributes.GetNamedItem("check_inner_text").Value == "0")
        {
          this.comboBox1.SelectedIndex = 1;
        }
        
      }

      // is_regex is read from the value child, so without a value node the combo stays at No.
      XmlNode xnValue = xnIn.SelectSingleNode("value");
      if (xnValue != null && xnValue.Attributes.GetNamedItem("is_regex") != null)
      {
        if (xnValue.Attributes.GetNamedItem("is_regex").Value == "1")
        {
          this.comboBox2.SelectedIndex = 0;
        }
        else if (xnValue.Attributes.GetNamedItem("is_regex").Value == "0")
        {
         this.comboBox2.SelectedIndex = 1;
        }
      }
		
      return RetCode.OK;
    }

    /// <summary>
    /// SaveFormEditor
    /// </summary>
    public override int SaveFormEditor(XmlNode xnIn)
    {
			// The signature is written as plain inner text, replacing any children the element
			// node had.
			XmlNode xnElement = xnIn.SelectSingleNode("./element");
      xnElement.InnerText = singleSignatureControl1.Signature;
      
			// the value node might not be present
			if (xnIn.SelectSingleNode("value") == null && textBoxValue.Text != "")
      {
      	// A value child is added only when the box has text; if the node already exists it is kept
      	// and its text overwritten, even with an empty string.
      	XmlElement xeValue = xnIn.OwnerDocument.CreateElement("value");
				xnIn.AppendChild(xeValue);
      }

			if (xnIn.SelectSingleNode("value") != null)
				xnIn.SelectSingleNode("value").InnerText = textBoxValue.Text;
      // check_inner_text is always written, as "1" or "0" from the combo.
      if (xnIn.Attributes.GetNamedItem("check_inner_text") == null)
      {
        XmlAttribute xaCheckInner = xnIn.OwnerDocument.CreateAttribute("check_inner_text");
        xnIn.Attributes.SetNamedItem(xaCheckInner);
      }

      // The attribute exists by now; CreateAttribute leaves it empty, so with no combo selection
      // (index -1) a new check_inner_text is saved as an empty string.
      if (xnIn.Attributes.GetNamedItem("check_inner_text") != null)
      {
        if(this.comboBox1.SelectedIndex == 0)
        {
          xnIn.Attributes.GetNamedItem("check_inner_text").Value = "1";
        }
        else if (this.comboBox1.SelectedIndex == 1)
        {
          xnIn.Attributes.GetNamedItem("check_inner_text").Value = "0";
        }


      }
      

      XmlNode xnValue = xnIn.SelectSingleNode("value");
      if (xnValue != null)
      {
        // is_regex exists only when there is a value node, since it is an attribute of that node.
        if (xnValue.Attributes.GetNamedItem("is_regex") == null && this.comboBox2.SelectedIndex != -1 )
        {
          // Created only when a combo item is selected, so a new is_regex attribute always
          // receives "1" or "0" just below.
          XmlAttribute xaIsRegex = xnValue.OwnerDocument.CreateAttribute("is_regex");
          xnValue.Attributes.SetNamedItem(xaIsRegex);
        }
        if(xnValue.Attributes.GetNamedItem("is_regex") != null)
        {
          if(this.comboBox2.SelectedIndex == 0)
          {
            xnValue.Attributes.GetNamedItem("is_regex").Value = "1";
          }
          else if (this.comboBox2.SelectedIndex == 1)
          {
            xnValue.Attributes.GetNamedItem("is_regex").Value = "0";
          }
        }
      }
      return RetCode.OK;
    }
	}
}
