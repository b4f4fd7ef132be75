/*
 * Shows a pop-up list under the editor caret that offers completions and inserts the chosen one.
 * Key presses in the editor decide what the list holds. A period fills it with COM methods,
 * filtered by the type recorded for the variable before the period. Space or Return rebuild it
 * from the variables and functions of the blocks that enclose the caret line. Typing letters or
 * digits selects the first matching entry, and Return, Tab or a double click replace the current
 * word with it. COM methods are read from type libraries listed in an XML file and indexed by
 * "Interface.Method" for help tooltips. Completing a method records the variable's interface in
 * the shared variable-to-type map.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SourceCodeEditor.ScriptUtils;

namespace SourceCodeEditor
{
    /// <summary>
    /// A Specialized ListBox designed for Auto Completing Source File Code
    /// </summary>
    public class AutoCompleteBox : ListBox
    {
        private ScriptEditorControl scriptEditorControl;
        private ImageList imageList;
        private string lastEnteredWord = "";
        /// <summary>
        /// Declaration keyword lists that HasDeclarationStatements uses to keep the box closed on
        /// declaration lines.
        /// </summary>
        private readonly SyntaxSettings Language = LanguageDefinition.getLanguage();
        private string currentChar = "";
        private ArrayList COMMethodsList;
        private ToolTip tooltip;
        /// <summary>
        /// True when the list holds variables and functions rather than COM methods; it suppresses
        /// method tooltips and stops AutoComplete from recording types.
        /// </summary>
        private bool isVariable;
        private PluginNodeHelp pluginNodeHelp;
        private COMLibParser m_pLibParser = new COMLibParser();
        /// <summary>
        /// Maps variable names to COM interface names; the constructor points it at the caller's
        /// dictionary, so types recorded by AutoComplete are visible to that caller too.
        /// </summary>
        private Dictionary<string, string> VariableToType;
        /// <summary>
        /// Maps "Interface.Method" to that method's position in COMMethodsAutoCompleteList; the
        /// Shift+9 tooltip lookup reads it.
        /// </summary>
        private Dictionary<string, int> COMMethodToIndex;
        private IContainer components;

        public AutoCompleteBox(ScriptEditorControl scriptEditorControl, Dictionary<string, string> globals)
        {
            // Any exception thrown during setup is swallowed, and every step after the throwing
            // one is skipped.
            try
            {
                // Must run first because it creates the components container that the tool tip is
                // added to below.
                InitializeComponent();
                this.scriptEditorControl = scriptEditorControl;
                AutoCompleteItemList = new List<AutoCompleteItem>();
                COMMethodToIndex = new Dictionary<string, int>();
                this.scriptEditorControl.Click += ScriptEditorUtils.EventHandlerWrapper(new EventHandler(scriptEditorControl_Click));
                // The key handler runs on KeyDown, before the pressed character reaches the editor
                // text, which is why the default case appends the typed character to the current
                // word.
                this.scriptEditorControl.KeyDown += ScriptEditorUtils.KeyEventHandlerWrapper(new KeyEventHandler(scriptEditorControl_KeyUp));
                this.scriptEditorControl.KeyPress += ScriptEditorUtils.KeyPressEventHandlerWrapper(new KeyPressEventHandler(scriptEditorControl_KeyPress));
                this.MouseDoubleClick += ScriptEditorUtils.MouseEventHandlerWrapper(new MouseEventHandler(AutoCompleteBox_MouseDoubleClick));
                this.SelectedIndexChanged += ScriptEditorUtils.EventHandlerWrapper(new EventHandler(AutoCompleteBox_SelectedIndexChanged));
                this.MouseHover += ScriptEditorUtils.EventHandlerWrapper(new EventHandler(AutoCompleteBox_MouseHover));
                this.VisibleChanged += ScriptEditorUtils.EventHandlerWrapper(new EventHandler(AutoCompleteBox_VisibleChanged));
                // Owner drawing lets OnDrawItem paint each row with its icon; these values are set
                // after InitializeComponent and replace the item height and font it chose.
                DrawMode = DrawMode.OwnerDrawFixed;
                ItemHeight = 16;
                Font = new Font(FontFamily.GenericSansSerif, 7);
                BorderStyle = BorderStyle.FixedSingle;
                COMMethodsAutoCompleteList = new List<AutoCompleteItem>();
                tooltip = new ToolTip();
                components.Add(tooltip);
                // Relies on COMMethodsAutoCompleteList and COMMethodToIndex, both created above.
                FillCOMMethodsList();
                PluginNodeHelp.Init(scriptEditorControl.MethodHelpFile);
                pluginNodeHelp = PluginNodeHelp.GetInstance();
                VariableToType = new Dictionary<string, string>();
                VariableToType = globals;
            }
            catch (Exception)
            {

            }
        }

        private void scriptEditorControl_Click(object sender, EventArgs e)
        {
            // Clicking in the editor closes an open box.
            if (Visible)
            {
                this.Visible = !this.Visible;
                this.Hide();
            }
        }

        private void AutoCompleteBox_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the box also dismisses any method tooltip shown beside it.
            if (!Visible && tooltip != null)
            {
                tooltip.Hide(this);
            }
        }

        private void AutoCompleteBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Variable and function entries carry no help text, so no tooltip is shown for them.
            if (isVariable)
            {
                return;
            }
            if (SelectedIndex != -1)
            {
                ShowToolTipForItem(SelectedItem);
            }
        }

        private void AutoCompleteBox_MouseHover(object sender, EventArgs e)
        {
            if (isVariable)
            {
                return;
            }
            int itemIndex = GetHoveredItemIndex();
            if (itemIndex != -1)
            {
                ShowToolTipForItem(Items[itemIndex]);
            }
        }

        /// <summary>
        /// Shows the help tool tip for the COM method at the given index of the COM method list.
        /// </summary>
        /// <param name="index">index of the item within the COM method list</param>
        private void ShowToolTipForItem(int index)
        {
            // The index addresses COMMethodsAutoCompleteList rather than Items; values outside it
            // are ignored.
            if (index < 0 || index >= COMMethodsAutoCompleteList.Count)
            {
                return;
            }
            // Puts the tooltip to the right of the caret by the box width or 160 pixels, whichever
            // is larger; for a 200-pixel box the offset is 200.
            int xOffset = Math.Max(Width, 160);
            AutoCompleteItem item = COMMethodsAutoCompleteList[index];
            
            if (!(item.COMElement is COMMethod))
            {
                return;
            }
            COMMethod method = (COMMethod)item.COMElement;
            // The help string is on the first line and the generated signature text on the second;
            // the tip stays for 5000 milliseconds.
            string toolTipText = method.COMHelpString + "\r\n" + method.GetAutoGenText();

            tooltip.ToolTipTitle = method.COMInterfaceName + " " + method.GetDisplayText();
            Point pt = scriptEditorControl.GetPositionFromCharIndex(scriptEditorControl.SelectionStart);
            pt.Offset(xOffset, 0);
            tooltip.Show(toolTipText, this, pt, 5000);
        }

        /// <summary>
        /// Takes entries from Items; anything that is not an AutoCompleteItem wrapping a COMMethod
        /// shows nothing.
        /// </summary>
        private void ShowToolTipForItem(object item)
        {
            AutoCompleteItem autoCompleteItem;
            if (item is AutoCompleteItem)
            {
                autoCompleteItem = (AutoCompleteItem)item;
            }
            else
            {
                return;
            }
            int xOffset = Math.Max(Width, 160);

            if (!(autoCompleteItem.COMElement is COMMethod))
            {
                return;
            }
            COMMethod method = (COMMethod)autoCompleteItem.COMElement;
            string toolTipText = method.COMHelpString + "\r\n" + method.GetAutoGenText();

            tooltip.ToolTipTitle = method.COMInterfaceName + " " + method.GetDisplayText();
            Point pt = scriptEditorControl.GetPositionFromCharIndex(scriptEditorControl.SelectionStart);
            pt.Offset(xOffset, 0);
            tooltip.Show(toolTipText, this, pt, 5000);
        }

        /// <summary>
        /// Using the current location of the mouse pointer determines
        /// the index of the item on which the mouse(pointer) is hovered.
        /// </summary>
        /// <returns>index of the item on which mouse is hovered</returns>
        private int GetHoveredItemIndex()
        {
            Point mousePosition = Control.MousePosition;
            Point locationInControl = PointToClient(mousePosition);
            // IndexFromPoint gives -1 when the pointer is below the last item.
            int itemIndex = IndexFromPoint(locationInControl);
            if (itemIndex != -1)
            {
                return itemIndex;
            }
            return -1;
        }

        private void FillCOMMethodsList()
        {
            // COMMethodToIndex is not cleared here, and it keeps only the first index for each
            // key; that index stays valid as long as the libraries yield the same methods in the
            // same order.
            COMMethodsAutoCompleteList.Clear();
            COMMethodsList = GetCOMMethods();
            // The nesting goes from library to its child elements to their children, and only
            // third-level COMMethod entries become items, using image 2, the method icon.
            foreach (ICOMElement iter in COMMethodsList)
            {
                foreach (ICOMElement iterNext in iter.GetChildCOMElement())
                {
                    foreach (ICOMElement iterNextNext in iterNext.GetChildCOMElement())
                    {
                        if (iterNextNext is COMMethod)
                        {
                            COMMethod method = (COMMethod)(object)iterNextNext;
                            AutoCompleteItem item = new AutoCompleteItem(iterNextNext.GetDisplayText(), 2, iterNextNext);
                            // The three IUnknown members are left out of the list.
                            if (item.Text == "QueryInterface" || item.Text == "AddRef" || item.Text == "Release")
                            {
                            }
                            else
                            {
                                COMMethodsAutoCompleteList.Add(item);
                                // When two methods share an interface and display text, the first
                                // one's index is kept.
                                if (!COMMethodToIndex.ContainsKey(method.COMInterfaceName + "." + item.Text))
                                {
                                    COMMethodToIndex.Add(method.COMInterfaceName + "." + item.Text, COMMethodsAutoCompleteList.Count - 1);
                                }
                            }
                        }
                    }
                }
            }
        }


        private void scriptEditorControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            currentChar = e.KeyChar.ToString();
        }

        private void AutoCompleteBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            AutoComplete();
        }

        /// <summary>
        /// Image indexes follow the order of Add: 0 namespace, 1 class, 2 method, 3 property, 4
        /// event, 5 interface. Items use 2 for methods and functions and 3 for variables.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.ItemHeight = 20;
            this.Width = 200;
            this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 72F);
            imageList = new ImageList();
            imageList.ImageSize = new Size(18, 18);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.Images.Add(new Bitmap(GetType(), "Images.namespace.gif"));
            imageList.Images.Add(new Bitmap(GetType(), "Images.class.gif"));
            imageList.Images.Add(new Bitmap(GetType(), "Images.method.gif"));
            imageList.Images.Add(new Bitmap(GetType(), "Images.property.gif"));
            imageList.Images.Add(new Bitmap(GetType(), "Images.event.gif"));
            imageList.Images.Add(new Bitmap(GetType(), "Images.interface.gif"));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Trace.WriteLine("Drawing items");
            e.DrawBackground();
            e.DrawFocusRectangle();
            AutoCompleteItem item;
            Rectangle bounds = e.Bounds;
            Size imageSize = new Size(30, 30);
            try
            {
                // A row that is not an AutoCompleteItem, or an index of -1 on an empty list,
                // throws here and falls through to plain text drawing in the catch block.
                item = (AutoCompleteItem)Items[e.Index];
                if (item.ImageIndex != -1)
                {
                    imageList.Draw(e.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
                    // The text starts 32 pixels from the left edge: 30 for the icon slot plus a
                    // 2-pixel gap.
                    e.Graphics.DrawString(item.Text, e.Font, new SolidBrush(e.ForeColor), bounds.Left + imageSize.Width + 2, bounds.Top);
                }
                else
                {
                    e.Graphics.DrawString(item.Text, e.Font, new SolidBrush(e.ForeColor), bounds.Left, bounds.Top);
                }
            }
            catch
            {
                if (e.Index != -1)
                {
                    e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), bounds.Left, bounds.Top);
                }
                else
                {
                    e.Graphics.DrawString(Text, e.Font, new SolidBrush(e.ForeColor), bounds.Left, bounds.Top);
                }
            }
            base.OnDrawItem(e);
        }

        /// <summary>
        /// This function parses the text to find the variable for which the 
        /// auto complete box should pop up. Given that it knows the variable
        /// it also knows its type.
        /// </summary>
        /// <returns>type of the variable before the '.', or an empty string</returns>
        private string GetTypeOfVariable()
        {
            string result = "";

            int Start = scriptEditorControl.SelectionStart;
            int LineNo = scriptEditorControl.GetLineFromCharIndex(Start);
            // The first line of the text always yields an empty type.
            if (LineNo == 0)
            {
                return "";
            }
			int lineStart = scriptEditorControl.GetFirstCharIndexFromLine(LineNo);
			int columnNo = Start - 1;
			// Scans backwards from the character before the caret to the nearest period on the
			// current line, stopping at the line start.
			while (columnNo > lineStart && scriptEditorControl.Text[columnNo] != '.')
			{
                columnNo--;   
			}
            string returnValue = "";
            // columnNo equals lineStart when no period was found, and then no type is looked up.
            if (columnNo != lineStart)
            {
                // Collects the characters before the period back to the previous space. For the
                // line "  obj.Run" with the caret after "Run", the scan stops at the period,
                // collects "obj" and returns the type stored for "obj".
                for (int i = columnNo - 1; i >= lineStart; i--)
                {
                    if (scriptEditorControl.Text[i] == ' ')
                    {
                        break;
                    }
                    returnValue = scriptEditorControl.Text[i] + returnValue;
                }
                if (VariableToType.ContainsKey(returnValue.Trim()))
                {
                    return VariableToType[returnValue.Trim()];
                }
            }
            return result;        
        }

        private void scriptEditorControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Zero-based number of the caret line.
            int currentLineNo = scriptEditorControl.GetLineFromCharIndex(scriptEditorControl.GetFirstCharIndexOfCurrentLine());
            // KeyValue is the virtual key code, so letters arrive in upper case;
            // FilterAutoCompleteBox lowercases before comparing.
            char charValue = (char)e.KeyValue;
            switch (e.KeyCode)
            {
                case Keys.Back:
                    charValue = ' ';
                    Visible = false;
                    break;
                case Keys.Escape:
                    Visible = false;
                    break;
                case Keys.Space:
                    Visible = false;
                    // Space closes the box and rebuilds the variable and function list for the
                    // caret line without showing it.
                    isVariable = true;
                    FindAutoCompleteItemList(currentLineNo);
                    break;
                case Keys.Up:
                    if (Visible)
                    {
                        GoUp();
                        e.Handled = true;
                    }
                    break;
                case Keys.Down:
                    if (Visible)
                    {
                        GoDown();
                        e.Handled = true;
                    }
                    break;
                case Keys.Return:
                    if (Visible)
                    {
                        // SuppressKeyPress stops the Return from inserting a line break when it
                        // accepts a completion.
                        e.SuppressKeyPress = true;
                        AutoComplete();
                        e.Handled = true;
                    }
                    else
                    {
                        isVariable = true;
                        // Without an open box, Return rebuilds the list for the line after the
                        // caret line.
                        FindAutoCompleteItemList(currentLineNo + 1);
                    }
                    break;
                case Keys.Tab:
                    if (Visible)
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                        AutoComplete();
                    }
                    break;
                // Shift+9 shows help for the method named by the current word, on a variable whose
                // type is known. The "Type.Method" key must exist in COMMethodToIndex, because the
                // dictionary indexer throws for a missing key.
                case Keys.D9:
                    if (!e.Shift)
                    {
                        break;
                    }
                    string strWord = scriptEditorControl.GetCurrentWord();
                    string varType = GetTypeOfVariable();
                    if (string.IsNullOrEmpty(strWord) || string.IsNullOrEmpty(varType))
                    {
                        return;
                    }
                    ShowToolTipForItem(COMMethodToIndex[varType + "." + strWord.Trim()]);
                    break;
                case Keys.OemPeriod:
                    isVariable = false;
                    ClearItems();
                    string lastWord = scriptEditorControl.GetLastWord();
                    if (string.IsNullOrEmpty(lastWord))
                    {
                        return;
                    }
                    // A trailing period, if GetLastWord includes one, is dropped before the
                    // lookup.
                    if (lastWord[lastWord.Length - 1] == '.')
                    {
                        lastWord = lastWord.Substring(0, lastWord.Length - 1);
                    }
                    // A variable mapped to "IShape" lists only methods whose COMInterfaceName is
                    // "IShape"; an unmapped word lists every COM method.
                    if (VariableToType.ContainsKey(lastWord))
                    {
                        string varTypeName = VariableToType[lastWord];
                        foreach (AutoCompleteItem iter in COMMethodsAutoCompleteList)
                        {
                            if (iter.COMElement is COMMethod && ((COMMethod)iter.COMElement).COMInterfaceName == varTypeName)
                            {
                                Items.Add(iter);
                            }
                        }
                    }
                    else
                    {
                        foreach (AutoCompleteItem iter in COMMethodsAutoCompleteList)
                        {
                            Items.Add(iter);
                        }
                    }
                    ShowAutoCompleteBox();
                    this.Focus();
                    break;
                default:
                    bool isControlPressed = e.Control;
                    // Key codes 48 to 90 cover the digits and the letters A to Z, plus the few
                    // codes between them.
                    if (e.KeyValue >= (int)'0' && e.KeyValue <= (int)'Z' && !isControlPressed)
                    {
                        // The character is not in the editor yet on KeyDown, so it is appended to
                        // the current word: with "Ge" typed and T pressed, the filter sees "GeT",
                        // lowercased to "get". If nothing matches, the box closes.
                        if (!FilterAutoCompleteBox(scriptEditorControl.GetCurrentWord() + charValue.ToString()))
                        {
                            Visible = false;
                            break;
                        }
                        else if (!Visible)
                        {
                            ShowAutoCompleteBox();
                        }
                    }
                    break;
            }
            // Focus returns to the editor in every case, including after the period case focused
            // the box, so typing keeps reaching the editor while the box stays visible.
            scriptEditorControl.Focus();
        }

        private void ClearItems()
        {
            Items.Clear();
        }

        private bool FilterAutoCompleteBox(string lastWord)
        {
            lastWord = lastWord.ToLower();
            // Saved so the previous selection can be restored when nothing matches.
            int previousIndex = SelectedIndex;
            Trace.WriteLine("Last Line" + lastWord);
            lastWord = lastWord.Trim();
            bool bFound = false;
            int index = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                // Compares against ToString, which gives the item's tag or else its text; an empty
                // or whitespace-only word matches the first item.
                if (Items[i].ToString().ToLower().StartsWith(lastWord))
                {
                    index = i;
                    bFound = true;
                    break;
                }
            }
            if (bFound)
            {
                SelectedIndex = index;
            }
            else
            {   
                SelectedIndex = previousIndex;
            }
            return bFound;
        }



        private void GoDown()
        {
            // Stops at the last item; on an empty list SelectedIndex is -1 and nothing changes.
            if (SelectedIndex < Items.Count - 1)
            {
                SelectedIndex += 1;
            }
        }

        private void GoUp()
        {
            if (SelectedIndex > 0)
            {
                SelectedIndex -= 1;
            }
        }

        private void AutoComplete()
        {
            // Types are recorded only for COM method lists opened by a period, not for variable
            // lists.
            if (SelectedItem is AutoCompleteItem && !isVariable)
            {
                AutoCompleteItem item = (AutoCompleteItem)SelectedItem;
                if (item.COMElement is COMMethod)
                {                    
                    COMMethod method = (COMMethod)item.COMElement;
                    string VariableName = scriptEditorControl.GetLastWord();
                    int lastIndex = VariableName.Length - 1;
                    // Keeps the text before the first period: a GetLastWord result of "shape.Dra"
                    // gives "shape", which is then mapped to the method's interface name.
                    lastIndex = VariableName.IndexOf('.') == -1 ? VariableName.Length - 1 : VariableName.IndexOf('.');
                    string tmp = VariableName.Substring(0, lastIndex);
                    VariableName = tmp;
                    if (string.IsNullOrEmpty(VariableName))
                    {
                        return;
                    }
                    if (VariableName[VariableName.Length - 1] == '.')
                    {
                        VariableName = VariableName.Substring(0, VariableName.Length - 1);
                    }
                    VariableName = VariableName.Trim();

                    VariableToType[VariableName] = method.COMInterfaceName; 
                }
            }
            
            if (SelectedItem != null)
            {
                // The replacement text is the item's ToString, so a tag set on the item is used in
                // place of its display text.
                scriptEditorControl.ReplaceCurrentWord(new AutoCompleteItem(SelectedItem.ToString()).Text);
                // After inserted text ending in ")", AdjustCaretPosition moves the caret inside
                // the parentheses.
                AdjustCaretPosition();
            }
            
            Visible = false;
            scriptEditorControl.Focus();
            tooltip.Hide(this);
        }

        private void AdjustCaretPosition()
        {
            // With fewer than three characters before the caret, the caret is left unchanged.
            if (scriptEditorControl.SelectionStart < 3)
            {
                return;
            }
            int caretPosition = scriptEditorControl.SelectionStart;
            if (scriptEditorControl.Text[caretPosition - 1] == ')')  // Check for function
            {
                int LineNo = scriptEditorControl.GetLineFromCharIndex(caretPosition);
                string str = scriptEditorControl.Lines[LineNo];
                // Column of the character before the caret within its line.
                int columnNo = caretPosition - 1 - scriptEditorControl.GetFirstCharIndexFromLine(LineNo);

                // Walks back to the opening parenthesis. Reaching column 0 leaves the caret where
                // it is, so a parenthesis at column 0 is also not used.
                while (columnNo > 0 && str[columnNo] != '(')
                {
                    columnNo--;
                }
                if (columnNo == 0)
                {
                    return;
                }
                // Puts the caret just after '(': for "x.Run(a)" starting at offset 100 with the
                // caret at 108, '(' is at column 5, so the caret moves to 106.
                int finalIndex = columnNo + scriptEditorControl.GetFirstCharIndexFromLine(LineNo) + 1;
                scriptEditorControl.SelectionStart = finalIndex;
            }
        }

        private void PopulateList()
        {
            // Items receives the variable and function entries in the order they were collected;
            // the later sort in FindAutoCompleteItemList reorders only AutoCompleteItemList.
            Items.Clear();
            foreach (AutoCompleteItem sit in AutoCompleteItemList)
            {
                Items.Add(sit);
            }
            // Also rebuilds the COM method list from the type libraries on each refresh.
            FillCOMMethodsList();
        }

        private void AddFunctionBlock(Block block)
        {
            if (block.TypeOfBlock == BlockType.FUNCTION)
            {
                string temp = block.AutoGenText;
                // Function entries use image 2 and show the block's trimmed AutoGenText.
                AutoCompleteItem item = new AutoCompleteItem(temp.Trim(), 2, BlockType.FUNCTION);
                AutoCompleteItemList.Add(item);
            }
        }

        // Traverses the block tree to build the auto complete item list,
        // populates the list box with it and then sorts the list.
        private void FindAutoCompleteItemList(int lineNumber)
        {
            // Starts from the whole program block, whose variables are always included. Every
            // function block visited is listed, but only blocks whose StartIndex..EndIndex range
            // contains lineNumber add their variables and are searched deeper.
            AutoCompleteItemList.Clear();
            Block block = scriptEditorControl.ProgramBlock;
            AppendVarList(block.Vars);
            AddFunctionBlock(block);
            foreach (Block child in block.ChildBlocks)
            {
                AddFunctionBlock(child);
                if (lineNumber >= child.StartIndex && lineNumber <= child.EndIndex)
                {
                    AppendVarList(child.Vars);
                    FindAutoCompleteItemList(lineNumber, child);
                }
            }
            PopulateList();
            AutoCompleteItemList.Sort();
        }

        private void FindAutoCompleteItemList(int lineNumber, Block childBlock)
        {
            // Applies the same rule one level down, so variables of enclosing scopes are offered
            // while those of sibling blocks are not.
            foreach (Block block in childBlock.ChildBlocks)
            {
                AddFunctionBlock(block);
                if (block.StartIndex <= lineNumber && block.EndIndex >= lineNumber)
                {
                    AppendVarList(block.Vars);
                    FindAutoCompleteItemList(lineNumber, block);
                }
            }
        }

        private void AppendVarList(List<string> list)
        {
            // Blocks built with the (text, startIndex, parent) constructor leave Vars null, which
            // this check handles.
            if (list == null)
            {
                return;
            }
            AutoCompleteItem item;
            foreach (string str in list)
            {
                // Variables use image 3, the property icon.
                item = new AutoCompleteItem(str, 3);
                AutoCompleteItemList.Add(item);
            }
        }

        private void ShowAutoCompleteBox()
        {
            // A line that begins a variable or function declaration never opens the box.
            if (HasDeclarationStatements()) { return; }
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
            // Placed 5 pixels right of and 14 pixels below the caret.
            Point temp = scriptEditorControl.GetPositionFromCharIndex(scriptEditorControl.SelectionStart);
            temp.Offset(5, 14);

            int RichTextBoxHeight = scriptEditorControl.Height;
            // Flips above the caret when the box would pass the editor's bottom. A caret point of
            // 300,400 gives 305,414; with a 100-pixel box in an editor at Y 0 that is 450 high,
            // 514 exceeds 450, so Y becomes 312.
            if ((temp.Y + Height) > (scriptEditorControl.Location.Y + RichTextBoxHeight))
            {
                temp.Y -= Height;
                temp.Y -= 2;
            }
            // Moves left by the box's own width when it would pass the right edge; the next lines
            // clamp negative coordinates to zero.
            if ((temp.X + Width) > (scriptEditorControl.Location.X + scriptEditorControl.Width))
            {
                temp.X -= Width;
            }
            if (temp.X < 0) { temp.X = 0; }
            if (temp.Y < 0) { temp.Y = 0; }
            BringToFront();
            Location = temp;
            Visible = true;
        }

        private bool HasDeclarationStatements()
        {

            bool returnValue = false;
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            // Both patterns match at the line start and ignore case. The first checks the
            // language's variable-declaration keywords and the second its function-declaration
            // keywords.
            Regex reg = new Regex(String.Format(Pattern.Regex_Line_Start_Match, Pattern.CompileRegex(Language.VarDec.WordList)), options);
            string currentLine = scriptEditorControl.GetCurrentLine();
            Match match = reg.Match(currentLine);
            if (match.Success) { return true; }

            Regex regMatch = new Regex(String.Format(Pattern.Regex_Line_Start_Match, Pattern.CompileRegex(Language.FuncDec.WordList)), options);
            match = regMatch.Match(currentLine);
            if (match.Success) { return true; }
            return returnValue;
        }

        private ArrayList GetCOMMethods()
        {
            ArrayList parentNode = new ArrayList();
            // A failure anywhere, such as an unreadable description file, is swallowed, and the
            // libraries parsed before it are returned.
            try
            {
                // Clears the parser's node table before the libraries are parsed again.
                m_pLibParser.tableNodeToElement.Clear();
                string[] guidArray = EnumLibs(scriptEditorControl.NodeDescFile);
                int nMajorVersion;
                int nMinorVersion;
                foreach (string guid in guidArray)
                {
                    // Version numbers are derived from the GUID string, and the GUID is wrapped in
                    // braces for parsing.
                    ICOMElement.GetVersionFromGUID(guid, out nMajorVersion, out nMinorVersion);
                    ICOMElement child = m_pLibParser.ParseCOMLib(@"{" + guid + @"}", nMajorVersion, nMinorVersion);
                    parentNode.Add(child);
                }
            }
            catch (Exception)
            {

            }
            return parentNode;
        }

        private string[] EnumLibs(string xmlfilename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources referenced by the XML are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(xmlfilename);
            XmlElement rootElement = doc.DocumentElement;
            // Reads the text of each guid element under comlibs/comlib directly below the root, in
            // document order.
            XmlNodeList list = rootElement.SelectNodes("./child::comlibs/child::comlib/child::guid");
            if (list == null)
            {
                return null;
            }
            string[] stringArray = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                stringArray[i] = list.Item(i).InnerText;
            }
            return stringArray;
        }

        /// <summary>
        /// Variable and function entries for the caret's scopes, rebuilt on Space and Return.
        /// </summary>
        private List<AutoCompleteItem> AutoCompleteItemList { get; set; }
        /// <summary>
        /// Every COM method from the type libraries except the IUnknown members; its positions are
        /// the values stored in COMMethodToIndex.
        /// </summary>
        private List<AutoCompleteItem> COMMethodsAutoCompleteList { get; set; }

        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that holds the tool tip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
