/*
 * Holds one node of a code block tree: its line range, first line, declared variable names, child
 * blocks, scope, collapse state and generated text. Completion walks this tree from a root block
 * and uses StartIndex and EndIndex to find the blocks that enclose a line.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SourceCodeEditor
{
    public class Block
    {
        #region Members
        public Block()
        {
            ChildBlocks = new List<Block>();
            Parent = null;
            Vars = new List<string>();
            Scope = ScopeType.GLOBAL;
            CollapsibleText = "";
            Collapsed = false;
        }

        /// <summary>
        /// Leaves ChildBlocks and Vars null, unlike the parameterless constructor.
        /// </summary>
        public Block(string text, int startIndex, Block parent)
        {
            FirstLine = text;
            StartIndex = startIndex;
            Parent = parent;
        }

        /// <summary>
        /// Copies the children into a new list that still holds the same child Block objects, while
        /// Vars is duplicated into a new list, or kept null.
        /// </summary>
        public Block(Block b)
        {
            ChildBlocks = new List<Block>();
            Parent = b.Parent;
            Scope = b.Scope;
            StartIndex = b.StartIndex;
            FirstLine = b.FirstLine;
            if (b.ChildBlocks != null)
                ChildBlocks.AddRange(b.ChildBlocks);
            EndIndex = b.EndIndex;
            Collapsed = b.Collapsed;
            CollapsibleText = b.CollapsibleText;
            Vars = b.Vars == null ? null : new List<string>(b.Vars);
            TypeOfBlock = b.TypeOfBlock;
            AutoGenText = b.AutoGenText;
        }

        #endregion Members

        #region Properties

        

        public List<Block> ChildBlocks { get; set; }

        public Block Parent { get; set; }

        public ScopeType Scope { get; set; }

        public string CollapsibleText { get; set; }

        public bool Collapsed { get; set; }

        public int StartIndex { get; set; }

        public int EndIndex { get; set; }

        public string FirstLine { get; set; }

        public List<string> Vars { get; set; }

        public BlockType TypeOfBlock { get; set; }

        #endregion Properties
        public string AutoGenText { get; set; }

        public void OnLineChanged(string[] lines, int lineNo)
        {
            // Both ends of the line range are inclusive, and the only effect is a trace message.
            if (lineNo >= StartIndex && lineNo <= EndIndex)
            {
                System.Diagnostics.Trace.WriteLine("Block " + FirstLine + " has been modified");
            }
        }
    }
}
