/*
 * A dialog for editing one script and choosing its language, with a browsable tree of COM type
 * libraries beside the text box. Callers set Script and ScriptType before showing it. On Load the
 * editor copies them in, reads the library reference file, parses each listed library into tree
 * nodes and records each node's element in the parser's map. Typing or changing the language
 * re-runs the syntax check, and caret moves update the line and column label. Tree clicks show
 * help text or insert the element's generated text. OK either copies the text back into Script and
 * ScriptType or, in wizard mode, passes it to pCallBack.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using SourceCodeEditor.ScriptUtils;
using SourceCodeEditor;

namespace GalmeTia
{
	/// <summary>
	/// Summary description for ScriptEditor.
	/// </summary>
	public class ScriptEditor : BidiForm
	{
		private System.ComponentModel.IContainer components;
		//Callback for Plugin Nodes//
		public delegate void PluginCallBack(String scriptText,String language);
		/// <summary>
		/// Called only by the OK handler, and only when bUsedByWizard is true, with the script text
		/// and the selected language.
		/// </summary>
		public PluginCallBack pCallBack;

		//This flag is set if the editor is being used by the plugin wizard//
		private bool bUsedByWizard;
		//This function sets the flag
		public void SetUsedByWizardFlag(bool b)
		{
			bUsedByWizard = b;
		}
   
		protected System.Windows.Forms.TextBox m_txtErrors;
		protected System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		protected System.Windows.Forms.ToolStripMenuItem addToScriptToolStripMenuItem3;
		protected System.Windows.Forms.PictureBox pictureBox1;
		protected System.Windows.Forms.Label m_lblLanguage;
		protected ScriptTypeComboBox scriptTypeComboBox1;
		private System.Windows.Forms.Button m_btnOk;
		private System.Windows.Forms.SplitContainer splitContainer1;
		protected System.Windows.Forms.TextBox textBox2;
		protected System.Windows.Forms.Label m_lblFunctionInfo;
		protected System.Windows.Forms.TreeView treeView1;
		protected System.Windows.Forms.Label m_lblAvailableObjects;
		private AsSearchBar asSearchBar1;
		protected System.Windows.Forms.Label m_lblCurrentCaretPos;
		protected System.Windows.Forms.RichTextBox scriptTextBox;
		protected System.Windows.Forms.Label m_lblScript;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;

		/// <summary>
		/// These two fields hold values only between the caller and the dialog. They are read into
		/// the controls in OnLoad and written back by OK outside wizard mode, so edits made in the
		/// controls are not visible here before OK.
		/// </summary>
		private string m_sScriptType="";
		private string m_sScript ="";
		/// <summary>
		/// Its tableNodeToElement map links each TreeNode to its ICOMElement and is the only lookup
		/// the select, mouse and menu handlers use.
		/// </summary>
		COMLibParser m_pLibParser = new COMLibParser();

		public ScriptEditor()
		{
			InitializeComponent();
			// Keeps the script text left-to-right whatever RightToLeft setting the form itself
			// uses.
			scriptTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;

		    m_lblCurrentCaretPos.Text = "1,1";
		    scriptTypeComboBox1.RefreshView();

		    // By this point InitializeComponent has already chosen either a RichTextBox or the
		    // advanced editor, so the search bar is bound to whichever control was created.
		    asSearchBar1.SetTextBox(scriptTextBox);
 		}

		public string ScriptType
		{
			get
			{
				return m_sScriptType;
			}
			set
			{
				m_sScriptType = value;
			}
		}
		public string Script
		{
			get
			{
				return m_sScript;
			}
			set
			{
				m_sScript = value;
			}
		}

		
	    /// <summary>
	    /// Wired to the form's Load event, so the controls are filled just before the form is first
	    /// shown. Setting Script or ScriptType after that does not change the editor.
	    /// </summary>
	    private void OnLoad(object sender, EventArgs e)
	    {
		    try
		    {
			    // Assigning the text raises TextChanged, which runs a syntax check before the
			    // stored language is selected on the next line.
			    scriptTextBox.Text = Script;
			    scriptTypeComboBox1.SelectedItem = ScriptType;

			    //Help file init starts here//
			    String sHelpFileName;

			    sHelpFileName="";
			    ASConfig.GetPluginNodeDescFile(out sHelpFileName);
              
			    PluginNodeHelp.Init(sHelpFileName);
			    //Help file init ends here//

			    ImageList iList = new ImageList();

			    // The order of these images fixes the indices used below: 0 type library, 1 class,
			    // 2 interface, 3 method. Reordering them changes every icon.
			    iList.ImageSize = new Size(16,16);
			    iList.Images.Add(GalmeTia.Properties.Resources.typelib_ico);
			    iList.Images.Add(GalmeTia.Properties.Resources.class_ico);
			    iList.Images.Add(GalmeTia.Properties.Resources.interface_ico);
			    iList.Images.Add(GalmeTia.Properties.Resources.methods_ico);

			    treeView1.ImageList = iList;
			    treeView1.Nodes.Clear();
			    // Cleared together with the nodes, so the map holds only nodes built during this
			    // load.
			    m_pLibParser.tableNodeToElement.Clear();
			    int nMajor = 0,nMinor = 0;
			    // A missing or unreadable file makes EnumLibs throw. A null result would throw in
			    // the foreach. Either way control reaches the catch below.
			    String[] s  = EnumLibs(ASConfig.GetScriptLibRefFile());

			    foreach(String s1 in s)
			    {
				    // The major and minor versions are filled from the same string s1. The braces
				    // are added only for ParseCOMLib.
				    ICOMElement.GetVersionFromGUID(s1,out nMajor,out nMinor);
				    //Populate the tree with available com objects
				    ICOMElement m_pType = m_pLibParser.ParseCOMLib("{" + s1 + "}",nMajor,nMinor);
				    TreeNode  m_TreeNode = m_pLibParser.AddParseTree(m_pType);
				    treeView1.Nodes.Add(m_TreeNode);
			    }

			    // Icons are set after all libraries are parsed, walking every node in the map,
			    // nested ones included.
			    foreach(TreeNode t in m_pLibParser.tableNodeToElement.Keys)
			    {
				    // Keys whose element is null get no icon and keep the tree's default image.
				    ICOMElement ele = (ICOMElement)m_pLibParser.tableNodeToElement[t];

				    if(ele!=null)
				    {
					    switch(ele.GetElementType())
					    {
						    case COMElementType.TYPE_LIBRARY:
							    t.ImageIndex = 0;
							    t.SelectedImageIndex=0;
							    break;
						    case COMElementType.TYPE_CLASS:
							    t.ImageIndex = 1;
							    t.SelectedImageIndex = 1;
							    break;
						    case COMElementType.TYPE_INTERFACE:
							    t.ImageIndex = 2;
							    t.SelectedImageIndex = 2 ;
							    break;
						    // This case has no body of its own and falls through, so a
						    // dispinterface gets the method icon 3 rather than the interface icon
						    // 2.
						    case COMElementType.TYPE_DISPINTERFACE:
						    // Only these nodes get the context menu, so only they offer insertion
						    // by right click.
						    case COMElementType.TYPE_METHOD:
							    t.ImageIndex = t.SelectedImageIndex = 3;
							    t.ContextMenuStrip = contextMenuStrip1;
							    break;
						    default:
							    break;
					    }
				    }
			    }

		    }
		    catch (Exception)
		    {
		        // Any failure, including a missing or malformed reference file, leaves one message
		        // node that has no entry in the element map.
		        treeView1.Nodes.Clear();
		        treeView1.Nodes.Add(ASResourceProvider.GetInstance().GetString("AS_RES_NoLibsInstalled"));

			    
		    }

		    
	    }
	    /// <summary>
	    /// Handler for m_btnOk's Click event.
	    /// </summary>
	    private void button2_Click(object sender, EventArgs e)
		{
			if(bUsedByWizard==true)
			{
				// In wizard mode the text goes to the callback and Script and ScriptType are left
				// unchanged. pCallBack must be set or this throws.
				pCallBack(scriptTextBox.Text,scriptTypeComboBox1.SelectedItem);
				
				//Do the work of the Terminate button
				this.Close();
				// Disposing here means a wizard caller cannot show this instance again. The other
				// path only closes, so Script and ScriptType stay readable afterwards.
				this.Dispose();
				return;
			}
			Script = scriptTextBox.Text;
			// The language stored is the combo's SelectedItem string, the same value OnLoad later
			// assigns back.
			ScriptType = scriptTypeComboBox1.SelectedItem;
		
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}
	    /// <summary>
	    /// Runs on every text change and every language change. It reads ScriptChecker's bLastError
	    /// and strLastError right after CheckScript, so the result shown is the one from this call.
	    /// </summary>
	    private void CheckScriptErrors()
	    {

		    // Errors from the checker are swallowed, so the icon and message keep their previous
		    // state.
		    try
		    {
			    String sScriptText = scriptTextBox.Text;
			    String sScriptType = scriptTypeComboBox1.SelectedItem;
			    ScriptChecker.CheckScript(sScriptText, sScriptType, ASResourceProvider.GetInstance());
			    if (ScriptChecker.bLastError)
			    {
				    pictureBox1.Image = GalmeTia.Properties.Resources.COMCTL32_20480;
				    m_txtErrors.Text = ScriptChecker.strLastError;
			    }
			    else
			    {
				    pictureBox1.Image = GalmeTia.Properties.Resources.COMCTL32_20481;
				    m_txtErrors.Text = ASResourceProvider.GetInstance().GetString("AS_RES_NoSyntaxError");

			    }
		    }
		    catch (Exception )
		    {
		    }
	    }

	    private void textBox1_TextChanged(object sender, EventArgs e)
	    {
		    CheckScriptErrors();
	    }

	    private void textBox1_Click(object sender, EventArgs e)
	    {
		    UpdateCurPos();
	    }

	    private void textBox1_KeyUp(object sender, KeyEventArgs e)
	    {
		    UpdateCurPos();
	    }

	    /// <summary>
	    /// Runs only on click and key-up in the script box, so a text change made by inserting from
	    /// the tree does not refresh the label.
	    /// </summary>
	    private void UpdateCurPos()
	    {
		    try
		    {
			    int start = scriptTextBox.SelectionStart;
                int line  = scriptTextBox.GetLineFromCharIndex(start);
                // Line and column are 1-based. In "ab\ncd" with the caret at index 4, the line is
                // 1 and it starts at index 3, so the label shows "2,2".
                int col = start - scriptTextBox.GetFirstCharIndexFromLine(line);
                m_lblCurrentCaretPos.Text = (line+1).ToString() + "," +  (col+1).ToString();
		    }
		    catch (Exception)
		    {
		    }
	    }

	    /// <summary>
	    /// Acts on treeView1.SelectedNode, which treeView1_MouseDown sets to the right-clicked
	    /// node. A node with no element in the map inserts nothing.
	    /// </summary>
	    private void addToScriptToolStripMenuItem3_Click(object sender, EventArgs e)
	    {
		    TreeNode t = treeView1.SelectedNode;
		    ICOMElement ele = (ICOMElement)m_pLibParser.tableNodeToElement[t];

		    if (ele!=null)
		    {
			    scriptTextBox.SelectedText = ele.GetAutoGenText();
		    }
	    }

        /// <summary>
        /// Returns the InnerText of each guid element found under root/comlibs/comlib, in document
        /// order. For example, a root holding one comlibs with two comlib entries gives a two-item
        /// array. A file with none gives an empty array, so the tree stays empty without an error
        /// message.
        /// </summary>
        private String[] EnumLibs(String xmlfilename)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs and entities in the reference file are not fetched.
            xmldoc.XmlResolver = null;
            xmldoc.Load(xmlfilename);

            XmlElement xe = xmldoc.DocumentElement;
            XmlNodeList xn = xe.SelectNodes("./child::comlibs/child::comlib/child::guid");

            if (xn == null)
            {
                return null;
            }

            String[] r = new String[xn.Count];
            for (int i = 0; i < xn.Count; i++)
            {
                r[i] = xn.Item(i).InnerText;
            }

            return r;

        }

	    private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
	    {
		    try
		    {
			    // Stops before the map lookup when the parser has no map.
			    if (m_pLibParser.tableNodeToElement == null)
			    {
				    return;
			    }

			    ICOMElement ele = (ICOMElement)m_pLibParser.tableNodeToElement[e.Node];

			    // For a node without an element, as after a load failure, this throws and the help
			    // text stays as it was.
			    textBox2.Text = ele.GetHelpText();

		    }
		    catch (Exception)
		    {
		    }
	    }

	    /// <summary>
	    /// Both branches look up the node under the mouse with GetNodeAt. Clicks in empty space
	    /// give null, and the try swallows any failure from the map lookup.
	    /// </summary>
	    private void treeView1_MouseDown(object sender, MouseEventArgs e)
	    {
		    try
		    {
			    // A double left click inserts the element's snippet at the caret, replacing any
			    // selection.
			    if (e.Clicks > 1 && e.Button == MouseButtons.Left)
			    {

				    TreeNode t = treeView1.GetNodeAt(e.X,e.Y);

				    ICOMElement ele = (ICOMElement)m_pLibParser.tableNodeToElement[t];
				    if (ele!=null)
				    {
					    scriptTextBox.SelectedText = ele.GetAutoGenText();
				    }
			    }
          
			    if (e.Button == MouseButtons.Right)
			    {
				    TreeNode n = treeView1.GetNodeAt(e.X,e.Y);
				    // Selecting the node under a right click makes the context menu's insert act
				    // on that node rather than on the previous selection. Clicking empty space
				    // clears the selection.
				    treeView1.SelectedNode = n;
			    }
		    }
		    catch (Exception)
		    {
		    }
	    }

	    private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
	    {
		
	    }

	    private void m_lblCurrentCaretPos_Click(object sender, EventArgs e)
	    {

	    }

	    private void m_txtErrors_TextChanged(object sender, EventArgs e)
	    {
		
	    }

	    private void asSearchBar1_Load(object sender, EventArgs e)
	    {
		
	    }

	    /// <summary>
	    /// The checker runs with the combo's SelectedItem, but the advanced editor is sent the
	    /// combo's Text.
	    /// </summary>
	    private void OnSelectionIndexChanged(object sender, EventArgs e)
	    {
            CheckScriptErrors();
            // Only the advanced editor, which InitializeComponent picks by configuration, is told
            // the language.
            if (scriptTextBox is ScriptEditorControl)
            {
                ScriptEditorControl scriptEditorControl = (ScriptEditorControl)scriptTextBox;
                scriptEditorControl.setLanguage(scriptTypeComboBox1.Text);
            }

	    }
		
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Disposing the components container also disposes the context menu, which was created
		/// with it as owner.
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

		
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    String configurationFileName = "";
		    ASConfig.GetPluginNodeDescFile(out configurationFileName);

            
		    String scriptLibRefFileName = "";
		    scriptLibRefFileName = ASConfig.GetScriptLibRefFile();

            components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptEditor));
		    this.m_txtErrors = new System.Windows.Forms.TextBox();
		    this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		    this.addToScriptToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
		    this.pictureBox1 = new System.Windows.Forms.PictureBox();
		    this.m_lblLanguage = new System.Windows.Forms.Label();
		    this.scriptTypeComboBox1 = new ScriptTypeComboBox();
		    this.m_btnOk = new System.Windows.Forms.Button();
		    this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		    this.textBox2 = new System.Windows.Forms.TextBox();
		    this.m_lblFunctionInfo = new System.Windows.Forms.Label();
		    this.treeView1 = new System.Windows.Forms.TreeView();
		    this.m_lblAvailableObjects = new System.Windows.Forms.Label();
		    this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		    this.m_lblCurrentCaretPos = new System.Windows.Forms.Label();
		    this.asSearchBar1 = new GalmeTia.AsSearchBar();
		    if (ASConfig.IsAdvancedSourceCodeEditorEnabled())
		    {
		        this.scriptTextBox = new SourceCodeEditor.ScriptEditorControl(
		            configurationFileName, ASResourceProvider.GetInstance(), scriptLibRefFileName);
            }
		    else
		    {
		        this.scriptTextBox = new System.Windows.Forms.RichTextBox();
		    }
		    
		    this.m_lblScript = new System.Windows.Forms.Label();
		    this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
		    this.contextMenuStrip1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		    this.splitContainer1.Panel1.SuspendLayout();
		    this.splitContainer1.Panel2.SuspendLayout();
		    this.splitContainer1.SuspendLayout();
		    this.flowLayoutPanel1.SuspendLayout();
		    this.flowLayoutPanel2.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // m_txtErrors
		    // 
		    resources.ApplyResources(this.m_txtErrors, "m_txtErrors");
		    this.m_txtErrors.BackColor = System.Drawing.SystemColors.Window;
		    this.m_txtErrors.Name = "m_txtErrors";
		    this.m_txtErrors.ReadOnly = true;
		    this.m_txtErrors.Tag = "ct_script_error_info";
		    this.m_txtErrors.TextChanged += new System.EventHandler(this.m_txtErrors_TextChanged);
		    // 
		    // contextMenuStrip1
		    // 
		    this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToScriptToolStripMenuItem3});
		    this.contextMenuStrip1.Name = "contextMenuStrip1";
		    resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
		    // 
		    // addToScriptToolStripMenuItem3
		    // 
		    this.addToScriptToolStripMenuItem3.Name = "addToScriptToolStripMenuItem3";
		    resources.ApplyResources(this.addToScriptToolStripMenuItem3, "addToScriptToolStripMenuItem3");
		    this.addToScriptToolStripMenuItem3.Click += new System.EventHandler(this.addToScriptToolStripMenuItem3_Click);
		    // 
		    // pictureBox1
		    // 
		    resources.ApplyResources(this.pictureBox1, "pictureBox1");
		    this.pictureBox1.Image = global::GalmeTia.Properties.Resources.COMCTL32_20481;
		    this.pictureBox1.Name = "pictureBox1";
		    this.pictureBox1.TabStop = false;
		    // 
		    // m_lblLanguage
		    // 
		    resources.ApplyResources(this.m_lblLanguage, "m_lblLanguage");
		    this.m_lblLanguage.Name = "m_lblLanguage";
		    // 
		    // m_btnOk
		    // 
		    resources.ApplyResources(this.m_btnOk, "m_btnOk");
		    this.m_btnOk.Name = "m_btnOk";
		    this.m_btnOk.UseVisualStyleBackColor = true;
		    this.m_btnOk.Click += new System.EventHandler(this.button2_Click);
		    // 
		    // splitContainer1
		    // 
		    resources.ApplyResources(this.splitContainer1, "splitContainer1");
		    this.splitContainer1.Name = "splitContainer1";
		    // 
		    // splitContainer1.Panel1
		    // 
		    this.splitContainer1.Panel1.Controls.Add(this.textBox2);
		    this.splitContainer1.Panel1.Controls.Add(this.m_lblFunctionInfo);
		    this.splitContainer1.Panel1.Controls.Add(this.treeView1);
		    this.splitContainer1.Panel1.Controls.Add(this.m_lblAvailableObjects);
		    // 
		    // splitContainer1.Panel2
		    // 
		    this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
		    this.splitContainer1.Panel2.Controls.Add(this.asSearchBar1);
		    this.splitContainer1.Panel2.Controls.Add(this.m_btnOk);
		    this.splitContainer1.Panel2.Controls.Add(this.scriptTextBox);
		    this.splitContainer1.Panel2.Controls.Add(this.m_lblScript);
		    this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
		    this.splitContainer1.Panel2.Controls.Add(this.m_txtErrors);
		    this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
		    // 
		    // textBox2
		    // 
		    resources.ApplyResources(this.textBox2, "textBox2");
		    this.textBox2.BackColor = System.Drawing.SystemColors.Window;
		    this.textBox2.Name = "textBox2";
		    this.textBox2.ReadOnly = true;
		    this.textBox2.Tag = "ct_script_func_info";
		    // 
		    // m_lblFunctionInfo
		    // 
		    resources.ApplyResources(this.m_lblFunctionInfo, "m_lblFunctionInfo");
		    this.m_lblFunctionInfo.Name = "m_lblFunctionInfo";
		    // 
		    // treeView1
		    // 
		    resources.ApplyResources(this.treeView1, "treeView1");
		    this.treeView1.Name = "treeView1";
		    this.treeView1.ShowNodeToolTips = true;
		    this.treeView1.Tag = "ct_script_lib_info";
		    this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
		    this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
		    // 
		    // m_lblAvailableObjects
		    // 
		    resources.ApplyResources(this.m_lblAvailableObjects, "m_lblAvailableObjects");
		    this.m_lblAvailableObjects.Name = "m_lblAvailableObjects";
		    // 
		    // flowLayoutPanel1
		    // 
		    resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
		    this.flowLayoutPanel1.Controls.Add(this.m_lblCurrentCaretPos);
		    this.flowLayoutPanel1.Name = "flowLayoutPanel1";
		    // 
		    // m_lblCurrentCaretPos
		    // 
		    resources.ApplyResources(this.m_lblCurrentCaretPos, "m_lblCurrentCaretPos");
		    this.m_lblCurrentCaretPos.Name = "m_lblCurrentCaretPos";
		    this.m_lblCurrentCaretPos.Click += new System.EventHandler(this.m_lblCurrentCaretPos_Click);
		    // 
		    // asSearchBar1
		    // 
		    resources.ApplyResources(this.asSearchBar1, "asSearchBar1");
		    this.asSearchBar1.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.asSearchBar1.Name = "asSearchBar1";
		    this.asSearchBar1.Load += new System.EventHandler(this.asSearchBar1_Load);
		    // 
		    // scriptTextBox
		    // 
		    this.scriptTextBox.AcceptsTab = true;
		    resources.ApplyResources(this.scriptTextBox, "scriptTextBox");
		    this.scriptTextBox.HideSelection = false;
		    this.scriptTextBox.Name = "scriptTextBox";
		    this.scriptTextBox.Tag = "ct_script";
		    this.scriptTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
		    this.scriptTextBox.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
		    this.scriptTextBox.Click += new System.EventHandler(this.textBox1_Click);
		    // 
		    // m_lblScript
		    // 
		    resources.ApplyResources(this.m_lblScript, "m_lblScript");
		    this.m_lblScript.Name = "m_lblScript";
		    // 
		    // flowLayoutPanel2
		    // 
		    this.flowLayoutPanel2.Controls.Add(this.m_lblLanguage);
		    this.flowLayoutPanel2.Controls.Add(this.scriptTypeComboBox1);
		    resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
		    this.flowLayoutPanel2.Name = "flowLayoutPanel2";
		    // 
		    // scriptTypeComboBox1
		    // 
		    resources.ApplyResources(this.scriptTypeComboBox1, "scriptTypeComboBox1");
		    this.scriptTypeComboBox1.DefaultItem = "";
		    this.scriptTypeComboBox1.Name = "scriptTypeComboBox1";
		    this.scriptTypeComboBox1.SelectedIndex = -1;
		    this.scriptTypeComboBox1.SelectedItem = "";
		    this.scriptTypeComboBox1.Tag = "ct_script_language";
		    this.scriptTypeComboBox1.SelectedIndexChanged += ScriptEditorUtils.EventHandlerWrapper(new System.EventHandler(this.OnSelectionIndexChanged));
		    // 
		    // ScriptEditor
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.flowLayoutPanel2);
		    this.Controls.Add(this.splitContainer1);
		    this.MinimizeBox = false;
		    this.Name = "ScriptEditor";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		    this.Load += new System.EventHandler(this.OnLoad);
		    this.contextMenuStrip1.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		    this.splitContainer1.Panel1.ResumeLayout(false);
		    this.splitContainer1.Panel1.PerformLayout();
		    this.splitContainer1.Panel2.ResumeLayout(false);
		    this.splitContainer1.Panel2.PerformLayout();
		    this.splitContainer1.ResumeLayout(false);
		    this.flowLayoutPanel1.ResumeLayout(false);
		    this.flowLayoutPanel1.PerformLayout();
		    this.flowLayoutPanel2.ResumeLayout(false);
		    this.flowLayoutPanel2.PerformLayout();
		    this.ResumeLayout(false);
		}
		#endregion
	}
}
