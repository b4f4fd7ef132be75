using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using LogUtils;

namespace GalmeTia
{
    public class AsXMLEditor : GalmeTia.BidiControl
    {
        private bool m_bDataDirty;
        private System.Windows.Forms.RichTextBox m_rtbXMLEditor;
        private System.ComponentModel.Container components = null;

		private bool keyHandled = false;
		
        /// <summary>
        /// The editor starts clean; the dirty flag is set by any text change afterwards.
        /// </summary>
        public AsXMLEditor()
        {
            InitializeComponent();
            m_bDataDirty = false;
			// Needed to make caret appear if editor is using BIDI.
			m_rtbXMLEditor.Resize += new EventHandler(m_rtbXMLEditor_Resize);
        }

		private void m_rtbXMLEditor_Resize(object sender, EventArgs e)
		{
			m_rtbXMLEditor.Refresh();
		}

        #region Clean Up On Exit

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsXMLEditor));
            this.m_rtbXMLEditor = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_rtbXMLEditor
            // 
            this.m_rtbXMLEditor.AcceptsTab = true;
            this.m_rtbXMLEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.m_rtbXMLEditor, "m_rtbXMLEditor");
            this.m_rtbXMLEditor.HideSelection = false;
            this.m_rtbXMLEditor.Name = "m_rtbXMLEditor";
            this.m_rtbXMLEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_rtbXMLEditor_KeyDown);
            this.m_rtbXMLEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_rtbXMLEditor_KeyPress);
            this.m_rtbXMLEditor.TextChanged += new System.EventHandler(this.TextChangedHandler);
            // 
            // AsXMLEditor
            // 
            this.Controls.Add(this.m_rtbXMLEditor);
            this.Name = "AsXMLEditor";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Any change, including one made by code, marks the data dirty, so code that loads text
        /// must clear the flag afterwards.
        /// </summary>
        private void TextChangedHandler(object sender, System.EventArgs e)
        {
            m_bDataDirty = true;
        }
		   
        public RichTextBox TextBox
		{
			get { return m_rtbXMLEditor; }
		}
		 
		/// <summary>
		/// Set an XMLNode. The node can be null.
		/// </summary>
		public int SetXMLNode(XmlNode xnIn)
		{
			if(xnIn == null)
			{
				 m_rtbXMLEditor.Clear();
                 m_rtbXMLEditor.ReadOnly = true;
                 m_bDataDirty = false;  
				 return 1;
			}

            // Read-only must be lifted here because a prior null node may have set it.
            m_rtbXMLEditor.ReadOnly = false;
			int nReturn;
			XmlPrettyPrinter xmlPP = new XmlPrettyPrinter();
			StringBuilder sb = new StringBuilder(2048);
			nReturn = xmlPP.PrettyPrintXml(xnIn, sb);
			if (nReturn != 1)
    		{
    			Log.Write(Log.ll_low, "PrettyPrinter failed with return code = " + nReturn);
				return 0;
    		}
			m_rtbXMLEditor.Text = sb.ToString();
            // Must follow the Text assignment, since that assignment raises TextChanged and sets
            // the flag.
            m_bDataDirty = false;  
			 return 1;  
		}

        public string Xml
		{
			get
			{
				return m_rtbXMLEditor.Text;
			}
		} // Xml

        public bool DataDirty
        {
            set
            {
                m_bDataDirty = value;
            }
            get
            {
				return m_bDataDirty;
            }
        }

        //===========================================================================
        // Summary:  This method is called on any keydown within the rtb

        private void m_rtbXMLEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Handle Control-A. Note: RichTextBox will select all
            // text if ctrl-A is hit. This is different from a normal
            // TextBox.
            if(e.Control == true && e.KeyCode == Keys.A)
            {
                m_rtbXMLEditor.SelectAll();
                // Tells the following KeyPress to swallow the control character that Ctrl+A
                // produces, so it is not typed into the text.
                keyHandled = true;
            }
        }

        private void m_rtbXMLEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //  Note:  Controlling key combinations must be handled in KeyDown
            if (keyHandled == true)
            {
                e.Handled = true;
                // The flag is reset so only the KeyPress right after Ctrl+A is suppressed.
                keyHandled = false;
            }
        }
	} // class AsXMLEditor
} // namespace GalmeTia
