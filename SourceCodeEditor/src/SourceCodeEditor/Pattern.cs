/*
 * Holds regex templates for string.Format, where {0} and {1} take keyword patterns, plus a helper
 * that joins words into a word-boundary alternation.
 */
using System.Collections.Generic;
namespace SourceCodeEditor
{
    class Pattern
    {
        /// <summary>
        /// Matches a whole line whose first non-space text is {0}.
        /// </summary>
        public static string Regex_Line_Start_Match = @"^\s*(?:{0}).*$";
        public static string Regex_Line_Single_Match = @"^.*(?:{0}).*$";
        public static string Regex_Multi_Line_Comment = @"/\*([^*]|[\r\n]|(\*+([^*/]|[\r\n])))*\*+/";
        public static string Regex_Balanced_Group_Match = @"";
        public static string Regex_Single_Match_MultiLine = @"{0}.*?{1}";
        public static string Regex_Nested_Match = @"{0}(?>{0}(?<DEPTH>)|{1}(?<-DEPTH>)|.?)*(?(DEPTH)(?!)){1}";
        /// <summary>
        /// Captures in group var the single word that follows a {0} declaration word, with nothing
        /// after it on the line.
        /// </summary>
        public static string Regex_VarDec_Match = @"^\s*({0})\s+(?<var>\w+)$";

        public static string CompileRegex(List<string> words)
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
    }

}
