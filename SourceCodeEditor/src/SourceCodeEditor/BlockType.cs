namespace SourceCodeEditor
{
	/// <summary>
	/// What a parsed block is; only functions (Sub and Function blocks) are offered for completion.
	/// </summary>
	public enum BlockType
	{
		/// <summary>Any block that is not a function.</summary>
		NONE,
		FUNCTION
	}
}
