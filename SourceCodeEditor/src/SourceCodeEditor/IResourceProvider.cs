namespace SourceCodeEditor
{
	/// <summary>
	/// Gives the editor its localized texts by resource key; the studio hands in its own provider.
	/// </summary>
	public interface IResourceProvider
	{
		string GetString(string sName);
	}
}
