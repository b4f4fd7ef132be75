/*
 * Pairs a list of words with the colour they're highlighted in.
 */
namespace SourceCodeEditor
{
	using System.Collections.Generic;
	using System.Drawing;
	
	public class SyntaxList
	{
		
		public List<string> WordList = new List<string>();
		
		public Color WordColor = new Color();
	}
}
