namespace GalmeTia
{
	/// <summary>
	/// An item of the state engine graph that has a comment and a summary to show as a tooltip.
	/// </summary>
	public interface ICommentProvider
	{
		/// <summary>
		/// The comment written for the item, "" if none.
		/// </summary>
		string Comment { get; }

		/// <summary>
		/// A short description of the item, "" if none.
		/// </summary>
		string Summary { get; }
	}
}
