namespace SourceCodeEditor
{
	/// <summary>
	/// Scope of a parsed block.
	/// </summary>
	public enum ScopeType
	{
		GLOBAL
	}
}
