/*
 * Rebuilds a tree of Block objects from the editor's lines shortly after the user types a space or
 * presses Return. The KeyDown handler restarts a timer, whose tick replaces the editor's
 * ProgramBlock and fills it through the recursive FindAllBlocks. That method turns each block
 * keyword line into a child block ending at a block end keyword, and every other line into a leaf
 * block. FindVars records variable names declared by the direct children of a block. Regexes are
 * built once in the constructor from the language returned by LanguageDefinition.getLanguage,
 * which defaults to VBScript.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;

namespace SourceCodeEditor
{
    class Parser
    {
        /// <summary>
        /// Delay in milliseconds between the triggering key and the reparse.
        /// </summary>
        readonly int TICKER = 500;
        readonly int PARSEINTERVAL = 1000;
        readonly string VarDecRegex;
        readonly Regex VarMatchRegex;
        /// <summary>
        /// Fixed when the parser is created, so a later change of the editor's Language isn't seen
        /// here.
        /// </summary>
        readonly SyntaxSettings Language = LanguageDefinition.getLanguage();

        Block root;
        int TimeSinceLastParse;


        private ScriptEditorControl scriptEditorControl = null;
        Timer timer = null;
        Dictionary<string, Regex> KeywordMatchRegex;

        public Parser(ScriptEditorControl scriptEditorControl)
        {
            // With no editor the constructor returns early, leaving the regexes, timer and
            // dictionary null.
            if (scriptEditorControl == null)
                return;

            VarDecRegex = String.Format(Pattern.Regex_VarDec_Match, CompileRegex(Language.VarDec.WordList));
            RegexOptions SingleLine = RegexOptions.Singleline | RegexOptions.IgnoreCase;

            VarMatchRegex = new Regex(VarDecRegex, SingleLine);
            this.scriptEditorControl = scriptEditorControl;
            this.scriptEditorControl.KeyDown += ScriptEditorUtils.KeyEventHandlerWrapper(scriptEditorControl_KeyDown);
            timer = new Timer();
            TimeSinceLastParse = 0;
            KeywordMatchRegex = new Dictionary<string, Regex>();
            CompileKeywordMatchRegex();
        }

        void scriptEditorControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key stops a pending parse, so the reparse runs TICKER ms after the last Space or
            // Return, provided no other key is pressed in between.
            timer.Stop();
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                timer.Interval = TICKER;
                timer.Tick += new EventHandler((s, a) =>
                {
                    timer.Stop();
                    ScriptEditorControl_LineChanged(scriptEditorControl.Lines, scriptEditorControl.Lines.Length - 1);
                });
                timer.Start();
            }
        }

        /// <summary>
        /// Builds the same word-boundary alternation as Pattern.CompileRegex; an empty list gives
        /// an empty string.
        /// </summary>
        private static string CompileRegex(List<string> words)
        {
            string patten = "";
            for (int i = 0; i < words.Count; i++)
            {
                if (i < words.Count - 1)
                {
                    patten += @"\b" + words[i] + @"\b" + "|";
                }
                else if (i == words.Count - 1)
                {
                    patten += @"\b" + words[i] + @"\b";
                }
            }
            return patten;
        }

        void FindVars(Block block)
        {
            if (block == null)
                return;

            // Cleared first so that repeated calls don't add names twice.
            block.Vars.Clear();
            for (int i = 0; i < block.ChildBlocks.Count; i++)
            {
                // Only each direct child's first line is checked; with Dim as a declaration word,
                // "Dim x" yields x, while "Dim x, y" matches nothing because the pattern allows
                // one name and nothing after it.
                Match result = VarMatchRegex.Match(block.ChildBlocks[i].FirstLine);
                if (result.Success)
                {
                    block.Vars.Add(result.Result("${var}"));
                }
            }
        }

        void CompileKeywordMatchRegex()
        {
            foreach (string s in Language.BlockKeywords.WordList)
            {
                RegexOptions SingleLine = RegexOptions.Singleline | RegexOptions.IgnoreCase;
                Regex regex = new Regex(String.Format(Pattern.Regex_Line_Start_Match, s), SingleLine);
                // Keyed by the word itself so FindAllBlocks can look up each list entry; a word in
                // both lists shares one entry.
                KeywordMatchRegex[s] = regex;
            }

            foreach (string s in Language.BlockEndKeywords.WordList)
            {
                RegexOptions SingleLine = RegexOptions.Singleline | RegexOptions.IgnoreCase;
                Regex regex = new Regex(String.Format(Pattern.Regex_Line_Start_Match, s), SingleLine);
                KeywordMatchRegex[s] = regex;
            }
        }

        public int FindAllBlocks(string[] Lines, int start, int end, Block program)
        {
            while (start < end)
            {
                string currentLine = Lines[start];
                bool foundKeyword = false;

                foreach (string s in Language.BlockKeywords.WordList)
                {
                    Match result = KeywordMatchRegex[s].Match(currentLine);
                    if (result.Success)
                    {
                        Block newBlock = new Block
                        {
                            StartIndex = start,
                            FirstLine = currentLine,
                            Parent = program
                        };
                        setBlockType(s, ref newBlock);

                        program.ChildBlocks.Add(newBlock);
                        // The child is parsed from the next line; the returned index is its end
                        // line, which start++ then steps past.
                        start = FindAllBlocks(Lines, start + 1, end, program.ChildBlocks[program.ChildBlocks.Count - 1]);
                        start++;
                        foundKeyword = true;
                    }
                }

                foreach (string s in Language.BlockEndKeywords.WordList)
                {
                    Match result = KeywordMatchRegex[s].Match(currentLine);
                    if (result.Success)
                    {
                        // The end keyword line is recorded on the enclosing block, not added as a
                        // child.
                        program.EndIndex = start;
                        FindVars(program);
                        return start;
                    }
                }

                if (!foundKeyword)
                {
                    // Lines with no keyword become one-line leaf blocks.
                    Block newBlock = new Block();
                    newBlock.FirstLine = currentLine;
                    newBlock.StartIndex = start;
                    newBlock.EndIndex = start;
                    FindVars(program);
                    program.ChildBlocks.Add(newBlock);
                    start++;
                }
            }
            return start;
        }

        /// <summary>
        /// Replaces every case-insensitive occurrence of pattern in original, so ReplaceEx("Sub
        /// Foo()", "sub", "") gives " Foo()". The buffer is enlarged by inc when the replacement is
        /// longer, and the original string is returned when nothing matched.
        /// </summary>
        private static string ReplaceEx(string original, string pattern, string replacement)
        {
            int count = 0, position0, position1;
            position0 = position1 = 0;
            string upperString = original.ToUpper();
            string upperPattern = pattern.ToUpper();
            int inc = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + Math.Max(0, inc)];
            while ((position0 = upperString.IndexOf(upperPattern, position1)) != -1)
            {
                for (int i = position1; i < position0; ++i)
                    chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i)
                    chars[count++] = replacement[i];
                position1 = position0 + pattern.Length;
            }
            if (position1 == 0)
                return original;
            for (int i = position1; i < original.Length; ++i)
                chars[count++] = original[i];
            return new string(chars, 0, count);
        }

        private static void setBlockType(string keyword, ref Block block)
        {
            if (block == null)
                return;

            // Both function and sub lines, in any case, are typed FUNCTION.
            if (keyword.Equals("function", StringComparison.CurrentCultureIgnoreCase))
                block.TypeOfBlock = BlockType.FUNCTION;
            if (keyword.Equals("sub", StringComparison.CurrentCultureIgnoreCase))
                block.TypeOfBlock = BlockType.FUNCTION;

            // AutoGenText is the first line with the keyword removed.
            if (block.TypeOfBlock == BlockType.FUNCTION)
                block.AutoGenText = ReplaceEx(block.FirstLine, keyword, "");
        }
        private void ScriptEditorControl_LineChanged(string[] Lines, int lineNumber)
        {
            // The old tree is emptied before it is replaced by a fresh root.
            scriptEditorControl.ProgramBlock.ChildBlocks.Clear();
            scriptEditorControl.ProgramBlock = new Block();
            FindAllBlocks(Lines, 0, Lines.Length, scriptEditorControl.ProgramBlock);
            // A final FindVars on the root covers all its children, including leaves added after
            // the last FindVars call inside FindAllBlocks.
            FindVars(scriptEditorControl.ProgramBlock);
        }
    }
}
